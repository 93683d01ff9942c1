// Stand-in for the Office interop assemblies (Microsoft.Office.Core, office.dll): declarations of the
// members the add-in calls on Office's shared text, font, gradient and theme objects, and the Core
// enums it names with Office's own numeric values. The 19 enums of src/Microsoft/Office/Core are not
// repeated here.
namespace Microsoft.Office.Core
{
    /// <summary>Text frame of a shape (Shape.TextFrame2).</summary>
    public interface TextFrame2
    {
        MsoTriState HasText { get; }
        TextRange2 TextRange { get; }
        float MarginBottom { get; set; }
        float MarginLeft { get; set; }
        float MarginRight { get; set; }
        float MarginTop { get; set; }
        MsoTextOrientation Orientation { get; set; }
        MsoAutoSize AutoSize { get; set; }
        MsoVerticalAnchor VerticalAnchor { get; set; }
        MsoHorizontalAnchor HorizontalAnchor { get; set; }
        MsoTriState WordWrap { get; set; }
        MsoWarpFormat WarpFormat { get; set; }
    }

    /// <summary>A run of text with its font and paragraph format.</summary>
    public interface TextRange2
    {
        string Text { get; set; }
        int Count { get; }
        Font2 Font { get; }
        ParagraphFormat2 ParagraphFormat { get; }
        /// <summary>Office's indexed property Characters(Start, Length): 1-based, -1 = to the end.</summary>
        TextRange2 get_Characters(int Start = -1, int Length = -1);
    }

    /// <summary>Font of a TextRange2.</summary>
    public interface Font2
    {
        string Name { get; set; }
        string NameFarEast { get; set; }
        string NameOther { get; set; }
        string NameAscii { get; set; }
        string NameComplexScript { get; set; }
        float Size { get; set; }
        float Spacing { get; set; }
        FillFormat2 Fill { get; }
        LineFormat2 Line { get; }
    }

    /// <summary>Office's drawing fill (Core.FillFormat), the type of Font2.Fill; named FillFormat2 so it does not clash with PowerPoint's FillFormat where both namespaces are imported.</summary>
    public interface FillFormat2
    {
        MsoFillType Type { get; }
        /// <summary>
        /// Office's FillFormat lets callers set ForeColor and BackColor. This stub only declares
        /// getters, so any code that assigns them will not compile against it.
        /// </summary>
        ColorFormat2 ForeColor { get; }
        ColorFormat2 BackColor { get; }
        /// <summary>
        /// Office's FillFormat.Transparency can be read and written. This stub declares only a
        /// getter.
        /// </summary>
        float Transparency { get; }
    }

    /// <summary>Office's drawing line (Core.LineFormat), the type of Font2.Line; named LineFormat2 (see FillFormat2).</summary>
    public interface LineFormat2
    {
        /// <summary>
        /// Office's LineFormat.ForeColor can be read and written. This stub declares only a getter.
        /// </summary>
        ColorFormat2 ForeColor { get; }
        float Weight { get; set; }
    }

    /// <summary>Office's drawing color (Core.ColorFormat) of Core fills, lines and gradient stops; named ColorFormat2 (see FillFormat2).</summary>
    public interface ColorFormat2
    {
        int RGB { get; set; }
        float Brightness { get; set; }
    }

    /// <summary>Paragraph format of a TextRange2.</summary>
    public interface ParagraphFormat2
    {
        MsoParagraphAlignment Alignment { get; set; }
        MsoBaselineAlignment BaselineAlignment { get; set; }
        int IndentLevel { get; set; }
        float FirstLineIndent { get; set; }
        float LeftIndent { get; set; }
        float SpaceAfter { get; set; }
        float SpaceBefore { get; set; }
        float SpaceWithin { get; set; }
        BulletFormat2 Bullet { get; }
    }

    /// <summary>Bullet of a ParagraphFormat2.</summary>
    public interface BulletFormat2
    {
        MsoBulletType Type { get; set; }
    }

    /// <summary>Stops of a gradient fill; 1-based.</summary>
    public interface GradientStops
    {
        int Count { get; }
        GradientStop this[int Index] { get; }
        void Insert(int RGB, float Position, float Transparency = 0f, int Index = -1);
        void Delete(int Index = -1);
    }

    /// <summary>One stop of a gradient fill.</summary>
    public interface GradientStop
    {
        ColorFormat2 Color { get; }
        float Position { get; set; }
        float Transparency { get; set; }
    }

    /// <summary>Office theme of a master (Master.Theme).</summary>
    public interface OfficeTheme
    {
        ThemeColorScheme ThemeColorScheme { get; }
    }

