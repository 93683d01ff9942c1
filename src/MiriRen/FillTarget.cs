namespace MiriRen
{
    /// <summary>
    /// 取色后应用的目标：填充、线条、字体。
    /// </summary>
    public enum FillTarget
    {
        Shape,
        Line,
        Font
    }
}
