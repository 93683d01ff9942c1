// Stand-in for the Office interop assemblies (Microsoft.Office.Interop.PowerPoint): the PowerPoint
// enums the add-in names, with Office's own numeric values. Enums the add-in only names as a type
// hold a few of Office's members. The ones src/Microsoft already declares are not repeated here.
namespace Microsoft.Office.Interop.PowerPoint
{
    /// <summary>What the window's selection holds.</summary>
    public enum PpSelectionType
    {
        ppSelectionNone = 0,
        ppSelectionSlides = 1,
        ppSelectionShapes = 2,
        ppSelectionText = 3
    }

    /// <summary>Graphic format of Shape.Export / ShapeRange.Export.</summary>
    public enum PpShapeFormat
    {
        ppShapeFormatGIF = 0,
        ppShapeFormatJPG = 1,
        ppShapeFormatPNG = 2,
        ppShapeFormatBMP = 3,
        ppShapeFormatWMF = 4,
        ppShapeFormatEMF = 5
    }

    /// <summary>How Shape.Export scales the picture.</summary>
    public enum PpExportMode
    {
        ppRelativeToSlide = 1,
        ppClipRelativeToSlide = 2,
        ppScaleToFit = 3,
        ppScaleXY = 4
    }

    /// <summary>Clipboard format for Shapes.PasteSpecial.</summary>
    public enum PpPasteDataType
    {
        ppPasteDefault = 0,
        ppPasteBitmap = 1,
        ppPasteEnhancedMetafile = 2,
        ppPasteMetafilePicture = 3,
        ppPasteGIF = 4,
        ppPasteJPG = 5,
        ppPastePNG = 6,
        ppPasteText = 7,
        ppPasteHTML = 8,
        ppPasteRTF = 9,
        ppPasteOLEObject = 10,
        ppPasteShape = 11
    }

    /// <summary>Kind of a placeholder.</summary>
    public enum PpPlaceholderType
    {
        ppPlaceholderMixed = -2,
        ppPlaceholderTitle = 1,
        ppPlaceholderBody = 2,
        ppPlaceholderCenterTitle = 3,
        ppPlaceholderSubtitle = 4,
        ppPlaceholderVerticalTitle = 5,
        ppPlaceholderVerticalBody = 6,
        ppPlaceholderObject = 7,
        ppPlaceholderChart = 8,
        ppPlaceholderBitmap = 9,
        ppPlaceholderMediaClip = 10,
        ppPlaceholderOrgChart = 11,
        ppPlaceholderTable = 12,
        ppPlaceholderSlideNumber = 13,
        ppPlaceholderHeader = 14,
        ppPlaceholderFooter = 15,
        ppPlaceholderDate = 16,
        ppPlaceholderVerticalObject = 17,
        ppPlaceholderPicture = 18
    }

    /// <summary>Layout of a slide.</summary>
    public enum PpSlideLayout
    {
        ppLayoutMixed = -2,
        ppLayoutTitle = 1,
        ppLayoutText = 2,
        ppLayoutTwoColumnText = 3,
        ppLayoutTable = 4,
        ppLayoutTextAndChart = 5,
        ppLayoutChartAndText = 6,
        ppLayoutOrgchart = 7,
        ppLayoutChart = 8,
        ppLayoutTextAndClipart = 9,
        ppLayoutClipartAndText = 10,
        ppLayoutTitleOnly = 11,
        ppLayoutBlank = 12,
        ppLayoutTextAndObject = 13,
        ppLayoutObjectAndText = 14,
        ppLayoutLargeObject = 15,
        ppLayoutObject = 16,
        /// <summary>
        /// Office's PpSlideLayout has more members than this stub: the values 17 to 24, 26, 28 to
        /// 31 and 33 to 36 have no name here, so the numbers jump from 16 to 25. A layout that
        /// Office reports with one of those values still fits this enum as a bare number and
        /// compares by that number, but it matches none of the names below.
        /// </summary>
        ppLayoutVerticalText = 25,
        ppLayoutVerticalTitleAndText = 27,
        ppLayoutCustom = 32
    }

