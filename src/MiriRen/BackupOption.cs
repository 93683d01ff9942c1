namespace MiriRen
{
    /// <summary>
    /// 操作后原图形的处理方式：保留、隐藏、删除。
    /// </summary>
    public enum BackupOption
    {
        Show,
        Hide,
        Delete
    }
}
