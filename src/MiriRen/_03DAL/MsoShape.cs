/*
 * Builds, once per AppDomain, a fixed lookup table that pairs each Office auto-shape enum member
 * with a hand-assigned integer id and a Chinese display name, and exposes it as a dictionary keyed
 * by that id. The static constructor does all the work. It captures the host PowerPoint
 * Application, fills a private list with 184 literal rows (id -2, then 1 through 183 with no
 * gaps), and projects that list into the public dictionary. Nothing is computed from live shapes,
 * so adding a shape means adding a list row with an unused id. Any first access to a static member
 * of MsoShape triggers this construction before the dictionary can be read.
 */
using System.Collections.Generic;
using System.Linq;

namespace MiriRen._03DAL
{
    /// <summary>
    /// 封装【Shape类】
    /// </summary>
    static class MsoShape
    {
        /// <summary>
        /// One row of the table: an integer key, the auto-shape enum member it maps to, and the
        /// text shown for it. Instances are plain mutable objects with public setters. The private
        /// list and the public dictionary share the same instances, so a property changed through
        /// one is seen through the other. Nothing in the class checks that _id agrees with the enum
        /// member's own numeric value. The two are linked only by how each literal row is written,
        /// so a lookup that casts a shape's AutoShapeType to int depends on the rows being written
        /// consistently.
        /// </summary>
        public class msoAutoShapeTypeDescType
        {
            /// <summary>
            /// 自顶向下
            /// </summary>
            public int _id { get; set; }
            /// <summary>
            /// The enum member this row stands for. The -2 row holds msoShapeMixed, and its
            /// description is the only one tagged read-only (只读). The 138 row holds
            /// msoShapeNotPrimitive and is the only one tagged as not supported (不支持). Code that
            /// offers these rows as choices can find both special cases by their id.
            /// </summary>
            public Microsoft.Office.Core.MsoAutoShapeType _msoAutoShapeType { get; set; }
            /// <summary>
            /// Display text for the row. Descriptions are not unique: ids 3 and 143 both read 梯形,
            /// 12 and 51 both read 五边形, and 151 and 154 both read 单圆角矩形. A description therefore
            /// cannot be turned back into a single id or enum member. Some texts are wrapped in 【】
            /// or () brackets. The code gives those brackets no meaning beyond the characters
            /// themselves, so 饼形 (id 142) and 【饼形】 (id 175) are simply different strings.
            /// </summary>
            public string _desc { get; set; }
        }
        /// <summary>
        /// The host PowerPoint Application taken from the add-in's Globals. It is private and is
        /// assigned only in the static constructor. It therefore keeps the Application object that
        /// was current when MsoShape was first touched, and it is not refreshed afterward.
        /// </summary>
        static Microsoft.Office.Interop.PowerPoint.Application app;
        /// <summary>
        /// The public lookup keyed by _id. For example, msoAutoShapeTypeDescDict[9] returns the row
        /// holding msoShapeOval and 椭圆形. Keys 0, -1 and 184 are absent, so the indexer throws
        /// KeyNotFoundException for them, and TryGetValue is the way to probe an id that may be
        /// missing. The field is public and not readonly, so any code can replace the dictionary or
        /// add and remove rows after construction. Enumeration order is not part of Dictionary's
        /// contract, so code that needs rows sorted by id should sort them explicitly.
        /// </summary>
        public static Dictionary<int, msoAutoShapeTypeDescType> msoAutoShapeTypeDescDict;
        /// <summary>
        /// Private source list holding the rows in declaration order: -2 first, then ascending ids.
        /// It is read only by the ToDictionary call in the static constructor. Its elements are the
        /// same objects the dictionary hands out.
        /// </summary>
        static List<msoAutoShapeTypeDescType> msoAutoShapeTypeDescList;
        /// <summary>
        /// The runtime runs this static constructor once, before the first access to any static
        /// member of MsoShape. Other threads wait until it finishes, so no caller can see a
        /// half-built dictionary. The only required order inside it is that the list is filled
        /// before ToDictionary projects it. If any statement here throws, the runtime raises a
        /// TypeInitializationException on that use and on every later use of MsoShape for the rest
        /// of the AppDomain. A failure here cannot be retried.
        /// </summary>
        static MsoShape()
        {
            // This is the first statement, so the type's first use must come after the add-in has
            // set Globals.ThisAddIn. If that reference is not yet set, reading Application from it
            // throws a NullReferenceException. The static constructor then fails and, as described
            // above, leaves the whole type unusable, even though the shape table itself does not
            // depend on the Application.
            app = Globals.ThisAddIn.Application;
            // Literal table of every row. Each _id is written by hand, running -2 and then 1 to
            // 183 without gaps or repeats, and that uniqueness is what lets the ToDictionary call
            // below succeed. A new row needs an id not already used, such as 184. For each row,
            // the id is the number a caller passes to the dictionary to get that enum member back;
            // for example, 33 yields msoShapeRightArrow and 139 yields
            // msoShapeFlowchartOfflineStorage. Descriptions are free text and can be edited
            // without affecting any lookup.
            msoAutoShapeTypeDescList = new List<MsoShape.msoAutoShapeTypeDescType>()
            {
                new MsoShape.msoAutoShapeTypeDescType(){ _id=-2,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeMixed,_desc="组合型(只读)"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=1,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle,_desc="矩形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=2,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeParallelogram,_desc="平行四边形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=3,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeTrapezoid,_desc="梯形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=4,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeDiamond,_desc="菱形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=5,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeRoundedRectangle,_desc="圆角矩形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=6,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeOctagon,_desc="八边形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=7,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeIsoscelesTriangle,_desc="等腰三角形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=8,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeRightTriangle,_desc="直角三角形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=9,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeOval,_desc="椭圆形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=10,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeHexagon,_desc="六边形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=11,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeCross,_desc="十字形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=12,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeRegularPentagon,_desc="五边形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=13,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeCan,_desc="圆柱形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=14,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeCube,_desc="立方"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=15,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeBevel,_desc="棱台"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=16,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFoldedCorner,_desc="折角形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=17,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeSmileyFace,_desc="笑脸"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=18,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeDonut,_desc="同心圆"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=19,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeNoSymbol,_desc="禁止符"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=20,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeBlockArc,_desc="空心弧"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=21,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeHeart,_desc="心形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=22,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLightningBolt,_desc="闪电形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=23,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeSun,_desc="太阳"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=24,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeMoon,_desc="新月形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=25,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeArc,_desc="弧形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=26,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeDoubleBracket,_desc="双括号"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=27,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeDoubleBrace,_desc="双大括号"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=28,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapePlaque,_desc="缺角矩形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=29,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLeftBracket,_desc="左中括号"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=30,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeRightBracket,_desc="右中括号"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=31,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLeftBrace,_desc="左大括号"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=32,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeRightBrace,_desc="右大括号"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=33,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeRightArrow,_desc="右箭头"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=34,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLeftArrow,_desc="左箭头"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=35,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeUpArrow,_desc="上箭头"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=36,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeDownArrow,_desc="下箭头"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=37,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLeftRightArrow,_desc="左右双向箭头"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=38,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeUpDownArrow,_desc="上下双向箭头"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=39,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeQuadArrow,_desc="四向箭头"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=40,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLeftRightUpArrow,_desc="丁字箭头箭头"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=41,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeBentArrow,_desc="圆角右箭头"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=42,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeUTurnArrow,_desc="U型箭头"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=43,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLeftUpArrow,_desc="直角双向箭头"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=44,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeBentUpArrow,_desc="直角上箭头"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=45,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeCurvedRightArrow,_desc="左弧形箭头"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=46,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeCurvedLeftArrow,_desc="右弧形箭头"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=47,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeCurvedUpArrow,_desc="下弧形箭头"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=48,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeCurvedDownArrow,_desc="上弧形箭头"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=49,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeStripedRightArrow,_desc="尾部带条纹的右箭头"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=50,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeNotchedRightArrow,_desc="燕尾形右箭头"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=51,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapePentagon,_desc="五边形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=52,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeChevron,_desc="燕尾形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=53,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeRightArrowCallout,_desc="带右箭头的标注"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=54,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLeftArrowCallout,_desc="带左箭头的标注"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=55,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeUpArrowCallout,_desc="带上箭头的标注"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=56,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeDownArrowCallout,_desc="带下箭头的标注"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=57,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLeftRightArrowCallout,_desc="带左右双向箭头的标注"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=58,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeUpDownArrowCallout,_desc="带上下双向箭头的标注"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=59,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeQuadArrowCallout,_desc="带四向箭头的标注"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=60,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeCircularArrow,_desc="环形箭头"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=61,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartProcess,_desc="流程图：过程"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=62,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartAlternateProcess,_desc="流程图：可选过程"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=63,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartDecision,_desc="流程图：决策"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=64,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartData,_desc="流程图：数据"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=65,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartPredefinedProcess,_desc="流程图：预定义过程"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=66,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartInternalStorage,_desc="流程图：内部贮存"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=67,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartDocument,_desc="流程图：文档"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=68,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartMultidocument,_desc="流程图：多文档"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=69,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartTerminator,_desc="流程图：终止"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=70,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartPreparation,_desc="流程图：准备"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=71,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartManualInput,_desc="流程图：手动输入"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=72,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartManualOperation,_desc="流程图：手动操作"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=73,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartConnector,_desc="流程图：联系"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=74,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartOffpageConnector,_desc="流程图：离页连接符"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=75,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartCard,_desc="流程图：卡片"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=76,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartPunchedTape,_desc="流程图：资料带"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=77,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartSummingJunction,_desc="流程图：汇总连接"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=78,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartOr,_desc="流程图：或者"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=79,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartCollate,_desc="流程图：对照"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=80,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartSort,_desc="流程图：排序"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=81,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartExtract,_desc="流程图：摘录"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=82,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartMerge,_desc="流程图：合并"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=83,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartStoredData,_desc="流程图：库存数据"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=84,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartDelay,_desc="流程图：延期"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=85,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartSequentialAccessStorage,_desc="流程图：顺序访问存储器"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=86,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartMagneticDisk,_desc="流程图：磁盘"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=87,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartDirectAccessStorage,_desc="流程图：直接访问存储器"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=88,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartDisplay,_desc="流程图：显示"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=89,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeExplosion1,_desc="爆炸形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=90,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeExplosion2,_desc="爆炸形2"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=91,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShape4pointStar,_desc="十字星"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=92,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShape5pointStar,_desc="五角星"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=93,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShape8pointStar,_desc="八角星"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=94,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShape16pointStar,_desc="十六角星"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=95,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShape24pointStar,_desc="二十四角星"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=96,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShape32pointStar,_desc="三十二角星"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=97,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeUpRibbon,_desc="上凸带形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=98,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeDownRibbon,_desc="前凸带形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=99,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeCurvedUpRibbon,_desc="上凸弯带形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=100,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeCurvedDownRibbon,_desc="前凸弯带形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=101,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeVerticalScroll,_desc="竖卷形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=102,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeHorizontalScroll,_desc="横卷形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=103,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeWave,_desc="波形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=104,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeDoubleWave,_desc="双波形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=105,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangularCallout,_desc="矩形标注"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=106,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeRoundedRectangularCallout,_desc="圆角矩形标注"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=107,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeOvalCallout,_desc="椭圆形标注"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=108,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeCloudCallout,_desc="云形标注"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=109,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLineCallout1,_desc="线形标注1"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=110,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLineCallout2,_desc="线形标注2"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=111,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLineCallout3,_desc="线形标注3"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=112,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLineCallout4,_desc="线形标注4"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=113,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLineCallout1AccentBar,_desc="线形标注1(带强调线)"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=114,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLineCallout2AccentBar,_desc="线形标注2(带强调线)"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=115,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLineCallout3AccentBar,_desc="线形标注3(带强调线)"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=116,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLineCallout4AccentBar,_desc="线形标注4(带强调线)"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=117,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLineCallout1NoBorder,_desc="线形标注1(无边框)"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=118,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLineCallout2NoBorder,_desc="线形标注2(无边框)"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=119,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLineCallout3NoBorder,_desc="线形标注3(无边框)"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=120,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLineCallout4NoBorder,_desc="线形标注4(无边框)"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=121,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLineCallout1BorderandAccentBar,_desc="线形标注1(有边框和强调线)"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=122,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLineCallout2BorderandAccentBar,_desc="线形标注2(有边框和强调线)"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=123,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLineCallout3BorderandAccentBar,_desc="线形标注3(有边框和强调线)"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=124,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLineCallout4BorderandAccentBar,_desc="线形标注4(有边框和强调线)"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=125,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeActionButtonCustom,_desc="动作按钮：自定义"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=126,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeActionButtonHome,_desc="动作按钮：第一张"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=127,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeActionButtonHelp,_desc="动作按钮：帮助"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=128,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeActionButtonInformation,_desc="动作按钮：信息"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=129,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeActionButtonBackorPrevious,_desc="动作按钮：后退或前一项"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=130,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeActionButtonForwardorNext,_desc="动作按钮：前进或下一项"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=131,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeActionButtonBeginning,_desc="动作按钮：开始"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=132,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeActionButtonEnd,_desc="动作按钮：结束"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=133,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeActionButtonReturn,_desc="动作按钮：上一张"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=134,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeActionButtonDocument,_desc="动作按钮：文档"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=135,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeActionButtonSound,_desc="动作按钮：声音"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=136,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeActionButtonMovie,_desc="动作按钮：影片"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=137,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeBalloon,_desc="气球(圆角矩形标注)"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=138,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeNotPrimitive,_desc="【*不支持】"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=139,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartOfflineStorage,_desc="(下三角)"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=140,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLeftRightRibbon,_desc="(左右折带箭头)"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=141,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeDiagonalStripe,_desc="斜纹"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=142,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapePie,_desc="饼形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=143,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeNonIsoscelesTrapezoid,_desc="梯形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=144,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeDecagon,_desc="十边形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=145,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeHeptagon,_desc="七边形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=146,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeDodecagon,_desc="十二边形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=147,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShape6pointStar,_desc="六角星"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=148,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShape7pointStar,_desc="七角星"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=149,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShape10pointStar,_desc="十角星"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=150,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShape12pointStar,_desc="十二角星"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=151,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeRound1Rectangle,_desc="单圆角矩形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=152,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeRound2SameRectangle,_desc="同侧圆角矩形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=153,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeRound2DiagRectangle,_desc="对角圆角矩形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=154,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeSnipRoundRectangle,_desc="单圆角矩形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=155,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeSnip1Rectangle,_desc="剪去单角的矩形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=156,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeSnip2SameRectangle,_desc="剪去同侧角的矩形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=157,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeSnip2DiagRectangle,_desc="剪去对角的矩形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=158,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFrame,_desc="图文框"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=159,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeHalfFrame,_desc="半闭框"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=160,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeTear,_desc="泪滴形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=161,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeChord,_desc="弦形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=162,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeCorner,_desc="L形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=163,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeMathPlus,_desc="加号"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=164,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeMathMinus,_desc="减号"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=165,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeMathMultiply,_desc="乘号"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=166,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeMathDivide,_desc="除号"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=167,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeMathEqual,_desc="等于号"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=168,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeMathNotEqual,_desc="不等于号"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=169,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeCornerTabs,_desc="(只有矩形的四个角用三角形)"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=170,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeSquareTabs,_desc="(只有矩形的四个角用矩形)"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=171,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapePlaqueTabs,_desc="(只有矩形的四个角用四分之一圆"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=172,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeGear6,_desc="【六角齿轮】"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=173,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeGear9,_desc="【九角齿轮】"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=174,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeFunnel,_desc="【漏斗】"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=175,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapePieWedge,_desc="【饼形】"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=176,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLeftCircularArrow,_desc="(左半圆箭头)"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=177,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLeftRightCircularArrow,_desc="(左右双向半圆箭头)"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=178,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeSwooshArrow,_desc="【右上角箭头】"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=179,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeCloud,_desc="云形"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=180,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeChartX,_desc="(带X的矩形)"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=181,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeChartStar,_desc="(带*的矩形)"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=182,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeChartPlus,_desc="(带十的矩形)"},
                new MsoShape.msoAutoShapeTypeDescType(){ _id=183,_msoAutoShapeType=Microsoft.Office.Core.MsoAutoShapeType.msoShapeLineInverse,_desc="(左下右上直线连接符)"},
            };
            // Projects the list into a Dictionary keyed by _id, with each row object as its value,
            // so finding a row by id is a hash lookup rather than a scan of the 184-row list.
            // ToDictionary throws ArgumentException if two rows share an _id, and that exception
            // would abort the static constructor. For example, the row written with _id=-2 becomes
            // the value under key -2, and the last row, _id=183 with msoShapeLineInverse, becomes
            // the value under key 183. That gives 184 keys in total, one per list element.
            msoAutoShapeTypeDescDict = msoAutoShapeTypeDescList.ToDictionary(p => p._id);

        }
    }
}