    /// <summary>Kind of view a pane shows.</summary>
    public enum PpViewType
    {
        ppViewSlide = 1,
        ppViewSlideMaster = 2,
        ppViewNotesPage = 3,
        ppViewHandoutMaster = 4,
        ppViewNotesMaster = 5,
        ppViewOutline = 6,
        ppViewSlideSorter = 7,
        ppViewTitleMaster = 8,
        ppViewNormal = 9,
        ppViewPrintPreview = 10,
        ppViewThumbnails = 11,
        ppViewMasterThumbnails = 12
    }

    /// <summary>Color scheme slot of ColorFormat.SchemeColor.</summary>
    public enum PpColorSchemeIndex
    {
        ppSchemeColorMixed = -2,
        ppNotSchemeColor = 0,
        ppBackground = 1,
        ppForeground = 2,
        ppShadow = 3,
        ppTitle = 4,
        ppFill = 5,
        ppAccent1 = 6,
        ppAccent2 = 7,
        ppAccent3 = 8
    }

    /// <summary>Animation effect type.</summary>
    public enum MsoAnimEffect
    {
        msoAnimEffectCustom = 0,
        msoAnimEffectAppear = 1,
        msoAnimEffectFly = 2,
        msoAnimEffectBlinds = 3,
        msoAnimEffectBox = 4,
        msoAnimEffectCheckerboard = 5,
        msoAnimEffectCircle = 6,
        msoAnimEffectCrawl = 7,
        msoAnimEffectDiamond = 8,
        msoAnimEffectDissolve = 9,
        msoAnimEffectFade = 10,
        msoAnimEffectFlashOnce = 11,
        msoAnimEffectPeek = 12,
        msoAnimEffectPlus = 13,
        msoAnimEffectRandomBars = 14,
        msoAnimEffectSpiral = 15,
        msoAnimEffectSplit = 16,
        msoAnimEffectStretch = 17,
        msoAnimEffectStrips = 18,
        msoAnimEffectSwivel = 19,
        msoAnimEffectWedge = 20,
        msoAnimEffectWheel = 21,
        msoAnimEffectWipe = 22,
        msoAnimEffectZoom = 23,
        msoAnimEffectRandomEffects = 24,
        msoAnimEffectBoomerang = 25,
        msoAnimEffectBounce = 26,
        msoAnimEffectColorReveal = 27,
        msoAnimEffectCredits = 28,
        msoAnimEffectEaseIn = 29,
        msoAnimEffectFloat = 30,
        msoAnimEffectGrowAndTurn = 31,
        msoAnimEffectLightSpeed = 32,
        msoAnimEffectPinwheel = 33,
        msoAnimEffectRiseUp = 34,
        msoAnimEffectSwish = 35,
        msoAnimEffectThinLine = 36,
        msoAnimEffectUnfold = 37,
        msoAnimEffectWhip = 38,
        msoAnimEffectAscend = 39,
        msoAnimEffectCenterRevolve = 40,
        msoAnimEffectFadedSwivel = 41,
        msoAnimEffectDescend = 42,
        msoAnimEffectSling = 43,
        msoAnimEffectSpinner = 44,
        msoAnimEffectStretchy = 45,
        msoAnimEffectZip = 46,
        msoAnimEffectArcUp = 47,
        msoAnimEffectFadedZoom = 48,
        msoAnimEffectGlide = 49,
        msoAnimEffectExpand = 50,
        msoAnimEffectFlip = 51,
        msoAnimEffectShimmer = 52,
        msoAnimEffectFold = 53,
        msoAnimEffectChangeFillColor = 54,
        msoAnimEffectChangeFont = 55,
        msoAnimEffectChangeFontColor = 56,
        msoAnimEffectChangeFontSize = 57,
        msoAnimEffectChangeFontStyle = 58,
        msoAnimEffectGrowShrink = 59,
        msoAnimEffectChangeLineColor = 60,
        msoAnimEffectSpin = 61,
        msoAnimEffectTransparency = 62,
        msoAnimEffectBoldFlash = 63,
        msoAnimEffectBlast = 64,
        msoAnimEffectBoldReveal = 65,
        msoAnimEffectBrushOnColor = 66,
        msoAnimEffectBrushOnUnderline = 67,
        msoAnimEffectColorBlend = 68,
        msoAnimEffectColorWave = 69,
        msoAnimEffectComplementaryColor = 70,
        msoAnimEffectComplementaryColor2 = 71,
        msoAnimEffectContrastingColor = 72,
        msoAnimEffectDarken = 73,
        msoAnimEffectDesaturate = 74,
        msoAnimEffectFlashBulb = 75,
        msoAnimEffectFlicker = 76,
        msoAnimEffectGrowWithColor = 77,
        msoAnimEffectLighten = 78,
        msoAnimEffectStyleEmphasis = 79,
        msoAnimEffectTeeter = 80,
        msoAnimEffectVerticalGrow = 81,
        msoAnimEffectWave = 82,
        msoAnimEffectMediaPlay = 83,
        msoAnimEffectMediaPause = 84,
        msoAnimEffectMediaStop = 85,
        msoAnimEffectPathCircle = 86,
        msoAnimEffectPathRightTriangle = 87,
        msoAnimEffectPathDiamond = 88,
        msoAnimEffectPathHexagon = 89,
        msoAnimEffectPath5PointStar = 90,
        msoAnimEffectPathCrescentMoon = 91,
        msoAnimEffectPathSquare = 92,
        msoAnimEffectPathTrapezoid = 93,
        msoAnimEffectPathHeart = 94,
        msoAnimEffectPathOctagon = 95,
        msoAnimEffectPath6PointStar = 96,
        msoAnimEffectPathFootball = 97,
        msoAnimEffectPathEqualTriangle = 98,
        msoAnimEffectPathParallelogram = 99,
        msoAnimEffectPathPentagon = 100,
        msoAnimEffectPath4PointStar = 101,
        msoAnimEffectPath8PointStar = 102,
        msoAnimEffectPathTeardrop = 103,
        msoAnimEffectPathPointyStar = 104,
        msoAnimEffectPathCurvedSquare = 105,
        msoAnimEffectPathCurvedX = 106,
        msoAnimEffectPathVerticalFigure8 = 107,
        msoAnimEffectPathCurvyStar = 108,
        msoAnimEffectPathLoopdeLoop = 109,
        msoAnimEffectPathBuzzsaw = 110,
        msoAnimEffectPathHorizontalFigure8 = 111,
        msoAnimEffectPathPeanut = 112,
        msoAnimEffectPathFigure8Four = 113,
        msoAnimEffectPathNeutron = 114,
        msoAnimEffectPathSwoosh = 115,
        msoAnimEffectPathBean = 116,
        msoAnimEffectPathPlus = 117,
        msoAnimEffectPathInvertedTriangle = 118,
        msoAnimEffectPathInvertedSquare = 119,
        msoAnimEffectPathLeft = 120,
        msoAnimEffectPathTurnRight = 121,
        msoAnimEffectPathArcDown = 122,
        msoAnimEffectPathZigzag = 123,
        msoAnimEffectPathSCurve2 = 124,
        msoAnimEffectPathSineWave = 125,
        msoAnimEffectPathBounceLeft = 126,
        msoAnimEffectPathDown = 127,
        msoAnimEffectPathTurnUp = 128,
        msoAnimEffectPathArcUp = 129,
        msoAnimEffectPathHeartbeat = 130,
        msoAnimEffectPathSpiralRight = 131,
        msoAnimEffectPathWave = 132,
        msoAnimEffectPathCurvyLeft = 133,
        msoAnimEffectPathDiagonalDownRight = 134,
        msoAnimEffectPathTurnDown = 135,
        msoAnimEffectPathArcLeft = 136,
        msoAnimEffectPathFunnel = 137,
        msoAnimEffectPathSpring = 138,
        msoAnimEffectPathBounceRight = 139,
        msoAnimEffectPathSpiralLeft = 140,
        msoAnimEffectPathDiagonalUpRight = 141,
        msoAnimEffectPathTurnUpRight = 142,
        msoAnimEffectPathArcRight = 143,
        msoAnimEffectPathSCurve1 = 144,
        msoAnimEffectPathDecayingWave = 145,
        msoAnimEffectPathCurvyRight = 146,
        msoAnimEffectPathStairsDown = 147,
        msoAnimEffectPathUp = 148,
        msoAnimEffectPathRight = 149,
        msoAnimEffectMediaPlayFromBookmark = 150
    }

