// Stand-in for PowerPoint: the text of a shape (TextFrame/TextFrame2, TextRange/TextRange2, Font/Font2,
// ParagraphFormat2) as stored values: one text, one font and one paragraph format per shape.
using System;
using System.ComponentModel;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;

namespace PowerPointStandIn
{
    /// <summary>The text of a shape and its frame settings; TextFrame is a view of the same text.</summary>
    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpTextFrame2 : TextFrame2
    {
        [JsonProperty("Text")] internal string text = "";
        [JsonProperty("Font")] internal PpFont2 font = new PpFont2();
        [JsonProperty("ParagraphFormat")] internal PpParagraphFormat2 paragraph = new PpParagraphFormat2();
        [JsonProperty("MarginLeft"), DefaultValue(7.2f)] float marginLeft = 7.2f;
        [JsonProperty("MarginRight"), DefaultValue(7.2f)] float marginRight = 7.2f;
        [JsonProperty("MarginTop"), DefaultValue(3.6f)] float marginTop = 3.6f;
        [JsonProperty("MarginBottom"), DefaultValue(3.6f)] float marginBottom = 3.6f;
        [JsonProperty("Orientation")] internal MsoTextOrientation orientation = MsoTextOrientation.msoTextOrientationHorizontal;
        [JsonProperty("AutoSize")] internal MsoAutoSize autoSize = MsoAutoSize.msoAutoSizeNone;
        [JsonProperty("WordWrap"), DefaultValue(MsoTriState.msoTrue)] internal MsoTriState wordWrap = MsoTriState.msoTrue;
        [JsonProperty("VerticalAnchor")] internal MsoVerticalAnchor anchor = MsoVerticalAnchor.msoAnchorTop;
        [JsonProperty] public MsoHorizontalAnchor HorizontalAnchor { get; set; } = MsoHorizontalAnchor.msoAnchorNone;
        [JsonProperty, DefaultValue(MsoWarpFormat.msoWarpFormat37)] public MsoWarpFormat WarpFormat { get; set; } = MsoWarpFormat.msoWarpFormat37;

        internal PpShape shape;

        internal PpTextFrame2() { }

        internal void Bind(PpShape s)
        {
            shape = s;
            font.frame = this;
            font.fill.fore.owner = s;
            font.fill.back.owner = s;
            font.line.fore.owner = s;
        }

        /// <summary>Something that changes the text's size changed: an auto-sized shape follows.</summary>
        internal void Changed() => shape?.FitText();

        public MsoTriState HasText => text.Length > 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        public TextRange2 TextRange => new PpTextRange2(this, 0, -1);

        public float MarginLeft { get => marginLeft; set { marginLeft = value; Changed(); } }
        public float MarginRight { get => marginRight; set { marginRight = value; Changed(); } }
        public float MarginTop { get => marginTop; set { marginTop = value; Changed(); } }
        public float MarginBottom { get => marginBottom; set { marginBottom = value; Changed(); } }
        public MsoTextOrientation Orientation { get => orientation; set => orientation = value; }
        public MsoAutoSize AutoSize { get => autoSize; set { autoSize = value; Changed(); } }
        public MsoVerticalAnchor VerticalAnchor { get => anchor; set => anchor = value; }
        public MsoTriState WordWrap { get => wordWrap; set { wordWrap = value; Changed(); } }
    }

    /// <summary>Characters of a shape's text: from start (0-based) for length characters (-1 = to the end).</summary>
    public partial class PpTextRange2 : TextRange2
    {
        readonly PpTextFrame2 frame;
        readonly int start, length;

        internal PpTextRange2(PpTextFrame2 frame, int start, int length)
        {
            this.frame = frame;
            this.start = Math.Max(0, Math.Min(start, frame.text.Length));
            this.length = length;
        }

        int Len => length < 0 ? frame.text.Length - start : Math.Min(length, frame.text.Length - start);

        public string Text
        {
            get => frame.text.Substring(start, Len);
            set
            {
                frame.text = frame.text.Substring(0, start) + (value ?? "") + frame.text.Substring(start + Len);
                frame.Changed();
            }
        }

        /// <summary>The number of characters of the range.</summary>
        public int Count => Len;
        /// <summary>
        /// Every range gives the one font of the whole text, even a range of a few characters, so a
        /// change made through it restyles all of the shape's text; in PowerPoint a range's Font
        /// covers only that range's characters.
        /// </summary>
        public Font2 Font => frame.font;
        /// <summary>
        /// As with Font, every range shares the single paragraph format of the whole text here,
        /// whereas PowerPoint formats only the paragraphs the range touches.
        /// </summary>
        public ParagraphFormat2 ParagraphFormat => frame.paragraph;

