namespace MiriRen
{
    /// <summary>
    /// 非透明区域的边距
    /// </summary>
    public class BitmapMargin
    {
        /// <summary>
        /// 左边界
        /// </summary>
        public int Left { get; set; }
        /// <summary>
        /// 上边界
        /// </summary>
        public int Top { get; set; }
        /// <summary>
        /// 右边界
        /// </summary>
        public int Right { get; set; }
        /// <summary>
        /// 下边界
        /// </summary>
        public int Bottom { get; set; }
    }
}