    /// <summary>Direction of an animation effect.</summary>
    public enum MsoAnimDirection
    {
        msoAnimDirectionNone = 0,
        msoAnimDirectionUp = 1,
        msoAnimDirectionRight = 2,
        msoAnimDirectionDown = 3,
        msoAnimDirectionLeft = 4,
        msoAnimDirectionOrdinalMask = 5,
        msoAnimDirectionUpLeft = 6,
        msoAnimDirectionUpRight = 7,
        msoAnimDirectionDownRight = 8,
        msoAnimDirectionDownLeft = 9,
        msoAnimDirectionTop = 10,
        msoAnimDirectionBottom = 11,
        msoAnimDirectionTopLeft = 12,
        msoAnimDirectionTopRight = 13,
        msoAnimDirectionBottomRight = 14,
        msoAnimDirectionBottomLeft = 15,
        msoAnimDirectionHorizontal = 16,
        msoAnimDirectionVertical = 17,
        msoAnimDirectionAcross = 18,
        msoAnimDirectionIn = 19,
        msoAnimDirectionOut = 20,
        msoAnimDirectionClockwise = 21,
        msoAnimDirectionCounterclockwise = 22,
        msoAnimDirectionHorizontalIn = 23,
        msoAnimDirectionHorizontalOut = 24,
        msoAnimDirectionVerticalIn = 25,
        msoAnimDirectionVerticalOut = 26,
        msoAnimDirectionSlightly = 27,
        msoAnimDirectionCenter = 28,
        msoAnimDirectionInSlightly = 29,
        msoAnimDirectionInCenter = 30,
        msoAnimDirectionInBottom = 31,
        msoAnimDirectionOutSlightly = 32,
        msoAnimDirectionOutCenter = 33,
        msoAnimDirectionOutBottom = 34,
        msoAnimDirectionFontBold = 35,
        msoAnimDirectionFontItalic = 36,
        msoAnimDirectionFontUnderline = 37,
        msoAnimDirectionFontStrikethrough = 38,
        msoAnimDirectionFontShadow = 39,
        msoAnimDirectionFontAllCaps = 40,
        msoAnimDirectionInstant = 41,
        msoAnimDirectionGradual = 42,
        msoAnimDirectionCycleClockwise = 43,
        msoAnimDirectionCycleCounterclockwise = 44
    }

