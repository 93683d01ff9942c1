/*
 * Two enums for line join kinds and line cap kinds; their members take the default values 0, 1 and
 * 2 in declared order.
 */
namespace MiriRen
{
    /// <summary>
    /// 线条连接类型。
    /// </summary>
    public enum YHLineJoinStyle
    {
        Round,
        Bevel,
        Miter
    }

    /// <summary>
    /// 线端类型，名称同Office的MsoLineCapStyle。
    /// </summary>
    public enum YHLineCapStyle
    {
        msoLineCapSquare,
        msoLineCapRound,
        msoLineCapFlat
    }
}
