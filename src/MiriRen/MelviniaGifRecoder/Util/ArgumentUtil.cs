namespace MelviniaGifRecoder.Util
{
    /// <summary>
    /// 传给Gif编辑器的参数：要打开的Gif文件。
    /// </summary>
    public static class ArgumentUtil
    {
        /// <summary>
        /// 要编辑的Gif文件的完整路径；为空时编辑器录制所选对象。
        /// </summary>
        public static string FileName { get; set; }
    }
}