    /// <summary>When an effect may restart.</summary>
    public enum MsoAnimEffectRestart
    {
        msoAnimEffectRestartAlways = 1,
        msoAnimEffectRestartWhenOff = 2,
        msoAnimEffectRestartNever = 3
    }

    /// <summary>Property an animation behavior changes.</summary>
    public enum MsoAnimProperty
    {
        msoAnimNone = 0,
        msoAnimX = 1,
        msoAnimY = 2,
        msoAnimWidth = 3,
        msoAnimHeight = 4,
        msoAnimOpacity = 5,
        msoAnimRotation = 6,
        msoAnimColor = 7,
        msoAnimVisibility = 8,
        msoAnimTextFontBold = 100,
        msoAnimTextFontColor = 101,
        msoAnimTextFontEmboss = 102,
        msoAnimTextFontItalic = 103,
        msoAnimTextFontName = 104,
        msoAnimTextFontShadow = 105,
        msoAnimTextFontSize = 106,
        msoAnimTextFontSubscript = 107,
        msoAnimTextFontSuperscript = 108,
        msoAnimTextFontUnderline = 109,
        msoAnimTextFontStrikeThrough = 110,
        msoAnimTextBulletCharacter = 111,
        msoAnimTextBulletFontName = 112,
        msoAnimTextBulletNumber = 113,
        msoAnimTextBulletColor = 114,
        msoAnimTextBulletRelativeSize = 115,
        msoAnimTextBulletStyle = 116,
        msoAnimTextBulletType = 117,
        msoAnimShapePictureContrast = 1000,
        msoAnimShapePictureBrightness = 1001,
        msoAnimShapePictureGamma = 1002,
        msoAnimShapePictureGrayscale = 1003,
        msoAnimShapeFillOn = 1004,
        msoAnimShapeFillColor = 1005,
        msoAnimShapeFillOpacity = 1006,
        msoAnimShapeFillBackColor = 1007,
        msoAnimShapeLineOn = 1008,
        msoAnimShapeLineColor = 1009,
        msoAnimShapeShadowOn = 1010,
        msoAnimShapeShadowType = 1011,
        msoAnimShapeShadowColor = 1012,
        msoAnimShapeShadowOpacity = 1013,
        msoAnimShapeShadowOffsetX = 1014,
        msoAnimShapeShadowOffsetY = 1015
    }