    /// <summary>The twelve colors of a theme.</summary>
    public interface ThemeColorScheme
    {
        ThemeColor Colors(MsoThemeColorSchemeIndex Index);
        void Load(string FileName);
        void Save(string FileName);
    }

    /// <summary>One color of a theme color scheme.</summary>
    public interface ThemeColor
    {
        int RGB { get; set; }
    }

    /// <summary>How ShapeRange.Align lines shapes up.</summary>
    public enum MsoAlignCmd
    {
        msoAlignLefts = 0,
        msoAlignCenters = 1,
        msoAlignRights = 2,
        msoAlignTops = 3,
        msoAlignMiddles = 4,
        msoAlignBottoms = 5
    }

    /// <summary>Built-in shape of an AutoShape.</summary>
    public enum MsoAutoShapeType
    {
        msoShapeMixed = -2,
        msoShapeRectangle = 1,
        msoShapeParallelogram = 2,
        msoShapeTrapezoid = 3,
        msoShapeDiamond = 4,
        msoShapeRoundedRectangle = 5,
        msoShapeOctagon = 6,
        msoShapeIsoscelesTriangle = 7,
        msoShapeRightTriangle = 8,
        msoShapeOval = 9,
        msoShapeHexagon = 10,
        msoShapeCross = 11,
        msoShapeRegularPentagon = 12,
        msoShapeCan = 13,
        msoShapeCube = 14,
        msoShapeBevel = 15,
        msoShapeFoldedCorner = 16,
        msoShapeSmileyFace = 17,
        msoShapeDonut = 18,
        msoShapeNoSymbol = 19,
        msoShapeBlockArc = 20,
        msoShapeHeart = 21,
        msoShapeLightningBolt = 22,
        msoShapeSun = 23,
        msoShapeMoon = 24,
        msoShapeArc = 25,
        msoShapeDoubleBracket = 26,
        msoShapeDoubleBrace = 27,
        msoShapePlaque = 28,
        msoShapeLeftBracket = 29,
        msoShapeRightBracket = 30,
        msoShapeLeftBrace = 31,
        msoShapeRightBrace = 32,
        msoShapeRightArrow = 33,
        msoShapeLeftArrow = 34,
        msoShapeUpArrow = 35,
        msoShapeDownArrow = 36,
        msoShapeLeftRightArrow = 37,
        msoShapeUpDownArrow = 38,
        msoShapeQuadArrow = 39,
        msoShapeLeftRightUpArrow = 40,
        msoShapeBentArrow = 41,
        msoShapeUTurnArrow = 42,
        msoShapeLeftUpArrow = 43,
        msoShapeBentUpArrow = 44,
        msoShapeCurvedRightArrow = 45,
        msoShapeCurvedLeftArrow = 46,
        msoShapeCurvedUpArrow = 47,
        msoShapeCurvedDownArrow = 48,
        msoShapeStripedRightArrow = 49,
        msoShapeNotchedRightArrow = 50,
        msoShapePentagon = 51,
        msoShapeChevron = 52,
        msoShapeRightArrowCallout = 53,
        msoShapeLeftArrowCallout = 54,
        msoShapeUpArrowCallout = 55,
        msoShapeDownArrowCallout = 56,
        msoShapeLeftRightArrowCallout = 57,
        msoShapeUpDownArrowCallout = 58,
        msoShapeQuadArrowCallout = 59,
        msoShapeCircularArrow = 60,
        msoShapeFlowchartProcess = 61,
        msoShapeFlowchartAlternateProcess = 62,
        msoShapeFlowchartDecision = 63,
        msoShapeFlowchartData = 64,
        msoShapeFlowchartPredefinedProcess = 65,
        msoShapeFlowchartInternalStorage = 66,
        msoShapeFlowchartDocument = 67,
        msoShapeFlowchartMultidocument = 68,
        msoShapeFlowchartTerminator = 69,
        msoShapeFlowchartPreparation = 70,
        msoShapeFlowchartManualInput = 71,
        msoShapeFlowchartManualOperation = 72,
        msoShapeFlowchartConnector = 73,
        msoShapeFlowchartOffpageConnector = 74,
        msoShapeFlowchartCard = 75,
        msoShapeFlowchartPunchedTape = 76,
        msoShapeFlowchartSummingJunction = 77,
        msoShapeFlowchartOr = 78,
        msoShapeFlowchartCollate = 79,
        msoShapeFlowchartSort = 80,
        msoShapeFlowchartExtract = 81,
        msoShapeFlowchartMerge = 82,
        msoShapeFlowchartStoredData = 83,
        msoShapeFlowchartDelay = 84,
        msoShapeFlowchartSequentialAccessStorage = 85,
        msoShapeFlowchartMagneticDisk = 86,
        msoShapeFlowchartDirectAccessStorage = 87,
        msoShapeFlowchartDisplay = 88,
        msoShapeExplosion1 = 89,
        msoShapeExplosion2 = 90,
        msoShape4pointStar = 91,
        msoShape5pointStar = 92,
        msoShape8pointStar = 93,
        msoShape16pointStar = 94,
        msoShape24pointStar = 95,
        msoShape32pointStar = 96,
        msoShapeUpRibbon = 97,
        msoShapeDownRibbon = 98,
        msoShapeCurvedUpRibbon = 99,
        msoShapeCurvedDownRibbon = 100,
        msoShapeVerticalScroll = 101,
        msoShapeHorizontalScroll = 102,
        msoShapeWave = 103,
        msoShapeDoubleWave = 104,
        msoShapeRectangularCallout = 105,
        msoShapeRoundedRectangularCallout = 106,
        msoShapeOvalCallout = 107,
        msoShapeCloudCallout = 108,
        msoShapeLineCallout1 = 109,
        msoShapeLineCallout2 = 110,
        msoShapeLineCallout3 = 111,
        msoShapeLineCallout4 = 112,
        msoShapeLineCallout1AccentBar = 113,
        msoShapeLineCallout2AccentBar = 114,
        msoShapeLineCallout3AccentBar = 115,
        msoShapeLineCallout4AccentBar = 116,
        msoShapeLineCallout1NoBorder = 117,
        msoShapeLineCallout2NoBorder = 118,
        msoShapeLineCallout3NoBorder = 119,
        msoShapeLineCallout4NoBorder = 120,
        msoShapeLineCallout1BorderandAccentBar = 121,
        msoShapeLineCallout2BorderandAccentBar = 122,
        msoShapeLineCallout3BorderandAccentBar = 123,
        msoShapeLineCallout4BorderandAccentBar = 124,
        msoShapeActionButtonCustom = 125,
        msoShapeActionButtonHome = 126,
        msoShapeActionButtonHelp = 127,
        msoShapeActionButtonInformation = 128,
        msoShapeActionButtonBackorPrevious = 129,
        msoShapeActionButtonForwardorNext = 130,
        msoShapeActionButtonBeginning = 131,
        msoShapeActionButtonEnd = 132,
        msoShapeActionButtonReturn = 133,
        msoShapeActionButtonDocument = 134,
        msoShapeActionButtonSound = 135,
        msoShapeActionButtonMovie = 136,
        msoShapeBalloon = 137,
        msoShapeNotPrimitive = 138,
        msoShapeFlowchartOfflineStorage = 139,
        msoShapeLeftRightRibbon = 140,
        msoShapeDiagonalStripe = 141,
        msoShapePie = 142,
        msoShapeNonIsoscelesTrapezoid = 143,
        msoShapeDecagon = 144,
        msoShapeHeptagon = 145,
        msoShapeDodecagon = 146,
        msoShape6pointStar = 147,
        msoShape7pointStar = 148,
        msoShape10pointStar = 149,
        msoShape12pointStar = 150,
        msoShapeRound1Rectangle = 151,
        msoShapeRound2SameRectangle = 152,
        msoShapeRound2DiagRectangle = 153,
        msoShapeSnipRoundRectangle = 154,
        msoShapeSnip1Rectangle = 155,
        msoShapeSnip2SameRectangle = 156,
        msoShapeSnip2DiagRectangle = 157,
        msoShapeFrame = 158,
        msoShapeHalfFrame = 159,
        msoShapeTear = 160,
        msoShapeChord = 161,
        msoShapeCorner = 162,
        msoShapeMathPlus = 163,
        msoShapeMathMinus = 164,
        msoShapeMathMultiply = 165,
        msoShapeMathDivide = 166,
        msoShapeMathEqual = 167,
        msoShapeMathNotEqual = 168,
        msoShapeCornerTabs = 169,
        msoShapeSquareTabs = 170,
        msoShapePlaqueTabs = 171,
        msoShapeGear6 = 172,
        msoShapeGear9 = 173,
        msoShapeFunnel = 174,
        msoShapePieWedge = 175,
        msoShapeLeftCircularArrow = 176,
        msoShapeLeftRightCircularArrow = 177,
        msoShapeSwooshArrow = 178,
        msoShapeCloud = 179,
        msoShapeChartX = 180,
        msoShapeChartStar = 181,
        msoShapeChartPlus = 182,
        msoShapeLineInverse = 183
    }

