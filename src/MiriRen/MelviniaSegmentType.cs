/*
 * Lists the segment kinds a shape path node can carry.
 */
namespace MiriRen
{
    /// <summary>
    /// Lvyh形状结点的线段类型：路径起点、直线、曲线控制点、曲线端点、闭合、路径结束。
    /// </summary>
    public enum MelviniaSegmentType
    {
        MoveTo,
        Line,
        Control,
        CurveCorner,
        Close,
        Eed
    }
}
