namespace MiriRen
{
    /// <summary>
    /// PowerPoint图形的一段线（直线段或贝塞尔曲线段）。
    /// </summary>
    public interface IPpShapeLine
    {
    }
}