    /// <summary>Dash style of a line.</summary>
    public enum MsoLineDashStyle
    {
        msoLineDashStyleMixed = -2,
        msoLineSolid = 1,
        msoLineSquareDot = 2,
        msoLineRoundDot = 3,
        msoLineDash = 4,
        msoLineDashDot = 5,
        msoLineDashDotDot = 6,
        msoLineLongDash = 7,
        msoLineLongDashDot = 8,
        msoLineLongDashDotDot = 9,
        msoLineSysDash = 10,
        msoLineSysDot = 11,
        msoLineSysDashDot = 12
    }

    /// <summary>Kind of a shape.</summary>
    public enum MsoShapeType
    {
        msoShapeTypeMixed = -2,
        msoAutoShape = 1,
        msoCallout = 2,
        msoChart = 3,
        msoComment = 4,
        msoFreeform = 5,
        msoGroup = 6,
        msoEmbeddedOLEObject = 7,
        msoFormControl = 8,
        msoLine = 9,
        msoLinkedOLEObject = 10,
        msoLinkedPicture = 11,
        msoOLEControlObject = 12,
        msoPicture = 13,
        msoPlaceholder = 14,
        msoTextEffect = 15,
        msoMedia = 16,
        msoTextBox = 17,
        msoScriptAnchor = 18,
        msoTable = 19,
        msoCanvas = 20,
        msoDiagram = 21,
        msoInk = 22,
        msoInkComment = 23,
        msoIgxGraphic = 24,
        /// <summary>
        /// Office's MsoShapeType has msoSlicer = 25, which this stub leaves out. It also continues
        /// past msoLinkedGraphic with mso3DModel = 30 and msoLinked3DModel = 31, which the stub
        /// does not declare.
        /// </summary>
        msoWebVideo = 26,
        msoContentApp = 27,
        msoGraphic = 28,
        msoLinkedGraphic = 29
    }