        /// <summary>Characters(Start, Length): 1-based within this range; no Start = the whole range; a Start without Length = one character.</summary>
        public TextRange2 get_Characters(int Start = -1, int Length = -1)
        {
            if (Start == -1) return new PpTextRange2(frame, start, length);
            if (Length == -1) Length = 1;
            int from = start + Math.Max(0, Start - 1);
            int max = start + Len - from;
            return new PpTextRange2(frame, from, Math.Max(0, Math.Min(Length, max)));
        }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpFont2 : Font2
    {
        [JsonProperty("Name")] string name = "Calibri";
        [JsonProperty] public string NameFarEast { get; set; } = "Calibri";
        [JsonProperty] public string NameOther { get; set; } = "Calibri";
        [JsonProperty] public string NameAscii { get; set; } = "Calibri";
        [JsonProperty] public string NameComplexScript { get; set; } = "Calibri";
        [JsonProperty("Size"), DefaultValue(18f)] internal float size = 18f;
        [JsonProperty] public float Spacing { get; set; }
        [JsonProperty("Fill")] internal PpFillFormat2 fill = new PpFillFormat2();
        [JsonProperty("Line")] internal PpLineFormat2 line = new PpLineFormat2();

        internal PpTextFrame2 frame;

        internal PpFont2() { }

        public string Name { get => name; set { name = value; frame?.Changed(); } }
        public float Size { get => size; set { size = value; frame?.Changed(); } }
        public FillFormat2 Fill => fill;
        public LineFormat2 Line => line;
    }

    /// <summary>The fill of text (Office's Core FillFormat).</summary>
    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpFillFormat2 : FillFormat2
    {
        [JsonProperty] public MsoFillType Type { get; internal set; } = MsoFillType.msoFillSolid;
        [JsonProperty("ForeColor")] internal PpColorFormat fore = new PpColorFormat();
        [JsonProperty("BackColor")] internal PpColorFormat back = new PpColorFormat(0xFFFFFF);
        /// <summary>
        /// Transparency cannot be set from outside this stub, unlike Office's FillFormat, where it
        /// can be both read and written.
        /// </summary>
        [JsonProperty] public float Transparency { get; internal set; }

        internal PpFillFormat2() { }

        public ColorFormat2 ForeColor => fore;
        public ColorFormat2 BackColor => back;
    }

    /// <summary>The outline of text (Office's Core LineFormat).</summary>
    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpLineFormat2 : LineFormat2
    {
        [JsonProperty("ForeColor")] internal PpColorFormat fore = new PpColorFormat();
        [JsonProperty] public float Weight { get; set; }

        internal PpLineFormat2() { }

        public ColorFormat2 ForeColor => fore;
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpParagraphFormat2 : ParagraphFormat2
    {
        [JsonProperty] public MsoParagraphAlignment Alignment { get; set; } = MsoParagraphAlignment.msoAlignLeft;
        [JsonProperty] public MsoBaselineAlignment BaselineAlignment { get; set; } = MsoBaselineAlignment.msoBaselineAlignAuto;
        [JsonProperty, DefaultValue(1)] public int IndentLevel { get; set; } = 1;
        [JsonProperty] public float FirstLineIndent { get; set; }
        [JsonProperty] public float LeftIndent { get; set; }
        [JsonProperty] public float SpaceAfter { get; set; }
        [JsonProperty] public float SpaceBefore { get; set; }
        [JsonProperty, DefaultValue(1f)] public float SpaceWithin { get; set; } = 1f;
        [JsonProperty("Bullet")] internal PpBulletFormat2 bullet = new PpBulletFormat2();

        internal PpParagraphFormat2() { }

        public BulletFormat2 Bullet => bullet;
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpBulletFormat2 : BulletFormat2
    {
        [JsonProperty] public MsoBulletType Type { get; set; } = MsoBulletType.msoBulletNone;
        internal PpBulletFormat2() { }
    }

    /// <summary>PowerPoint's TextFrame of a shape: a view of its TextFrame2.</summary>
    public partial class PpTextFrame : TextFrame
    {
        readonly PpTextFrame2 frame;
        internal PpTextFrame(PpTextFrame2 frame) { this.frame = frame; }

        /// <summary>
        /// This stub makes Orientation read-only, while PowerPoint's TextFrame.Orientation can also
        /// be set; a change is possible only through the TextFrame2 view.
        /// </summary>
        public MsoTextOrientation Orientation => frame.orientation;
        public MsoTriState HasText => frame.HasText;
        public TextRange TextRange => new PpTextRange(frame);
    }

    public partial class PpTextRange : TextRange
    {
        readonly PpTextFrame2 frame;
        internal PpTextRange(PpTextFrame2 frame) { this.frame = frame; }

        public string Text
        {
            get => frame.text;
            set { frame.text = value ?? ""; frame.Changed(); }
        }

        public Font Font => new PpFont(frame.font);
    }

    /// <summary>PowerPoint's Font: a view of the text's Font2 (Color is the text fill's fore colour).</summary>
    public partial class PpFont : Font
    {
        readonly PpFont2 font;
        internal PpFont(PpFont2 font) { this.font = font; }

        public ColorFormat Color => font.fill.fore;
        public float Size { get => font.Size; set => font.Size = value; }
        public string Name { get => font.Name; set => font.Name = value; }
        public string NameFarEast { get => font.NameFarEast; set => font.NameFarEast = value; }
        public string NameAscii { get => font.NameAscii; set => font.NameAscii = value; }
    }
}