    /// <summary>What starts an effect.</summary>
    public enum MsoAnimTriggerType
    {
        msoAnimTriggerMixed = -1,
        msoAnimTriggerNone = 0,
        msoAnimTriggerOnPageClick = 1,
        msoAnimTriggerWithPrevious = 2,
        msoAnimTriggerAfterPrevious = 3,
        msoAnimTriggerOnShapeClick = 4,
        msoAnimTriggerOnMediaBookmark = 5
    }

    /// <summary>Kind of an animation behavior.</summary>
    public enum MsoAnimType
    {
        msoAnimTypeMixed = -2,
        msoAnimTypeNone = 0,
        msoAnimTypeMotion = 1,
        msoAnimTypeColor = 2,
        msoAnimTypeScale = 3,
        msoAnimTypeRotation = 4,
        msoAnimTypeProperty = 5,
        msoAnimTypeCommand = 6,
        msoAnimTypeFilter = 7,
        msoAnimTypeSet = 8
    }

    /// <summary>Level (text, chart, diagram) an effect is applied to.</summary>
    public enum MsoAnimateByLevel
    {
        msoAnimateLevelMixed = -1,
        msoAnimateLevelNone = 0,
        msoAnimateTextByAllLevels = 1,
        msoAnimateTextByFirstLevel = 2,
        msoAnimateTextBySecondLevel = 3,
        msoAnimateTextByThirdLevel = 4,
        msoAnimateTextByFourthLevel = 5,
        msoAnimateTextByFifthLevel = 6,
        msoAnimateChartAllAtOnce = 7,
        msoAnimateChartByCategory = 8,
        msoAnimateChartByCategoryElements = 9,
        msoAnimateChartBySeries = 10,
        msoAnimateChartBySeriesElements = 11,
        msoAnimateDiagramAllAtOnce = 12,
        msoAnimateDiagramDepthByNode = 13,
        msoAnimateDiagramDepthByBranch = 14,
        msoAnimateDiagramBreadthByNode = 15,
        msoAnimateDiagramBreadthByLevel = 16,
        msoAnimateDiagramClockwise = 17,
        msoAnimateDiagramClockwiseIn = 18,
        msoAnimateDiagramClockwiseOut = 19,
        msoAnimateDiagramCounterClockwise = 20,
        msoAnimateDiagramCounterClockwiseIn = 21,
        msoAnimateDiagramCounterClockwiseOut = 22,
        msoAnimateDiagramInByRing = 23,
        msoAnimateDiagramOutByRing = 24,
        msoAnimateDiagramUp = 25,
        msoAnimateDiagramDown = 26
    }

    /// <summary>Whether a behavior repeats onto its own result.</summary>
    public enum MsoAnimAccumulate
    {
        msoAnimAccumulateNone = 1,
        msoAnimAccumulateAlways = 2
    }

    /// <summary>How a behavior combines with other running behaviors.</summary>
    public enum MsoAnimAdditive
    {
        msoAnimAdditiveAddBase = 1,
        msoAnimAdditiveAddSum = 2
    }

    /// <summary>What becomes of a shape after its effect runs.</summary>
    public enum MsoAnimAfterEffect
    {
        msoAnimAfterEffectMixed = -1,
        msoAnimAfterEffectNone = 0,
        msoAnimAfterEffectDim = 1,
        msoAnimAfterEffectHide = 2,
        msoAnimAfterEffectHideOnNextClick = 3
    }

