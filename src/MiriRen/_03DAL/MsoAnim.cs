/*
 * Holds static lookup tables that turn PowerPoint animation enum values into Chinese display text
 * and group them so they can be offered as choices. The tables cover effects with a kind tag,
 * behaviour types, trigger types, animatable properties, restart modes and directions, plus which
 * directions each effect accepts. Static field initializers build every table when the class is
 * first touched, in textual order, so each derived dictionary must stay below the list it is built
 * from. InitDictAnimEffkindEffect walks AnimEffectDescDict to fill the per-kind description lists,
 * and those lists stay empty until it has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
namespace MiriRen._03DAL
{
    /// <summary>
    /// Static container for the lookup tables; nothing here is per-instance, so all callers share
    /// one copy of every collection and a change made through one reference is seen everywhere.
    /// Every table is filled by a collection initializer or ToDictionary, so a duplicate key throws
    /// ArgumentException inside the static initializer; that surfaces as
    /// TypeInitializationException and makes the whole class unusable. Among the unnumbered tables,
    /// dictEffect_AnimDirection holds entries for only sixteen effects, for example eight
    /// directions for msoAnimEffectFly and two for msoAnimEffectBox. For any other effect its
    /// indexer throws, so ContainsKey or TryGetValue must guard the lookup.
    /// </summary>
    public class MsoAnim
    {

        #region 字典大全

        #region dicAnimEffectDesc 




        /// <summary>
        /// Pairs a display text with an integer code and serves as the value type of most
        /// enum-keyed tables in this class. Both members are plain auto-properties with no checks.
        /// An initializer that leaves one out keeps the default, which is null for _desc and 0 for
        /// _id. For example, every entry in _dictAnimEffectKind has _id 0, and the single entry in
        /// test has a null _desc.
        /// </summary>
        public class DescType
        {
            /// <summary>
            /// Display text for the key that owns this entry; it is null wherever the initializer
            /// omits it, so callers that show it should expect null.
            /// </summary>
            public string _desc { get; set; }
            /// <summary>
            /// Code attached per table, with ranges that differ by table: 0 to 5 plus −1 for
            /// msoAnimTriggerMixed in _dictAnimTriggerType, 1 to 3 in _dictAnimEffectRestart, and 0
            /// to 44 in _dictAnimDirection. _dictAnimProperty groups its codes into three ranges: 0
            /// to 8 for general properties, 100 to 117 for text, and 1000 to 1015 for shape.
            /// Nothing in this class ties the code to the enum's own numeric value.
            /// </summary>
            public int _id { get; set; }
        }

        /// <summary>
        ///  动画特效
        /// </summary>
        public static List<AnimEffectDesc> AnimEffectDescList = new List<AnimEffectDesc>()
        {
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectCustom,Desc= "自定义",Kind="Custom"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectAppear                 ,Desc= "出现",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectFly	,Desc= "飞入",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectBlinds	,Desc= "百叶窗",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectBox	,Desc= "盒状",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectCheckerboard	,Desc= "棋盘",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectCircle	,Desc= "圆形扩展",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectCrawl	,Desc= "缓慢移入",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectDiamond	,Desc= "菱形",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectDissolve	,Desc= "迭化",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectFade	,Desc= "淡出",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectFlashOnce	,Desc= "闪烁一次",Kind="Enter"} ,
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPeek	,Desc= "切入",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPlus	,Desc= "十字形扩展",Kind="Enter"},
         new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectRandomBars  ,Desc= "随机线条",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectSpiral	,Desc= "螺旋",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectSplit	,Desc= "分割",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectStretch	,Desc= "伸展",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectStrips	,Desc= "阶梯状",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectSwivel	,Desc= "旋转",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectWedge	,Desc= "楔入",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectWheel	,Desc= "轮子",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectWipe	,Desc= "擦除",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectZoom	,Desc= "缩放",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectRandomEffects	,Desc= "随机",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectBoomerang	,Desc= "飞旋",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectBounce	,Desc= "弹跳",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectColorReveal	,Desc= "颜色展示",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectCredits	,Desc= "字幕式",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectEaseIn	,Desc= "渐入",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectFloat	,Desc= "浮动",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectGrowAndTurn	,Desc= "翻转由远及近",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectLightSpeed	,Desc= "光速",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPinwheel	,Desc= "玩具风车",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectRiseUp	,Desc= "升起",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectSwish	,Desc= "挥舞",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectThinLine	,Desc= "细线",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectUnfold	,Desc= "展开",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectWhip	,Desc= "挥鞭式",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectAscend	,Desc= "上升",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectCenterRevolve	,Desc= "中心旋转",Kind="Enter"},
        new AnimEffectDesc(){ Type=MsoAnimEffect.msoAnimEffectFadedSwivel	,Desc= "淡出式回旋",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectDescend	,Desc= "下降",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectSling	,Desc= "投掷",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectSpinner	,Desc= "回旋",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectStretchy	,Desc= "伸缩",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectZip	,Desc= "压缩",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectArcUp	,Desc= "曲线向上",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectFadedZoom	,Desc= "淡出式缩放",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectGlide	,Desc= "滑翔",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectExpand	,Desc= "扩展",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectFlip	,Desc= "空翻",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectShimmer	,Desc= "闪现",Kind="Emphasis"},

        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectFold	,Desc= "折叠",Kind="Enter"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectChangeFillColor	,Desc= "更改填充颜色",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectChangeFont	,Desc= "更改字体",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectChangeFontColor	,Desc= "更改字体颜色",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectChangeFontSize,Desc= "更改字号",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectChangeFontStyle	,Desc= "更改字形",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectGrowShrink	,Desc= "放大和缩小",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectChangeLineColor	,Desc= "更改线条颜色",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectSpin	,Desc= "陀螺旋",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectTransparency	,Desc= "透明",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectBoldFlash	,Desc= "加粗闪烁",Kind="Emphasis"},
        new AnimEffectDesc(){ Type=MsoAnimEffect.msoAnimEffectBlast	,Desc= "爆炸",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectBoldReveal	,Desc= "加粗展示",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectBrushOnColor,Desc= "着色",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectBrushOnUnderline	,Desc= "添加下划线",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectColorBlend	,Desc= "色彩蔓延",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectColorWave	,Desc= "彩色波纹",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectComplementaryColor	,Desc= "补色",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectComplementaryColor2	,Desc= "补色 2",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectContrastingColor,Desc= "对比色",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectDarken	,Desc= "加深",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectDesaturate	,Desc= "不饱和",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectFlashBulb	,Desc= "忽明忽暗",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectFlicker,Desc= "闪动",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectGrowWithColor	,Desc= "彩色延伸",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectLighten	,Desc= "变淡",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectStyleEmphasis	,Desc= "强调",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectTeeter	,Desc= "跷跷板",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectVerticalGrow	,Desc= "垂直放大",Kind="Emphasis"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectWave	,Desc= "波浪形",Kind="Emphasis"},
         new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectMediaPlay	,Desc= "媒体:播放",Kind="media"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectMediaPause	,Desc= "媒体:暂停",Kind="media"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectMediaStop	,Desc= "媒体:停止",Kind="media"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathCircle	,Desc= "路径:环形",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathRightTriangle,Desc= "路径:直角三角形",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathDiamond,Desc= "路径:菱形",Kind="Path"},
        new AnimEffectDesc(){ Type=MsoAnimEffect.msoAnimEffectPathHexagon	,Desc= "路径:六边形",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPath5PointStar,Desc= "路径:五角星",Kind="Path"},
        new AnimEffectDesc(){ Type=MsoAnimEffect.msoAnimEffectPathCrescentMoon	,Desc= "路径:新月形",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathSquare,Desc= "路径:正方形",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathTrapezoid	,Desc= "路径:梯形",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathHeart	,Desc= "路径:心形",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathOctagon,Desc= "路径:八边形",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPath6PointStar	,Desc= "路径:六角星",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathFootball	,Desc= "路径:橄榄球形",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathEqualTriangle	,Desc= "路径:等边三角形",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathParallelogram	,Desc= "路径:平行四边形",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathPentagon	,Desc= "路径:五边形",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPath4PointStar	,Desc= "路径:四角星",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPath8PointStar	,Desc= "路径:八角星",Kind="Path"},
        new AnimEffectDesc(){ Type=MsoAnimEffect.msoAnimEffectPathTeardrop	,Desc= "路径:泪滴形",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathPointyStar	,Desc= "路径:尖角星",Kind="Path"},
        new AnimEffectDesc(){ Type=MsoAnimEffect.msoAnimEffectPathCurvedSquare	,Desc= "路径:圆角正方形",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathCurvedX	,Desc= "路径:弯曲的 X",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathVerticalFigure8	,Desc= "路径:垂直数字 8",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathCurvyStar	,Desc= "路径:弯曲的星形",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathLoopdeLoop	,Desc= "路径:三环回路",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathBuzzsaw	,Desc= "路径:圆锯",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathHorizontalFigure8	,Desc= "路径:水平数字 8",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathPeanut	,Desc= "路径:花生",Kind="Path"},
        new AnimEffectDesc(){ Type=MsoAnimEffect.msoAnimEffectPathFigure8Four	,Desc= "路径:双八串接",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathNeutron	,Desc= "路径:中子",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathSwoosh	,Desc= "路径:飘扬形",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathBean	,Desc= "路径:豆荚",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathPlus	,Desc= "路径:十字形扩展",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathInvertedTriangle	,Desc= "路径:三角结",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathInvertedSquare	,Desc= "路径:正方形结",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathLeft	,Desc= "路径:向左",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathTurnRight	,Desc= "路径:向右转",Kind="Path"},
        new AnimEffectDesc(){ Type=MsoAnimEffect.msoAnimEffectPathArcDown	,Desc= "路径:向下弧线",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathZigzag	,Desc= "路径:弯弯曲曲",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathSCurve2	,Desc= "路径:S 曲线 2",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathSineWave	,Desc= "路径:正弦波",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathBounceLeft	,Desc= "路径:向左弹跳",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathDown	,Desc= "路径:向下",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathTurnUp	,Desc= "路径:向上转",Kind="Path"},
        new AnimEffectDesc(){ Type=MsoAnimEffect.msoAnimEffectPathArcUp	,Desc= "路径:向上弧线",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathHeartbeat	,Desc= "路径:心跳",Kind="Path"},
        new AnimEffectDesc(){ Type=MsoAnimEffect.msoAnimEffectPathSpiralRight	,Desc= "路径:螺旋向右",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathWave	,Desc= "路径:波浪形",Kind="Path"},
        new AnimEffectDesc(){ Type=MsoAnimEffect.msoAnimEffectPathCurvyLeft	,Desc= "路径:向左弯曲",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathDiagonalDownRight	,Desc= "路径:对角线向右下",Kind="Path"},
        new AnimEffectDesc(){ Type=MsoAnimEffect.msoAnimEffectPathTurnDown	,Desc= "路径:向下转",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathArcLeft	,Desc= "路径:向左弧线",Kind="Path"},
        new AnimEffectDesc(){ Type=MsoAnimEffect.msoAnimEffectPathFunnel	,Desc= "路径:漏斗",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathSpring	,Desc= "路径:弹簧",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathBounceRight	,Desc= "路径:向右弹跳",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathSpiralLeft	,Desc= "路径:螺旋向左",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathDiagonalUpRight	,Desc= "路径:对角线向右上",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathTurnUpRight	,Desc= "路径:向右上转",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathArcRight	,Desc= "路径:向右弧线",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathSCurve1	,Desc= "路径:S 形曲线 1",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathDecayingWave	,Desc= "路径:衰减波",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathCurvyRight	,Desc= "路径:向右弯曲",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathStairsDown	,Desc= "路径:向下阶梯",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathUp	,Desc= "路径:向上",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectPathRight	,Desc= "路径:向右",Kind="Path"},
        new AnimEffectDesc(){Type=MsoAnimEffect.msoAnimEffectMediaPlayFromBookmark	,Desc= "媒体:书签",Kind="media"}, };



        /// <summary>
        /// Keys the effect list by its Type, which is typed as object, so every key is a boxed
        /// MsoAnimEffect. A lookup succeeds only with a value of that same enum type.
        /// AnimEffectDescDict[MsoAnimEffect.msoAnimEffectWipe] boxes Wipe, matches through enum
        /// equality and returns Desc "擦除" with Kind "Enter". A boxed int with the same number does
        /// not match, because enum equality also compares the type. This initializer must stay
        /// below AnimEffectDescList. Field initializers run top to bottom, so moving it above would
        /// hand ToDictionary a null list and fail the type initializer. A second entry with the
        /// same Type makes ToDictionary throw.
        /// </summary>
        public static Dictionary<object, AnimEffectDesc> AnimEffectDescDict = AnimEffectDescList.ToDictionary(p => p.Type);

        /// <summary>
        /// 动画行为
        /// </summary>
        public static List<AnimEffectDesc> AnimBehaviorDescList = new List<AnimEffectDesc>()
        {
        new AnimEffectDesc(){Type=MsoAnimType.msoAnimTypeProperty                 ,Desc= "属性"},
        new AnimEffectDesc(){Type=MsoAnimType.msoAnimTypeSet	,Desc= "设置"},
        new AnimEffectDesc(){Type=MsoAnimType.msoAnimTypeMotion	,Desc= "路径"},
        new AnimEffectDesc(){Type=MsoAnimType.msoAnimTypeScale	,Desc= "缩放"},
        new AnimEffectDesc(){Type=MsoAnimType.msoAnimTypeRotation	,Desc= "旋转"},
        new AnimEffectDesc(){Type=MsoAnimType.msoAnimTypeColor	,Desc= "颜色"},
        new AnimEffectDesc(){Type=MsoAnimType.msoAnimTypeFilter	,Desc= "滤镜"},
        new AnimEffectDesc(){Type=MsoAnimType.msoAnimTypeCommand	,Desc= "命令"},
        
        };

        /// <summary>
        /// Keys the behaviour list by boxed MsoAnimType values, following the same rules as
        /// AnimEffectDescDict: the lookup must use an MsoAnimType, and this line must stay below
        /// AnimBehaviorDescList so that list exists when ToDictionary runs. None of those entries
        /// sets Kind, so the entries reached here carry only Type and Desc, and code that switches
        /// on Kind finds nothing to match. Keeping MsoAnimType keys in their own dictionary also
        /// keeps them apart from the effect keys. Because the key type is object, the compiler
        /// would accept a wrong enum type without complaint and the lookup would simply miss at run
        /// time.
        /// </summary>
        public static Dictionary<object, AnimEffectDesc> AnimBehaviorDescDict = AnimBehaviorDescList.ToDictionary(p => p.Type);
        
       
        #endregion



        #region ListMsoAnimEnum

        /// <summary>
        /// Backing list of the sixteen animation-related enum types, kept in a fixed order. Callers
        /// reach it only through ListMsoAnimEnum. The list holds System.Type objects rather than
        /// values, so a caller can enumerate each enum, for example with Enum.GetValues or
        /// Enum.GetNames, without naming the types one by one. Its order is the declaration order
        /// below, not alphabetical, so a consumer that relies on position depends on this sequence
        /// staying unchanged.
        /// </summary>
        private static List<Type> _listMsoAnimEnum = new List<Type> 
        { 
            typeof(MsoAnimAccumulate),
            typeof(MsoAnimAdditive),
            typeof(MsoAnimAfterEffect),
            typeof(MsoAnimateByLevel),
            typeof(MsoAnimationType),
            typeof(MsoAnimCommandType),
            typeof(MsoAnimDirection),
            typeof(MsoAnimEffect),
            typeof(MsoAnimEffectAfter),
            typeof(MsoAnimEffectRestart),
            typeof(MsoAnimFilterEffectSubtype),
            typeof(MsoAnimFilterEffectType),
            typeof(MsoAnimProperty),
            typeof(MsoAnimTextUnitEffect),
            typeof(MsoAnimTriggerType),
            typeof(MsoAnimType),
        };
        /// <summary>
        /// The getter returns the same list instance on every call, not a copy. Adding or removing
        /// a type through the returned reference changes what every later caller sees, for the rest
        /// of the process.
        /// </summary>
        public static List<Type> ListMsoAnimEnum { get { return _listMsoAnimEnum; } }


        



        #endregion

        #region DictEffect_AnimDirection
        /// <summary>
        /// 具备动画效果的 特效-方向 对应关系表
        /// </summary>
        public static  Dictionary<MsoAnimEffect, List<MsoAnimDirection>> dictEffect_AnimDirection = new Dictionary<MsoAnimEffect, List<MsoAnimDirection>>()
            {
            {MsoAnimEffect.msoAnimEffectBlinds, new List<MsoAnimDirection>(){MsoAnimDirection.msoAnimDirectionHorizontal,MsoAnimDirection.msoAnimDirectionVertical}},
            {MsoAnimEffect.msoAnimEffectWipe, new List<MsoAnimDirection>(){MsoAnimDirection.msoAnimDirectionDown,MsoAnimDirection.msoAnimDirectionLeft,MsoAnimDirection.msoAnimDirectionRight,MsoAnimDirection.msoAnimDirectionUp}},
            {MsoAnimEffect.msoAnimEffectFly, new List<MsoAnimDirection>(){MsoAnimDirection.msoAnimDirectionDown,MsoAnimDirection.msoAnimDirectionDownLeft,MsoAnimDirection.msoAnimDirectionLeft,MsoAnimDirection.msoAnimDirectionUpLeft,MsoAnimDirection.msoAnimDirectionUp,MsoAnimDirection.msoAnimDirectionUpRight,MsoAnimDirection.msoAnimDirectionRight,MsoAnimDirection.msoAnimDirectionDownRight}},
            {MsoAnimEffect.msoAnimEffectBox, new List<MsoAnimDirection>(){MsoAnimDirection.msoAnimDirectionIn,MsoAnimDirection.msoAnimDirectionOut}},
            {MsoAnimEffect.msoAnimEffectStrips, new List<MsoAnimDirection>(){MsoAnimDirection.msoAnimDirectionDownLeft,MsoAnimDirection.msoAnimDirectionUpLeft,MsoAnimDirection.msoAnimDirectionDownRight,MsoAnimDirection.msoAnimDirectionUpRight}},
            {MsoAnimEffect.msoAnimEffectDiamond, new List<MsoAnimDirection>(){MsoAnimDirection.msoAnimDirectionIn,MsoAnimDirection.msoAnimDirectionOut}},
            {MsoAnimEffect.msoAnimEffectSplit, new List<MsoAnimDirection>(){MsoAnimDirection.msoAnimDirectionHorizontalIn,MsoAnimDirection.msoAnimDirectionHorizontalOut,MsoAnimDirection.msoAnimDirectionVerticalIn,MsoAnimDirection.msoAnimDirectionVerticalOut}},
            {MsoAnimEffect.msoAnimEffectCheckerboard, new List<MsoAnimDirection>(){MsoAnimDirection.msoAnimDirectionHorizontal,MsoAnimDirection.msoAnimDirectionVertical}},
            {MsoAnimEffect.msoAnimEffectPeek, new List<MsoAnimDirection>(){MsoAnimDirection.msoAnimDirectionDown,MsoAnimDirection.msoAnimDirectionLeft,MsoAnimDirection.msoAnimDirectionRight,MsoAnimDirection.msoAnimDirectionUp}},
            {MsoAnimEffect.msoAnimEffectPlus, new List<MsoAnimDirection>(){MsoAnimDirection.msoAnimDirectionIn,MsoAnimDirection.msoAnimDirectionOut}},
            {MsoAnimEffect.msoAnimEffectRandomBars, new List<MsoAnimDirection>(){MsoAnimDirection.msoAnimDirectionHorizontal,MsoAnimDirection.msoAnimDirectionVertical}},
            {MsoAnimEffect.msoAnimEffectCircle, new List<MsoAnimDirection>(){MsoAnimDirection.msoAnimDirectionIn,MsoAnimDirection.msoAnimDirectionOut}},
            {MsoAnimEffect.msoAnimEffectStretch, new List<MsoAnimDirection>(){MsoAnimDirection.msoAnimDirectionHorizontal,
            MsoAnimDirection.msoAnimDirectionDown,MsoAnimDirection.msoAnimDirectionLeft,MsoAnimDirection.msoAnimDirectionRight,MsoAnimDirection.msoAnimDirectionUp}},
            {MsoAnimEffect.msoAnimEffectSwivel, new List<MsoAnimDirection>(){MsoAnimDirection.msoAnimDirectionHorizontal,MsoAnimDirection.msoAnimDirectionVertical}},
            {MsoAnimEffect.msoAnimEffectZoom, new List<MsoAnimDirection>(){MsoAnimDirection.msoAnimDirectionIn,MsoAnimDirection.msoAnimDirectionInCenter,MsoAnimDirection.msoAnimDirectionInSlightly,
                MsoAnimDirection.msoAnimDirectionOut,MsoAnimDirection.msoAnimDirectionOutBottom,MsoAnimDirection.msoAnimDirectionOutSlightly}},
            {MsoAnimEffect.msoAnimEffectFadedZoom,new List<MsoAnimDirection>(){MsoAnimDirection.msoAnimDirectionIn,MsoAnimDirection.msoAnimDirectionInCenter}},
            
        };

        #endregion

        #region 动画属性字典
        /// <summary>
        /// Single-entry property table keyed by msoAnimY with _id 1 and no _desc, so reading its
        /// text yields null. _dictAnimProperty gives the same key _id 2 and a description, so the
        /// two tables disagree on the code for msoAnimY and cannot stand in for each other. Any
        /// other MsoAnimProperty key is absent here and makes the indexer throw
        /// KeyNotFoundException.
        /// </summary>
        public static Dictionary<MsoAnimProperty, DescType> test = new Dictionary<MsoAnimProperty, DescType>()
        {
            { MsoAnimProperty.msoAnimY,new DescType(){_id=1} }

        };
        /// <summary>
        /// 动画触发类型 代码转描述 的 对应关系表
        /// </summary>

        public static Dictionary<MsoAnimTriggerType, DescType> _dictAnimTriggerType = new Dictionary<MsoAnimTriggerType, DescType>()
        {
            {MsoAnimTriggerType.msoAnimTriggerNone, new DescType(){ _desc= "无", _id=   0}},
            {MsoAnimTriggerType.msoAnimTriggerOnPageClick, new DescType(){ _desc= "单击时", _id=   1}},
            {MsoAnimTriggerType.msoAnimTriggerWithPrevious, new DescType(){ _desc= "与上一动画同时", _id=   2}},
            {MsoAnimTriggerType.msoAnimTriggerAfterPrevious, new DescType(){ _desc= "上一动画之后", _id=   3}},
            {MsoAnimTriggerType.msoAnimTriggerOnShapeClick, new DescType(){ _desc= "形状触发器", _id=   4}},
            {MsoAnimTriggerType.msoAnimTriggerOnMediaBookmark, new DescType(){ _desc= "多媒体触发器", _id=   5}},
            {MsoAnimTriggerType.msoAnimTriggerMixed, new DescType(){ _desc= "混合型", _id=   -1}},
        };
        /// <summary>
        /// 动画属性 代码-描述 对应关系表
        /// </summary>
        public static Dictionary<MsoAnimProperty, DescType> _dictAnimProperty = new Dictionary<MsoAnimProperty, DescType>()
        {
		{MsoAnimProperty.msoAnimNone, new DescType(){ _desc= "无", _id=   0}},
        {MsoAnimProperty.msoAnimX, new DescType(){ _desc= "【坐标】X", _id=   1}},
        {MsoAnimProperty.msoAnimY, new DescType(){ _desc= "【坐标】Y", _id=   2}},
        {MsoAnimProperty.msoAnimWidth, new DescType(){ _desc= "【坐标】宽度", _id=   3}},
        {MsoAnimProperty.msoAnimHeight, new DescType(){ _desc= "【坐标】高度", _id=   4}},
        {MsoAnimProperty.msoAnimOpacity, new DescType(){ _desc= "【色彩】透明度", _id=   5}},
        {MsoAnimProperty.msoAnimRotation, new DescType(){ _desc= "【常规】旋转", _id=   6}},
        {MsoAnimProperty.msoAnimColor, new DescType(){ _desc= "【色彩】颜色", _id=   7}},
        {MsoAnimProperty.msoAnimVisibility, new DescType(){ _desc= "可见性", _id=   8}},
        {MsoAnimProperty.msoAnimTextFontBold, new DescType(){ _desc= "【文本-字体】加粗", _id=   100}},
        {MsoAnimProperty.msoAnimTextFontColor, new DescType(){ _desc= "【文本-字体】颜色", _id=   101}},
        {MsoAnimProperty.msoAnimTextFontEmboss, new DescType(){ _desc= "【文本-字体】阳文", _id=   102}},
        {MsoAnimProperty.msoAnimTextFontItalic, new DescType(){ _desc= "【文本-字体】斜体", _id=   103}},
        {MsoAnimProperty.msoAnimTextFontName, new DescType(){ _desc= "【文本-字体】字体名称", _id=   104}},
        {MsoAnimProperty.msoAnimTextFontShadow, new DescType(){ _desc= "【文本-字体】阴影", _id=   105}},
        {MsoAnimProperty.msoAnimTextFontSize, new DescType(){ _desc= "【文本-字体】字号大小", _id=   106}},
        {MsoAnimProperty.msoAnimTextFontSubscript, new DescType(){ _desc= "【文本-字体】下标", _id=   107}},
        {MsoAnimProperty.msoAnimTextFontSuperscript, new DescType(){ _desc= "【文本-字体】上标", _id=   108}},
        {MsoAnimProperty.msoAnimTextFontUnderline, new DescType(){ _desc= "【文本-字体】下划线", _id=   109}},
        {MsoAnimProperty.msoAnimTextFontStrikeThrough, new DescType(){ _desc= "【文本-字体】删除线", _id=   110}},
        {MsoAnimProperty.msoAnimTextBulletCharacter, new DescType(){ _desc= "【文本-符号】字符", _id=   111}},
        {MsoAnimProperty.msoAnimTextBulletFontName, new DescType(){ _desc= "【文本-符号】字体", _id=   112}},
        {MsoAnimProperty.msoAnimTextBulletNumber, new DescType(){ _desc= "【文本-符号】编号", _id=   113}},
        {MsoAnimProperty.msoAnimTextBulletColor, new DescType(){ _desc= "【文本-符号】颜色", _id=   114}},
        {MsoAnimProperty.msoAnimTextBulletRelativeSize, new DescType(){ _desc= "【文本-符号】相对大小", _id=   115}},
        {MsoAnimProperty.msoAnimTextBulletStyle, new DescType(){ _desc= "【文本-符号】样式", _id=   116}},
        {MsoAnimProperty.msoAnimTextBulletType, new DescType(){ _desc= "【文本-符号】类型", _id=   117}},
        {MsoAnimProperty.msoAnimShapePictureContrast, new DescType(){ _desc= "【形状-图片】对比度", _id=   1000}},
        {MsoAnimProperty.msoAnimShapePictureBrightness, new DescType(){ _desc= "【形状-图片】亮度", _id=   1001}},
        {MsoAnimProperty.msoAnimShapePictureGamma, new DescType(){ _desc= "【形状-图片】灰度系数", _id=   1002}},
        {MsoAnimProperty.msoAnimShapePictureGrayscale, new DescType(){ _desc= "【形状-图片】灰度", _id=   1003}},
        {MsoAnimProperty.msoAnimShapeFillOn, new DescType(){ _desc= "【形状-填充】设置填充", _id=   1004}},
        {MsoAnimProperty.msoAnimShapeFillColor, new DescType(){ _desc= "【形状-填充】填充色", _id=   1005}},
        {MsoAnimProperty.msoAnimShapeFillOpacity, new DescType(){ _desc= "【形状-填充】透明度", _id=   1006}},
        {MsoAnimProperty.msoAnimShapeFillBackColor, new DescType(){ _desc= "【形状-填充】背景色", _id=   1007}},
        {MsoAnimProperty.msoAnimShapeLineOn, new DescType(){ _desc= "【形状-线条】设置线条", _id=   1008}},
        {MsoAnimProperty.msoAnimShapeLineColor, new DescType(){ _desc= "【形状-线条】线条颜色", _id=   1009}},
        {MsoAnimProperty.msoAnimShapeShadowOn, new DescType(){ _desc= "【形状-阴影】设置阴影", _id=   1010}},
        {MsoAnimProperty.msoAnimShapeShadowType, new DescType(){ _desc= "【形状-阴影】类型", _id=   1011}},
        {MsoAnimProperty.msoAnimShapeShadowColor, new DescType(){ _desc= "【形状-阴影】颜色", _id=   1012}},
        {MsoAnimProperty.msoAnimShapeShadowOpacity, new DescType(){ _desc= "【形状-阴影】透明度", _id=   1013}},
        {MsoAnimProperty.msoAnimShapeShadowOffsetX, new DescType(){ _desc= "【形状-阴影】偏移量 X", _id=   1014}},
        {MsoAnimProperty.msoAnimShapeShadowOffsetY, new DescType(){ _desc= "【形状-阴影】偏移量 Y", _id=   1015}},
        };
        #endregion

        #region dic动画效果重启方式
        /// <summary>
        /// Maps the three restart modes to display text with codes 1, 2 and 3 in declaration order.
        /// There is no entry with code 0, so code 0 never identifies a mode. An
        /// MsoAnimEffectRestart value outside these three keys has no entry, and reading it through
        /// the indexer throws KeyNotFoundException, so unknown values coming from a presentation
        /// need TryGetValue.
        /// </summary>
        public static Dictionary<MsoAnimEffectRestart, DescType> _dictAnimEffectRestart = new Dictionary<MsoAnimEffectRestart, DescType>()
        {
        {MsoAnimEffectRestart.msoAnimEffectRestartAlways, new DescType(){ _desc= "总是重新启动", _id=   1}},
        {MsoAnimEffectRestart.msoAnimEffectRestartWhenOff, new DescType(){ _desc= "动画关闭时", _id=   2}},
        {MsoAnimEffectRestart.msoAnimEffectRestartNever, new DescType(){ _desc= "永不重新启动", _id=   3}},

        };
        #endregion

        #region diccAniEffectKind 动画效果所属分类

        /// <summary>
        /// Display text for the five effect kinds used by _dictAnimEffkindEffect. No entry sets
        /// _id, so every code here is 0 and the AnimEffectKind key itself is the only way to tell
        /// the kinds apart. For example, AnimEffectKind.Exit gives "退出" with _id 0, exactly the
        /// same code as Enter, Emphasis, Path and Custom.
        /// </summary>
        public static Dictionary<AnimEffectKind, DescType> _dictAnimEffectKind = new Dictionary<AnimEffectKind, DescType>()
        {
            { AnimEffectKind.Enter, new DescType(){ _desc = "进入",}},
            { AnimEffectKind.Emphasis, new DescType(){ _desc = "强调",}},
            { AnimEffectKind.Exit, new DescType(){ _desc = "退出",}},
            { AnimEffectKind.Path, new DescType(){ _desc = "路径",}},
            { AnimEffectKind.Custom, new DescType(){ _desc = "自定义",}},
        };


        /// <summary>
        /// Per-kind lists of effect descriptions, all created empty. InitDictAnimEffkindEffect
        /// fills them, so reading before that call sees five empty lists. The lists hold Desc
        /// strings, not MsoAnimEffect values, so turning a chosen string back into an effect means
        /// matching it against Desc in AnimEffectDescList. The dictionary and its lists are shared
        /// statics, so a caller that adds to or clears a list changes it for everyone.
        /// </summary>
        public static Dictionary<AnimEffectKind, List<string>> _dictAnimEffkindEffect = new Dictionary<AnimEffectKind, List<string>>()
        {
            {AnimEffectKind.Enter,new List<string>() },
            {AnimEffectKind.Emphasis,new List<string>() },
            {AnimEffectKind.Exit,new List<string>() },
            {AnimEffectKind.Path,new List<string>() },
            {AnimEffectKind.Custom,new List<string>() },
        };

        /// <summary>
        /// Fills _dictAnimEffkindEffect from AnimEffectDescDict by walking every MsoAnimEffect
        /// value and filing its description under a kind. The method only appends and never clears.
        /// A second call therefore adds every description again, so it is meant to run once before
        /// the lists are read. The shown code has no guard against repeat calls and no locking, so
        /// callers must order the first call themselves. If a lookup throws partway, the lists keep
        /// whatever was added before the failure.
        /// </summary>
        public static void InitDictAnimEffkindEffect()
        {
            // Enum.GetValues returns the values sorted by their numeric magnitude, so each list
            // ends up in enum order rather than in the order of AnimEffectDescList. The walk
            // covers every value the enum defines, including ones this class never shows.
            foreach (MsoAnimEffect eff in Enum.GetValues(typeof(MsoAnimEffect)))
            {
                // The indexer throws KeyNotFoundException for any MsoAnimEffect value that has no
                // entry in AnimEffectDescList. The exception leaves the method at once, so adding
                // an effect to the enum side without a matching list entry stops the fill at that
                // value.
                string effectDesc = AnimEffectDescDict[eff].Desc;
                // Looks the entry up a second time to read its Kind. The switch compares Kind as
                // an exact, case-sensitive string and has no default branch. Any Kind other than
                // the four cases, including the lowercase "media" used by the media effects or a
                // null Kind, is skipped without error and lands in no list.
                switch (AnimEffectDescDict[eff].Kind)
                {
                    // Handles entries tagged "Enter", the largest group in the effect table.
                    case "Enter":
                        // Files the description as an entrance effect. For example,
                        // msoAnimEffectFly gives "飞入", which goes into the Enter list here.
                        _dictAnimEffkindEffect[AnimEffectKind.Enter].Add(effectDesc);
                        // Also files the same description as an exit effect. No entry in
                        // AnimEffectDescList is tagged "Exit", so this line is the only way the
                        // Exit list gets filled. Removing it would leave the Exit list empty. For
                        // example, "飞入" appears in both the Enter and Exit lists.
                        _dictAnimEffkindEffect[AnimEffectKind.Exit].Add(effectDesc);

                        // Stops here so that an Enter description is not also filed under a later
                        // case.
                        break;
                    // Handles entries tagged "Emphasis", including msoAnimEffectShimmer ("闪现"),
                    // which is listed among the entrance effects but tagged Emphasis. The tag, not
                    // the position in the list, decides where an entry goes.
                    case "Emphasis":
                        // Only the Emphasis list receives these descriptions. Unlike Enter, they
                        // are not copied into Exit.
                        _dictAnimEffkindEffect[AnimEffectKind.Emphasis].Add(effectDesc);
                        break;
                    // Handles entries tagged "Path", whose descriptions all carry the "路径:"
                    // prefix, for example "路径:环形" for msoAnimEffectPathCircle.
                    case "Path":
                        // Files the path description under AnimEffectKind.Path, keeping the prefix
                        // as part of the stored string.
                        _dictAnimEffkindEffect[AnimEffectKind.Path].Add(effectDesc);
                        break;
                    // Handles the single entry tagged "Custom", msoAnimEffectCustom.
                    case "Custom":
                        // Files "自定义" as the only description in the Custom list, provided the
                        // enum yields msoAnimEffectCustom once.
                        _dictAnimEffkindEffect[AnimEffectKind.Custom].Add(effectDesc);
                        break;
                }
            }
        }
        #endregion

        #region diccAnimDirection  方向字典
        /// <summary>
        /// Maps each MsoAnimDirection to display text with codes 0 to 44, which run in declaration
        /// order here. Several keys share the same text: msoAnimDirectionDown and
        /// msoAnimDirectionBottom both give "向下", DownRight and BottomRight both give "向右下", and
        /// DownLeft and BottomLeft both give "向左下". A reverse lookup from text to direction
        /// therefore cannot be unique, and any such lookup should go by key or _id instead. The
        /// per-effect direction lists in dictEffect_AnimDirection use keys that all appear here, so
        /// their text can be shown by indexing this table.
        /// </summary>
        public static Dictionary<MsoAnimDirection, DescType> _dictAnimDirection = new Dictionary<MsoAnimDirection, DescType>()
        {

        {MsoAnimDirection.msoAnimDirectionNone, new DescType(){ _desc= "无", _id=	0}},
        {MsoAnimDirection.msoAnimDirectionUp, new DescType(){ _desc= "上移", _id=	1}},
        {MsoAnimDirection.msoAnimDirectionRight, new DescType(){ _desc= "移动到右侧", _id=	2}},
        {MsoAnimDirection.msoAnimDirectionDown, new DescType(){ _desc= "向下", _id=	3}},
        {MsoAnimDirection.msoAnimDirectionLeft, new DescType(){ _desc= "从左出现", _id=	4}},
        {MsoAnimDirection.msoAnimDirectionOrdinalMask, new DescType(){ _desc= "顺序遮盖", _id=	5}},
        {MsoAnimDirection.msoAnimDirectionUpLeft, new DescType(){ _desc= "上移到左侧", _id=	6}},
        {MsoAnimDirection.msoAnimDirectionUpRight, new DescType(){ _desc= "上移到右侧", _id=	7}},
        {MsoAnimDirection.msoAnimDirectionDownRight, new DescType(){ _desc= "向右下", _id=	8}},
        {MsoAnimDirection.msoAnimDirectionDownLeft, new DescType(){ _desc= "向左下", _id=	9}},
        {MsoAnimDirection.msoAnimDirectionTop, new DescType(){ _desc= "移动到顶部", _id=	10}},
        {MsoAnimDirection.msoAnimDirectionBottom, new DescType(){ _desc= "向下", _id=	11}},
        {MsoAnimDirection.msoAnimDirectionTopLeft, new DescType(){ _desc= "移动到左上方", _id=	12}},
        {MsoAnimDirection.msoAnimDirectionTopRight, new DescType(){ _desc= "移动到右上方", _id=	13}},
        {MsoAnimDirection.msoAnimDirectionBottomRight, new DescType(){ _desc= "向右下", _id=	14}},
        {MsoAnimDirection.msoAnimDirectionBottomLeft, new DescType(){ _desc= "向左下", _id=	15}},
        {MsoAnimDirection.msoAnimDirectionHorizontal, new DescType(){ _desc= "水平", _id=	16}},
        {MsoAnimDirection.msoAnimDirectionVertical, new DescType(){ _desc= "垂直移动", _id=	17}},
        {MsoAnimDirection.msoAnimDirectionAcross, new DescType(){ _desc= "横向", _id=	18}},
        {MsoAnimDirection.msoAnimDirectionIn, new DescType(){ _desc= "从外到内", _id=	19}},
        {MsoAnimDirection.msoAnimDirectionOut, new DescType(){ _desc= "从内到外", _id=	20}},
        {MsoAnimDirection.msoAnimDirectionClockwise, new DescType(){ _desc= "顺时针", _id=	21}},
        {MsoAnimDirection.msoAnimDirectionCounterclockwise, new DescType(){ _desc= "逆时针", _id=	22}},
        {MsoAnimDirection.msoAnimDirectionHorizontalIn, new DescType(){ _desc= "从外到内 水平", _id=	23}},
        {MsoAnimDirection.msoAnimDirectionHorizontalOut, new DescType(){ _desc= "从内到外 水平", _id=	24}},
        {MsoAnimDirection.msoAnimDirectionVerticalIn, new DescType(){ _desc= "垂直移入", _id=	25}},
        {MsoAnimDirection.msoAnimDirectionVerticalOut, new DescType(){ _desc= "垂直移出", _id=	26}},
        {MsoAnimDirection.msoAnimDirectionSlightly, new DescType(){ _desc= "轻微", _id=	27}},
        {MsoAnimDirection.msoAnimDirectionCenter, new DescType(){ _desc= "居中", _id=	28}},
        {MsoAnimDirection.msoAnimDirectionInSlightly, new DescType(){ _desc= "轻微放大", _id=	29}},
        {MsoAnimDirection.msoAnimDirectionInCenter, new DescType(){ _desc= "从中心移入", _id=	30}},
        {MsoAnimDirection.msoAnimDirectionInBottom, new DescType(){ _desc= "从底部移入", _id=	31}},
        {MsoAnimDirection.msoAnimDirectionOutSlightly, new DescType(){ _desc= "轻微缩小", _id=	32}},
        {MsoAnimDirection.msoAnimDirectionOutCenter, new DescType(){ _desc= "从小心移出", _id=	33}},
        {MsoAnimDirection.msoAnimDirectionOutBottom, new DescType(){ _desc= "从底部移出", _id=	34}},
        {MsoAnimDirection.msoAnimDirectionFontBold, new DescType(){ _desc= "使用加粗样式", _id=	35}},
        {MsoAnimDirection.msoAnimDirectionFontItalic, new DescType(){ _desc= "使用倾斜样式", _id=	36}},
        {MsoAnimDirection.msoAnimDirectionFontUnderline, new DescType(){ _desc= "使用下划线样式", _id=	37}},
        {MsoAnimDirection.msoAnimDirectionFontStrikethrough, new DescType(){ _desc= "使用删除线样式", _id=	38}},
        {MsoAnimDirection.msoAnimDirectionFontShadow, new DescType(){ _desc= "使用阴影样式", _id=	39}},
        {MsoAnimDirection.msoAnimDirectionFontAllCaps, new DescType(){ _desc= "文本全部大写", _id=	40}},
        {MsoAnimDirection.msoAnimDirectionInstant, new DescType(){ _desc= "立即出现", _id=	41}},
        {MsoAnimDirection.msoAnimDirectionGradual, new DescType(){ _desc= "逐渐", _id=	42}},
        {MsoAnimDirection.msoAnimDirectionCycleClockwise, new DescType(){ _desc= "顺时针循环", _id=	43}},
        {MsoAnimDirection.msoAnimDirectionCycleCounterclockwise, new DescType(){ _desc= "逆时针循环", _id=	44}},
        };
        #endregion

        #endregion
    }
}
