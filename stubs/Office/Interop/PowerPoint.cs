// Stand-in for the Office interop assemblies (Microsoft.Office.Interop.PowerPoint): declarations of the
// PowerPoint objects and members the add-in calls, as plain interfaces. The types the add-in
// embedded (src/Microsoft/Office/Interop/PowerPoint/Reference.cs: DocumentWindow, Effect, FillFormat,
// CustomLayout(s), ...) are declared there and not repeated here. Collections are 1-based as in
// Office; optional parameters carry Office's defaults. Members Office types as VARIANT/object and the
// add-in uses late-bound are declared dynamic.
using System.Collections;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    /// <summary>The PowerPoint application.</summary>
    public interface _Application
    {
        Presentations Presentations { get; }
        DocumentWindow ActiveWindow { get; }
        Presentation ActivePresentation { get; }
        string Version { get; }
        int HWND { get; }
        void Activate();
    }

    /// <summary>The PowerPoint application with its events.</summary>
    public interface Application : _Application
    {
        event EApplication_WindowSelectionChangeEventHandler WindowSelectionChange;
    }

    /// <summary>The open presentations.</summary>
    public interface Presentations
    {
        Presentation Add(MsoTriState WithWindow = MsoTriState.msoTrue);
    }

    /// <summary>A presentation.</summary>
    public interface Presentation
    {
        string Name { get; }
        Slides Slides { get; }
        PageSetup PageSetup { get; }
        Master SlideMaster { get; }
        void Close();
    }

    /// <summary>Slide size of a presentation.</summary>
    public interface PageSetup
    {
        float SlideWidth { get; set; }
        float SlideHeight { get; set; }
    }

    /// <summary>The slide master.</summary>
    public interface Master
    {
        CustomLayouts CustomLayouts { get; }
        OfficeTheme Theme { get; }
    }

    /// <summary>Base of PowerPoint's collections.</summary>
    public interface Collection : IEnumerable
    {
    }

    /// <summary>The view of a document window.</summary>
    public interface View
    {
        /// <summary>The slide shown (Office: object; the add-in uses it late-bound as a Slide).</summary>
        dynamic Slide { get; }
        void GotoSlide(int Index);
    }

    /// <summary>A pane of a document window.</summary>
    public interface Pane
    {
        PpViewType ViewType { get; }
    }

    /// <summary>The selection of a document window.</summary>
    public interface Selection
    {
        PpSelectionType Type { get; }
        ShapeRange ShapeRange { get; }
        bool HasChildShapeRange { get; }
        ShapeRange ChildShapeRange { get; }
        SlideRange SlideRange { get; }
        TextRange2 TextRange2 { get; }
        void Copy();
        void Unselect();
    }

    /// <summary>A set of shapes; 1-based.</summary>
    public interface ShapeRange : IEnumerable
    {
        int Count { get; }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        Shape this[object Index] { get; }
        Shape Item(object Index);
        FillFormat Fill { get; }
        void Copy();
        void Export(string PathName, PpShapeFormat Filter, int ScaleWidth = 0, int ScaleHeight = 0, PpExportMode ExportMode = PpExportMode.ppRelativeToSlide);
        Shape Group();
        void MergeShapes(MsoMergeCmd MergeCmd, Shape PrimaryShape = null);
        void Align(MsoAlignCmd AlignCmd, MsoTriState RelativeTo);
        ShapeRange Duplicate();
        void Delete();
    }

    /// <summary>The shapes of a slide or layout; 1-based.</summary>
    public interface Shapes : IEnumerable
    {
        int Count { get; }
        Shape this[object Index] { get; }
        ShapeRange Range(object Index = null);
        FreeformBuilder BuildFreeform(MsoEditingType EditingType, float X1, float Y1);
        Shape AddShape(MsoAutoShapeType Type, float Left, float Top, float Width, float Height);
        Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height);
        Shape AddLine(float BeginX, float BeginY, float EndX, float EndY);
        Shape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width = -1f, float Height = -1f);
        Shape AddPlaceholder(PpPlaceholderType Type, float Left = -1f, float Top = -1f, float Width = -1f, float Height = -1f);
        ShapeRange Paste();
        ShapeRange PasteSpecial(PpPasteDataType DataType = PpPasteDataType.ppPasteDefault, MsoTriState DisplayAsIcon = MsoTriState.msoFalse, string IconFileName = "", int IconIndex = 0, string IconLabel = "", MsoTriState Link = MsoTriState.msoFalse);
    }

    /// <summary>A shape.</summary>
    public interface Shape
    {
        /// <summary>The slide, layout or group holding the shape (Office: object; used late-bound).</summary>
        dynamic Parent { get; }
        int Id { get; }
        string Name { get; set; }
        MsoShapeType Type { get; }
        MsoAutoShapeType AutoShapeType { get; }
        float Left { get; set; }
        float Top { get; set; }
        float Width { get; set; }
        float Height { get; set; }
        float Rotation { get; set; }
        MsoTriState HorizontalFlip { get; }
        MsoTriState VerticalFlip { get; }
        MsoTriState LockAspectRatio { get; set; }
        MsoTriState Visible { get; set; }
        MsoTriState HasTextFrame { get; }
        int ZOrderPosition { get; }
        ShapeNodes Nodes { get; }
        LineFormat Line { get; }
        FillFormat Fill { get; }
        TextFrame TextFrame { get; }
        TextFrame2 TextFrame2 { get; }
        GroupShapes GroupItems { get; }
        Adjustments Adjustments { get; }
        PictureFormat PictureFormat { get; }
        PlaceholderFormat PlaceholderFormat { get; }
        void PickUp();
        void Apply();
        void Delete();
        void Copy();
        void Export(string PathName, PpShapeFormat Filter, int ScaleWidth = 0, int ScaleHeight = 0, PpExportMode ExportMode = PpExportMode.ppRelativeToSlide);
        ShapeRange Duplicate();
        void ZOrder(MsoZOrderCmd ZOrderCmd);
        void PickupAnimation();
        void ApplyAnimation();
        void Select(MsoTriState Replace = MsoTriState.msoTrue);
        void Flip(MsoFlipCmd FlipCmd);
        ShapeRange Ungroup();
    }

    /// <summary>The shapes of a group; 1-based.</summary>
    public interface GroupShapes : IEnumerable
    {
        int Count { get; }
        Shape this[object Index] { get; }
    }

    /// <summary>The adjustment values of an AutoShape; 1-based.</summary>
    public interface Adjustments
    {
        float this[int Index] { get; set; }
    }

    /// <summary>The nodes of a freeform's path; 1-based.</summary>
    public interface ShapeNodes : IEnumerable
    {
        /// <summary>The shape the nodes belong to (Office: object; used late-bound).</summary>
        dynamic Parent { get; }
        int Count { get; }
        ShapeNode this[object Index] { get; }
        void Insert(int Index, MsoSegmentType SegmentType, MsoEditingType EditingType, float X1, float Y1, float X2 = 0f, float Y2 = 0f, float X3 = 0f, float Y3 = 0f);
        void Delete(int Index);
        void SetPosition(int Index, float X1, float Y1);
        void SetSegmentType(int Index, MsoSegmentType SegmentType);
    }

    /// <summary>A node of a freeform's path.</summary>
    public interface ShapeNode
    {
        MsoSegmentType SegmentType { get; }
        MsoEditingType EditingType { get; }
        /// <summary>The node's position as a 1-based float[1..1, 1..2] (Office: object; used late-bound).</summary>
        dynamic Points { get; }
    }

    /// <summary>Builds a freeform from nodes.</summary>
    public interface FreeformBuilder
    {
        void AddNodes(MsoSegmentType SegmentType, MsoEditingType EditingType, float X1, float Y1, float X2 = 0f, float Y2 = 0f, float X3 = 0f, float Y3 = 0f);
        Shape ConvertToShape();
    }

    /// <summary>A slide.</summary>
    public interface Slide
    {
        Shapes Shapes { get; }
        CustomLayout CustomLayout { get; set; }
        Design Design { get; set; }
        PpSlideLayout Layout { get; set; }
        MsoTriState FollowMasterBackground { get; set; }
        ShapeRange Background { get; }
        int sectionIndex { get; }
        int SlideIndex { get; }
        TimeLine TimeLine { get; }
        void Copy();
        void Export(string FileName, string FilterName, int ScaleWidth = 0, int ScaleHeight = 0);
        SlideRange Duplicate();
        void Delete();
    }

    /// <summary>The slides of a presentation; 1-based.</summary>
    public interface Slides : IEnumerable
    {
        int Count { get; }
        Slide this[object Index] { get; }
        SlideRange Paste(int Index = -1);
        Slide AddSlide(int Index, CustomLayout pCustomLayout);
    }

    /// <summary>A set of slides; 1-based.</summary>
    public interface SlideRange : IEnumerable
    {
        int Count { get; }
        Slide this[object Index] { get; }
        void Copy();
    }

    /// <summary>A design (slide master set) of a presentation.</summary>
    public interface Design
    {
        int Index { get; }
    }

    /// <summary>Line format of a shape.</summary>
    public interface LineFormat
    {
        /// <summary>The shape or range the line belongs to (Office: object; used late-bound).</summary>
        dynamic Parent { get; }
        MsoTriState Visible { get; set; }
        float Weight { get; set; }
        ColorFormat ForeColor { get; }
        MsoLineDashStyle DashStyle { get; set; }
    }

    /// <summary>A color of a fill, line, font or animation.</summary>
    public interface ColorFormat
    {
        int RGB { get; set; }
        MsoThemeColorIndex ObjectThemeColor { get; set; }
        PpColorSchemeIndex SchemeColor { get; set; }
        float Brightness { get; set; }
        float TintAndShade { get; set; }
    }

    /// <summary>Picture format of a picture shape.</summary>
    public interface PictureFormat
    {
        float CropLeft { get; set; }
        float CropRight { get; set; }
        float CropTop { get; set; }
        float CropBottom { get; set; }
    }

    /// <summary>Placeholder format of a placeholder shape.</summary>
    public interface PlaceholderFormat
    {
        PpPlaceholderType Type { get; }
        MsoShapeType ContainedType { get; }
    }

    /// <summary>Text frame of a shape (Shape.TextFrame).</summary>
    public interface TextFrame
    {
        MsoTextOrientation Orientation { get; }
        MsoTriState HasText { get; }
        TextRange TextRange { get; }
    }

    /// <summary>Text of a TextFrame.</summary>
    public interface TextRange
    {
        string Text { get; set; }
        Font Font { get; }
    }

    /// <summary>The animation timeline of a slide.</summary>
    public interface TimeLine
    {
        Sequence MainSequence { get; }
    }

    /// <summary>A sequence of animation effects; 1-based.</summary>
    public interface Sequence : IEnumerable
    {
        Effect this[int Index] { get; }
        Effect AddEffect(Shape Shape, MsoAnimEffect effectId, MsoAnimateByLevel Level = MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType trigger = MsoAnimTriggerType.msoAnimTriggerOnPageClick, int Index = -1);
    }

    /// <summary>Timing of an effect or behavior.</summary>
    public interface Timing
    {
        MsoAnimTriggerType TriggerType { get; set; }
        Shape TriggerShape { get; set; }
        string TriggerBookmark { get; set; }
        float TriggerDelayTime { get; set; }
        float Duration { get; set; }
        float Speed { get; set; }
        MsoTriState SmoothStart { get; set; }
        MsoTriState SmoothEnd { get; set; }
        float Accelerate { get; set; }
        float Decelerate { get; set; }
        MsoTriState BounceEnd { get; set; }
        float BounceEndIntensity { get; set; }
        MsoTriState AutoReverse { get; set; }
        int RepeatCount { get; set; }
        float RepeatDuration { get; set; }
        MsoAnimEffectRestart Restart { get; set; }
        MsoTriState RewindAtEnd { get; set; }
    }

    /// <summary>The behaviors of an effect; 1-based.</summary>
    public interface AnimationBehaviors : IEnumerable
    {
        int Count { get; }
        AnimationBehavior this[int Index] { get; }
        AnimationBehavior Add(MsoAnimType Type, int Index = -1);
    }

    /// <summary>One behavior of an effect.</summary>
    public interface AnimationBehavior
    {
        MsoAnimType Type { get; set; }
        MsoAnimAccumulate Accumulate { get; set; }
        MsoAnimAdditive Additive { get; set; }
        Timing Timing { get; }
        MotionEffect MotionEffect { get; }
        ColorEffect ColorEffect { get; }
        ScaleEffect ScaleEffect { get; }
        RotationEffect RotationEffect { get; }
        PropertyEffect PropertyEffect { get; }
        FilterEffect FilterEffect { get; }
        SetEffect SetEffect { get; }
        CommandEffect CommandEffect { get; }
        void Delete();
    }

    /// <summary>Motion path behavior.</summary>
    public interface MotionEffect
    {
        string Path { get; set; }
        float FromX { get; set; }
        float FromY { get; set; }
        float ToX { get; set; }
        float ToY { get; set; }
        float ByX { get; set; }
        float ByY { get; set; }
    }

    /// <summary>Scale behavior.</summary>
    public interface ScaleEffect
    {
        float FromX { get; set; }
        float FromY { get; set; }
        float ToX { get; set; }
        float ToY { get; set; }
        float ByX { get; set; }
        float ByY { get; set; }
    }

    /// <summary>Rotation behavior.</summary>
    public interface RotationEffect
    {
        float By { get; set; }
        float From { get; set; }
        float To { get; set; }
    }

    /// <summary>Color behavior.</summary>
    public interface ColorEffect
    {
        ColorFormat From { get; }
        ColorFormat To { get; }
        ColorFormat By { get; }
    }

    /// <summary>Property behavior.</summary>
    public interface PropertyEffect
    {
        MsoAnimProperty Property { get; set; }
        AnimationPoints Points { get; }
        object From { get; set; }
        object To { get; set; }
    }

    /// <summary>Set behavior.</summary>
    public interface SetEffect
    {
        MsoAnimProperty Property { get; set; }
        object To { get; set; }
    }

    /// <summary>The points of a property behavior; 1-based.</summary>
    public interface AnimationPoints
    {
        int Count { get; }
        AnimationPoint this[int Index] { get; }
        AnimationPoint Add(float Time = -1f);
    }

    /// <summary>One point of a property behavior.</summary>
    public interface AnimationPoint
    {
        float Time { get; set; }
        /// <summary>The value at this point: a number or a formula string (Office: VARIANT).</summary>
        dynamic Value { get; set; }
        string Formula { get; set; }
    }

    /// <summary>Read-only information about an effect.</summary>
    public interface EffectInformation
    {
    }
}
