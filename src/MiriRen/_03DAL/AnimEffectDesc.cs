/*
 * Plain data for describing animation effects. Type is an object, so a value of either enum fits
 * in it. Desc and Kind are free strings, and AnimEffectKind lists five categories.
 */
namespace MiriRen._03DAL
{
    /// <summary>
    /// 动画效果或动画行为的说明：类型（MsoAnimEffect或MsoAnimType的值）、中文名称、所属分类。
    /// </summary>
    public class AnimEffectDesc
    {
        public object Type { get; set; }
        public string Desc { get; set; }
        public string Kind { get; set; }
    }

    /// <summary>
    /// 动画效果分类：进入、强调、退出、路径、自定义。
    /// </summary>
    public enum AnimEffectKind
    {
        Enter,
        Emphasis,
        Exit,
        Path,
        Custom
    }
}
