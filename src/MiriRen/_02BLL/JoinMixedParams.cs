/*
 * A plain set of fields for the merge settings, filled from JoinSlides2Pic's controls and passed
 * to YHImageUtility.Merge; it applies no checks.
 */
using System.Drawing;

namespace MiriRen._02BLL
{
    /// <summary>
    /// 图片混合拼接参数：封面、封底、每行张数、结果宽度、边距、间距、背景色。
    /// </summary>
    public class JoinMixedParams
    {
        public bool _hasForeCover;
        public bool _hasBackCover;
        public int _widthNum;
        public int _resWidth;
        public int _margin;
        public int _spacing;
        public Color _backColor;
    }
}