    /// <summary>Kind of a command behavior.</summary>
    public enum MsoAnimCommandType
    {
        msoAnimCommandTypeEvent = 0,
        msoAnimCommandTypeCall = 1,
        msoAnimCommandTypeVerb = 2
    }

    /// <summary>What an effect leaves when it ends.</summary>
    public enum MsoAnimEffectAfter
    {
        msoAnimEffectAfterFreeze = 1,
        msoAnimEffectAfterRemove = 2,
        msoAnimEffectAfterHold = 3,
        msoAnimEffectAfterTransition = 4
    }

    /// <summary>Subtype of a filter effect.</summary>
    public enum MsoAnimFilterEffectSubtype
    {
        msoAnimFilterEffectSubtypeNone = 0,
        msoAnimFilterEffectSubtypeInVertical = 1,
        msoAnimFilterEffectSubtypeOutVertical = 2,
        msoAnimFilterEffectSubtypeInHorizontal = 3,
        msoAnimFilterEffectSubtypeOutHorizontal = 4,
        msoAnimFilterEffectSubtypeHorizontal = 5,
        msoAnimFilterEffectSubtypeVertical = 6,
        msoAnimFilterEffectSubtypeIn = 7,
        msoAnimFilterEffectSubtypeOut = 8,
        msoAnimFilterEffectSubtypeAcross = 9,
        msoAnimFilterEffectSubtypeFromLeft = 10,
        msoAnimFilterEffectSubtypeFromRight = 11,
        msoAnimFilterEffectSubtypeFromTop = 12,
        msoAnimFilterEffectSubtypeFromBottom = 13,
        msoAnimFilterEffectSubtypeDownLeft = 14,
        msoAnimFilterEffectSubtypeUpLeft = 15,
        msoAnimFilterEffectSubtypeDownRight = 16,
        msoAnimFilterEffectSubtypeUpRight = 17,
        msoAnimFilterEffectSubtypeSpokes1 = 18,
        msoAnimFilterEffectSubtypeSpokes2 = 19,
        msoAnimFilterEffectSubtypeSpokes3 = 20,
        msoAnimFilterEffectSubtypeSpokes4 = 21,
        msoAnimFilterEffectSubtypeSpokes8 = 22,
        msoAnimFilterEffectSubtypeLeft = 23,
        msoAnimFilterEffectSubtypeRight = 24,
        msoAnimFilterEffectSubtypeDown = 25,
        msoAnimFilterEffectSubtypeUp = 26
    }

    /// <summary>Type of a filter effect.</summary>
    public enum MsoAnimFilterEffectType
    {
        msoAnimFilterEffectTypeNone = 0,
        msoAnimFilterEffectTypeBarn = 1,
        msoAnimFilterEffectTypeBlinds = 2,
        msoAnimFilterEffectTypeBox = 3,
        msoAnimFilterEffectTypeCheckerboard = 4,
        msoAnimFilterEffectTypeCircle = 5,
        msoAnimFilterEffectTypeDiamond = 6,
        msoAnimFilterEffectTypeDissolve = 7,
        msoAnimFilterEffectTypeFade = 8,
        msoAnimFilterEffectTypeImage = 9,
        msoAnimFilterEffectTypePixelate = 10,
        msoAnimFilterEffectTypePlus = 11,
        msoAnimFilterEffectTypeRandomBar = 12,
        msoAnimFilterEffectTypeSlide = 13,
        msoAnimFilterEffectTypeStretch = 14,
        msoAnimFilterEffectTypeStrips = 15,
        msoAnimFilterEffectTypeWedge = 16,
        msoAnimFilterEffectTypeWheel = 17,
        msoAnimFilterEffectTypeWipe = 18
    }

    /// <summary>Unit text is animated by.</summary>
    public enum MsoAnimTextUnitEffect
    {
        msoAnimTextUnitEffectMixed = -1,
        msoAnimTextUnitEffectByParagraph = 0,
        msoAnimTextUnitEffectByCharacter = 1,
        msoAnimTextUnitEffectByWord = 2
    }
}
