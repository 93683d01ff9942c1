// Stand-in for PowerPoint: fill, line, colour, gradient stops, picture and placeholder formats, as
// stored values.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;

namespace PowerPointStandIn
{
    /// <summary>A colour: PowerPoint's ColorFormat and Office's (Core) ColorFormat at once.
    /// RGB is Office's int R + G*256 + B*65536.</summary>
    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpColorFormat : ColorFormat, ColorFormat2
    {
        [JsonProperty("RGB", DefaultValueHandling = DefaultValueHandling.Include)] internal int rgb;
        [JsonProperty("ObjectThemeColor")] internal MsoThemeColorIndex themeColor = MsoThemeColorIndex.msoNotThemeColor;
        [JsonProperty] public PpColorSchemeIndex SchemeColor { get; set; } = PpColorSchemeIndex.ppNotSchemeColor;
        [JsonProperty] public float Brightness { get; set; }
        [JsonProperty] public float TintAndShade { get; set; }
        /// <summary>The shape or slide the colour belongs to (for the theme of its presentation).</summary>
        internal object owner;
        /// <summary>Called when the colour is set (a line's colour turns the line on, as Office does).</summary>
        internal Action onSet;

        internal PpColorFormat() { }
        internal PpColorFormat(int rgb) { this.rgb = rgb; }

        /// <summary>Setting RGB makes the colour a plain one (no theme colour), as Office does.</summary>
        public int RGB
        {
            get => rgb;
            set { rgb = value; themeColor = MsoThemeColorIndex.msoNotThemeColor; onSet?.Invoke(); }
        }

        /// <summary>Setting a theme colour takes its RGB from the presentation's theme.</summary>
        public MsoThemeColorIndex ObjectThemeColor
        {
            get => themeColor;
            set
            {
                themeColor = value;
                var scheme = Presentation()?.master.theme.scheme ?? new PpThemeColorScheme();
                if ((int)value > 0) rgb = scheme.RgbOf(value);
                onSet?.Invoke();
            }
        }

        /// <summary>Sets the theme colour index without looking up its RGB.</summary>
        internal MsoThemeColorIndex ObjectThemeColorRaw { set => themeColor = value; }

        PpPresentation Presentation()
        {
            if (owner is PpShape s) return s.host?.Presentation;
            if (owner is PpSlide sl) return sl.Presentation;
            return null;
        }

        internal void CopyFrom(ColorFormat c)
        {
            if (c is PpColorFormat p)
            {
                rgb = p.rgb; themeColor = p.themeColor; SchemeColor = p.SchemeColor; Brightness = p.Brightness; TintAndShade = p.TintAndShade;
            }
            else if (c != null) rgb = c.RGB;
        }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpFillFormat : FillFormat
    {
        [JsonProperty, DefaultValue(MsoTriState.msoTrue)] public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        [JsonProperty("Type"), DefaultValue(MsoFillType.msoFillSolid)] internal MsoFillType type = MsoFillType.msoFillSolid;
        [JsonProperty("ForeColor")] internal PpColorFormat fore = new PpColorFormat();
        [JsonProperty("BackColor")] internal PpColorFormat back = new PpColorFormat(0xFFFFFF);
        [JsonProperty] public float Transparency { get; set; }
        [JsonProperty("GradientStops")] PpGradientStops JsonStops { get => stops.list.Count > 0 ? stops : null; set => stops = value ?? new PpGradientStops(); }
        [JsonProperty("GradientStyle"), DefaultValue(MsoGradientStyle.msoGradientMixed)] internal MsoGradientStyle gradientStyle = MsoGradientStyle.msoGradientMixed;
        [JsonProperty("GradientVariant")] internal int gradientVariant;
        [JsonProperty("PresetGradientType"), DefaultValue(MsoPresetGradientType.msoPresetGradientMixed)] internal MsoPresetGradientType presetGradient = MsoPresetGradientType.msoPresetGradientMixed;
        [JsonProperty] public float GradientAngle { get; set; }
        [JsonProperty("Pattern"), DefaultValue(MsoPatternType.msoPatternMixed)] internal MsoPatternType pattern = MsoPatternType.msoPatternMixed;
        [JsonProperty("TextureType"), DefaultValue(MsoTextureType.msoTextureTypeMixed)] internal MsoTextureType textureType = MsoTextureType.msoTextureTypeMixed;
        [JsonProperty("PresetTexture"), DefaultValue(MsoPresetTexture.msoPresetTextureMixed)] internal MsoPresetTexture presetTexture = MsoPresetTexture.msoPresetTextureMixed;
        [JsonProperty] public float TextureOffsetX { get; set; }
        [JsonProperty] public float TextureOffsetY { get; set; }
        [JsonProperty] public MsoTextureAlignment TextureAlignment { get; set; } = MsoTextureAlignment.msoTextureTopLeft;
        [JsonProperty, DefaultValue(1f)] public float TextureHorizontalScale { get; set; } = 1f;
        [JsonProperty, DefaultValue(1f)] public float TextureVerticalScale { get; set; } = 1f;
        [JsonProperty, DefaultValue(MsoTriState.msoTrue)] public MsoTriState TextureTile { get; set; } = MsoTriState.msoTrue;
        /// <summary>The file of a picture or user texture fill (UserPicture).</summary>
        [JsonProperty("PictureFile")] internal string pictureFile;

        internal PpGradientStops stops = new PpGradientStops();
        internal byte[] pictureData;
        object parent;

        internal PpFillFormat() { }

        /// <summary>A slide's own background: solid white.</summary>
        internal static PpFillFormat SlideBackground() => new PpFillFormat { fore = new PpColorFormat(0xFFFFFF) };

        /// <summary>Links the fill to what Parent returns and to the shape or slide whose theme its colours use.</summary>
        internal void Bind(object parent, PpShape shape, PpSlide slide)
        {
            this.parent = parent;
            object owner = (object)shape ?? slide;
            fore.owner = owner;
            back.owner = owner;
            foreach (var s in stops.list) s.color.owner = owner;
        }

        /// <summary>The shape (or, for a slide background, the background range) the fill belongs to.</summary>
        public object Parent => parent;
        public MsoFillType Type => type;
        public ColorFormat ForeColor { get => fore; set => fore.CopyFrom(value); }
        public ColorFormat BackColor { get => back; set => back.CopyFrom(value); }
        public MsoGradientStyle GradientStyle => gradientStyle;
        public int GradientVariant => gradientVariant;
        public MsoPresetGradientType PresetGradientType => presetGradient;
        public MsoPatternType Pattern => pattern;
        public MsoPresetTexture PresetTexture => presetTexture;
        public MsoTextureType TextureType => textureType;
        public GradientStops GradientStops => stops;

        public void Solid()
        {
            type = MsoFillType.msoFillSolid;
            Visible = MsoTriState.msoTrue;
        }

        public void Patterned(MsoPatternType Pattern)
        {
            type = MsoFillType.msoFillPatterned;
            pattern = Pattern;
            Visible = MsoTriState.msoTrue;
        }

        /// <summary>A preset gradient: two stops (the fore and back colours) at 0 and 1; the style gives the angle.</summary>
        public void PresetGradient(MsoGradientStyle Style, int Variant, MsoPresetGradientType PresetGradientType)
        {
            type = MsoFillType.msoFillGradient;
            gradientStyle = Style;
            gradientVariant = Variant;
            presetGradient = PresetGradientType;
            stops.list.Clear();
            stops.Insert(fore.rgb, 0f);
            stops.Insert(back.rgb, 1f);
            foreach (var s in stops.list) s.color.owner = fore.owner;
            switch (Style)
            {
                case MsoGradientStyle.msoGradientHorizontal: GradientAngle = 90f; break;
                case MsoGradientStyle.msoGradientDiagonalUp: GradientAngle = 45f; break;
                case MsoGradientStyle.msoGradientDiagonalDown: GradientAngle = 135f; break;
                default: GradientAngle = 0f; break;
            }
            Visible = MsoTriState.msoTrue;
        }

        public void PresetTextured(MsoPresetTexture PresetTexture)
        {
            type = MsoFillType.msoFillTextured;
            textureType = MsoTextureType.msoTexturePreset;
            presetTexture = PresetTexture;
            Visible = MsoTriState.msoTrue;
        }

        /// <summary>A picture fill from a file (its bytes are kept: the file may be deleted afterwards).</summary>
        public void UserPicture(string PictureFile)
        {
            if (!System.IO.File.Exists(PictureFile)) throw Deck.Error("FillFormat.UserPicture : The specified file wasn't found.");
            type = MsoFillType.msoFillPicture;
            pictureFile = PictureFile;
            pictureData = System.IO.File.ReadAllBytes(PictureFile);
            Visible = MsoTriState.msoTrue;
        }

        /// <summary>The picture fill's bytes (kept from UserPicture, else read from its file).</summary>
        internal byte[] PictureBytes() => pictureData ?? (pictureFile != null && System.IO.File.Exists(pictureFile) ? System.IO.File.ReadAllBytes(pictureFile) : null);
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpGradientStops : GradientStops
    {
        [JsonProperty("Stops")] internal List<PpGradientStop> list = new List<PpGradientStop>();

        internal PpGradientStops() { }

        public int Count => list.Count;

        public GradientStop this[int Index]
        {
            get
            {
                if (Index < 1 || Index > list.Count) throw Deck.Error("GradientStops (unknown member) : Index out of range.");
                return list[Index - 1];
            }
        }

        /// <summary>Inserts a stop at Index (1-based; -1 = at the end).</summary>
        public void Insert(int RGB, float Position, float Transparency = 0f, int Index = -1)
        {
            var s = new PpGradientStop { Position = Position, Transparency = Transparency };
            s.color.rgb = RGB;
            s.color.owner = list.FirstOrDefault()?.color.owner;
            if (Index < 1 || Index > list.Count) list.Add(s);
            else list.Insert(Index - 1, s);
        }

        /// <summary>Deletes the stop at Index (1-based; -1 = the last one).</summary>
        public void Delete(int Index = -1)
        {
            if (list.Count == 0) return;
            if (Index == -1) Index = list.Count;
            if (Index < 1 || Index > list.Count) throw Deck.Error("GradientStops.Delete : Index out of range.");
            list.RemoveAt(Index - 1);
        }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpGradientStop : GradientStop
    {
        [JsonProperty("Color")] internal PpColorFormat color = new PpColorFormat();
        [JsonProperty] public float Position { get; set; }
        [JsonProperty] public float Transparency { get; set; }

        internal PpGradientStop() { }

        public ColorFormat2 Color => color;
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpLineFormat : LineFormat
    {
        [JsonProperty, DefaultValue(MsoTriState.msoTrue)] public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        [JsonProperty("Weight"), DefaultValue(1f)] float weight = 1f;
        /// <summary>DrawingML's line cap ("flat", "rnd", "sq") and join ("miter", "bevel", "round"), kept in the
        /// shape's XML as Office keeps them; null when not set.</summary>
        [JsonProperty("Cap")] internal string cap;
        [JsonProperty("Join")] internal string join;
        [JsonProperty("ForeColor")] internal PpColorFormat fore = new PpColorFormat();
        [JsonProperty, DefaultValue(MsoLineDashStyle.msoLineSolid)] public MsoLineDashStyle DashStyle { get; set; } = MsoLineDashStyle.msoLineSolid;

        PpShape shape;

        internal PpLineFormat() { }

        internal void Bind(PpShape shape)
        {
            this.shape = shape;
            fore.owner = shape;
            fore.onSet = () => Visible = MsoTriState.msoTrue;
        }

        /// <summary>Setting the weight or the colour turns the line on, as Office does.</summary>
        public float Weight { get => weight; set { weight = value; Visible = MsoTriState.msoTrue; } }

        /// <summary>The shape the line belongs to.</summary>
        public dynamic Parent => shape;
        public ColorFormat ForeColor => fore;
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpPictureFormat : PictureFormat
    {
        float cropLeft, cropRight, cropTop, cropBottom;
        /// <summary>Set when reached through Shape.PictureFormat: a crop set then moves that edge of the box, as Office does.</summary>
        internal PpShape shape;

        [JsonProperty] public float CropLeft { get => cropLeft; set { Edge(value - cropLeft, true, false); cropLeft = value; } }
        [JsonProperty] public float CropRight { get => cropRight; set { Edge(value - cropRight, false, false); cropRight = value; } }
        [JsonProperty] public float CropTop { get => cropTop; set { Edge(value - cropTop, true, true); cropTop = value; } }
        [JsonProperty] public float CropBottom { get => cropBottom; set { Edge(value - cropBottom, false, true); cropBottom = value; } }

        internal PpPictureFormat() { }

        void Edge(float more, bool near, bool vertical)
        {
            if (shape == null) return;
            if (vertical) { shape.height -= more; if (near) shape.top += more; }
            else { shape.width -= more; if (near) shape.left += more; }
        }
    }

    public partial class PpPlaceholderFormat : PlaceholderFormat
    {
        readonly PpShape shape;
        internal PpPlaceholderFormat(PpShape shape) { this.shape = shape; }

        public PpPlaceholderType Type => shape.placeholderType;
        /// <summary>msoPicture for a placeholder holding a picture, else msoAutoShape.</summary>
        public MsoShapeType ContainedType => shape.PictureBytes() != null ? MsoShapeType.msoPicture : MsoShapeType.msoAutoShape;
    }
}