    /// <summary>Theme color of a ColorFormat (same numbers as MsoThemeColorSchemeIndex for slots 1-12).</summary>
    public enum MsoThemeColorIndex
    {
        msoThemeColorMixed = -2,
        msoNotThemeColor = 0,
        msoThemeColorDark1 = 1,
        msoThemeColorLight1 = 2,
        msoThemeColorDark2 = 3,
        msoThemeColorLight2 = 4,
        msoThemeColorAccent1 = 5,
        msoThemeColorAccent2 = 6,
        msoThemeColorAccent3 = 7,
        msoThemeColorAccent4 = 8,
        msoThemeColorAccent5 = 9,
        msoThemeColorAccent6 = 10,
        msoThemeColorHyperlink = 11,
        msoThemeColorFollowedHyperlink = 12,
        msoThemeColorText1 = 13,
        msoThemeColorBackground1 = 14,
        msoThemeColorText2 = 15,
        msoThemeColorBackground2 = 16
    }

    /// <summary>Direction of a gradient fill.</summary>
    public enum MsoGradientStyle
    {
        msoGradientMixed = -2,
        msoGradientHorizontal = 1,
        msoGradientVertical = 2,
        msoGradientDiagonalUp = 3,
        msoGradientDiagonalDown = 4,
        msoGradientFromCorner = 5,
        msoGradientFromTitle = 6,
        msoGradientFromCenter = 7
    }

    /// <summary>Pattern of a patterned fill.</summary>
    public enum MsoPatternType
    {
        msoPatternMixed = -2,
        msoPattern5Percent = 1,
        msoPattern10Percent = 2,
        msoPattern20Percent = 3,
        msoPattern25Percent = 4,
        msoPattern30Percent = 5,
        msoPattern40Percent = 6,
        msoPattern50Percent = 7,
        msoPattern60Percent = 8,
        msoPattern70Percent = 9,
        msoPattern75Percent = 10,
        msoPattern80Percent = 11,
        msoPattern90Percent = 12,
        msoPatternDarkHorizontal = 13,
        msoPatternDarkVertical = 14,
        msoPatternDarkDownwardDiagonal = 15,
        msoPatternDarkUpwardDiagonal = 16,
        msoPatternSmallCheckerBoard = 17,
        msoPatternTrellis = 18,
        msoPatternLightHorizontal = 19,
        msoPatternLightVertical = 20,
        msoPatternLightDownwardDiagonal = 21,
        msoPatternLightUpwardDiagonal = 22,
        msoPatternSmallGrid = 23,
        msoPatternDottedDiamond = 24,
        msoPatternWideDownwardDiagonal = 25,
        msoPatternWideUpwardDiagonal = 26,
        msoPatternDashedUpwardDiagonal = 27,
        msoPatternDashedDownwardDiagonal = 28,
        msoPatternNarrowVertical = 29,
        msoPatternNarrowHorizontal = 30,
        msoPatternDashedVertical = 31,
        msoPatternDashedHorizontal = 32,
        msoPatternLargeConfetti = 33,
        msoPatternLargeGrid = 34,
        msoPatternHorizontalBrick = 35,
        msoPatternLargeCheckerBoard = 36,
        msoPatternSmallConfetti = 37,
        msoPatternZigZag = 38,
        msoPatternSolidDiamond = 39,
        msoPatternDiagonalBrick = 40,
        msoPatternOutlinedDiamond = 41,
        msoPatternPlaid = 42,
        msoPatternSphere = 43,
        msoPatternWeave = 44,
        msoPatternDottedGrid = 45,
        msoPatternDivot = 46,
        msoPatternShingle = 47,
        msoPatternWave = 48,
        msoPatternHorizontal = 49,
        msoPatternVertical = 50,
        msoPatternCross = 51,
        msoPatternDownwardDiagonal = 52,
        msoPatternUpwardDiagonal = 53,
        msoPatternDiagonalCross = 54
    }

    /// <summary>Preset gradient of a gradient fill.</summary>
    public enum MsoPresetGradientType
    {
        msoPresetGradientMixed = -2,
        msoGradientEarlySunset = 1,
        msoGradientLateSunset = 2,
        msoGradientNightfall = 3,
        msoGradientDaybreak = 4,
        msoGradientHorizon = 5,
        msoGradientDesert = 6,
        msoGradientOcean = 7,
        msoGradientCalmWater = 8,
        msoGradientFire = 9,
        msoGradientFog = 10,
        msoGradientMoss = 11,
        msoGradientPeacock = 12,
        msoGradientWheat = 13,
        msoGradientParchment = 14,
        msoGradientMahogany = 15,
        msoGradientRainbow = 16,
        msoGradientRainbowII = 17,
        msoGradientGold = 18,
        msoGradientGoldII = 19,
        msoGradientBrass = 20,
        msoGradientChrome = 21,
        msoGradientChromeII = 22,
        msoGradientSilver = 23,
        msoGradientSapphire = 24
    }

    /// <summary>Where a texture fill is anchored.</summary>
    public enum MsoTextureAlignment
    {
        msoTextureAlignmentMixed = -2,
        msoTextureTopLeft = 0,
        msoTextureTop = 1,
        msoTextureTopRight = 2,
        msoTextureLeft = 3,
        msoTextureCenter = 4,
        msoTextureRight = 5,
        msoTextureBottomLeft = 6,
        msoTextureBottom = 7,
        msoTextureBottomRight = 8
    }

    /// <summary>Horizontal alignment of a paragraph.</summary>
    public enum MsoParagraphAlignment
    {
        msoAlignMixed = -2,
        msoAlignLeft = 1,
        msoAlignCenter = 2,
        msoAlignRight = 3,
        msoAlignJustify = 4,
        msoAlignDistribute = 5,
        msoAlignThaiDistribute = 6,
        msoAlignJustifyLow = 7
    }

    /// <summary>Office Assistant animation (named by the add-in's list of animation enums only).</summary>
    public enum MsoAnimationType
    {
        msoAnimationIdle = 1,
        msoAnimationGreeting = 2,
        msoAnimationGoodbye = 3,
        msoAnimationBeginSpeaking = 4,
        msoAnimationRestPose = 5,
        msoAnimationCharacterSuccessMajor = 6,
        msoAnimationGetAttentionMajor = 11,
        msoAnimationGetAttentionMinor = 12,
        msoAnimationSearching = 13,
        msoAnimationPrinting = 18,
        msoAnimationGestureRight = 19,
        msoAnimationWritingNotingSomething = 22,
        msoAnimationWorkingAtSomething = 23,
        msoAnimationThinking = 24,
        msoAnimationSendingMail = 25,
        msoAnimationListensToComputer = 26,
        msoAnimationDisappear = 31,
        msoAnimationAppear = 32
    }

    /// <summary>Size of a ribbon control.</summary>
    public enum RibbonControlSize
    {
        RibbonControlSizeRegular = 0,
        RibbonControlSizeLarge = 1
    }
}
