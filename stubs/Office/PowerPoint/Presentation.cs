// Stand-in for PowerPoint: an in-memory presentation (slides, page setup, slide master with its
// custom layouts and theme colours). Its stored state is what the deck file holds (Newtonsoft.Json).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace PowerPointStandIn
{
    /// <summary>The deck file format: the stand-in's own objects serialised with Newtonsoft.Json.</summary>
    internal static class Deck
    {
        internal static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            Formatting = Formatting.Indented,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
            NullValueHandling = NullValueHandling.Ignore,
            // values equal to their type's default (or to a member's [DefaultValue]) are left out: they load back as the initial values
            DefaultValueHandling = DefaultValueHandling.Ignore,
            Converters = { new StringEnumConverter() }
        };

        /// <summary>A deep copy through the deck format (links to parents are not copied: bind the copy).</summary>
        internal static T Clone<T>(T o) => JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(o, Settings), Settings);

        /// <summary>Office's error for a bad index or an impossible request.</summary>
        internal static Exception Error(string message) => new System.Runtime.InteropServices.COMException(message);

        /// <summary>Finds an item of a 1-based collection by index (number) or name (string).</summary>
        internal static T Find<T>(IList<T> list, object index, Func<T, string> name, string collection)
        {
            if (index is string s)
            {
                foreach (var item in list) if (name(item) == s) return item;
                throw Error("Item " + s + " not found in the " + collection + " collection.");
            }
            int i = Convert.ToInt32(index);
            if (i < 1 || i > list.Count) throw Error(collection + " (unknown member) : Integer out of range. " + i + " is not in the valid range of 1 to " + list.Count + ".");
            return list[i - 1];
        }
    }

    /// <summary>What holds shapes: a slide or a custom layout.</summary>
    internal interface IShapeHost
    {
        List<PpShape> ShapeList { get; }
        PpPresentation Presentation { get; }
        /// <summary>What Shape.Parent returns for the host's shapes.</summary>
        object ParentObject { get; }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpPresentation : Presentation
    {
        [JsonProperty(Order = -2)] public string Name { get; internal set; }
        [JsonProperty("PageSetup")] internal PpPageSetup pageSetup = new PpPageSetup();
        [JsonProperty("SlideMaster")] internal PpMaster master = new PpMaster();
        [JsonProperty("Slides")] internal List<PpSlide> slideList = new List<PpSlide>();

        internal PpApplication App;
        /// <summary>The presentation's window (null for one opened without a window).</summary>
        internal PpDocumentWindow Window;
        internal readonly PpDesign design = new PpDesign();

        internal PpPresentation() { }

        public Slides Slides => new PpSlides(this);
        public PageSetup PageSetup => pageSetup;
        public Master SlideMaster => master;

        public void Close()
        {
            App?.ClosePresentation(this);
        }

        /// <summary>Links every object to its parents (after loading or copying).</summary>
        internal void Bind(PpApplication app)
        {
            App = app;
            master.Bind(this);
            foreach (var s in slideList) s.Bind(this);
        }

        internal static PpPresentation Load(string deckFile)
        {
            var p = JsonConvert.DeserializeObject<PpPresentation>(File.ReadAllText(deckFile), Deck.Settings);
            return p;
        }

        internal void SaveTo(string deckFile)
        {
            File.WriteAllText(deckFile, JsonConvert.SerializeObject(this, Deck.Settings));
        }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpPageSetup : PageSetup
    {
        [JsonProperty] public float SlideWidth { get; set; } = 960f;
        [JsonProperty] public float SlideHeight { get; set; } = 540f;
        internal PpPageSetup() { }
    }

    /// <summary>The design of a presentation (the deck has one, so its index is 1; it is passed from slide to slide).</summary>
    public partial class PpDesign : Design
    {
        internal PpDesign() { }
        /// <summary>
        /// Index is fixed at 1 in this stub, while PowerPoint reports the design's position among
        /// the presentation's designs.
        /// </summary>
        public int Index => 1;
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpMaster : Master
    {
        internal List<PpCustomLayout> layouts = new List<PpCustomLayout>();
        internal PpOfficeTheme theme = new PpOfficeTheme();
        internal PpPresentation Presentation;

        // the deck holds the layouts and the theme only where they differ from the default ones
        static string defaultLayouts, defaultTheme;
        [JsonProperty("CustomLayouts")] List<PpCustomLayout> JsonLayouts
        {
            get => JsonConvert.SerializeObject(layouts, Deck.Settings) == (defaultLayouts ?? (defaultLayouts = JsonConvert.SerializeObject(new PpMaster().layouts, Deck.Settings))) ? null : layouts;
            set => layouts = value;
        }
        [JsonProperty("Theme")] PpOfficeTheme JsonTheme
        {
            get => JsonConvert.SerializeObject(theme, Deck.Settings) == (defaultTheme ?? (defaultTheme = JsonConvert.SerializeObject(new PpOfficeTheme(), Deck.Settings))) ? null : theme;
            set => theme = value;
        }

        /// <summary>Office's default template: 11 layouts (7 = Blank) and the Office theme colours.</summary>
        internal PpMaster() { AddDefaultLayouts(); }

        public CustomLayouts CustomLayouts => new PpCustomLayouts(this);
        public OfficeTheme Theme => theme;

        internal void Bind(PpPresentation p)
        {
            Presentation = p;
            foreach (var l in layouts) l.Bind(this);
        }

        void AddDefaultLayouts()
        {
            var m = this;
            PpCustomLayout L(string name, PpSlideLayout kind, params (PpPlaceholderType t, float l, float tp, float w, float h)[] ph)
            {
                var layout = new PpCustomLayout { Name = name, Kind = kind };
                foreach (var p in ph) layout.shapeList.Add(PpShape.NewPlaceholder(layout, p.t, p.l, p.tp, p.w, p.h));
                return layout;
            }
            var title = (PpPlaceholderType.ppPlaceholderTitle, 66f, 28.75f, 828f, 104.4f);
            m.layouts.Add(L("Title Slide", PpSlideLayout.ppLayoutTitle,
                (PpPlaceholderType.ppPlaceholderCenterTitle, 120f, 88.4f, 720f, 188f),
                (PpPlaceholderType.ppPlaceholderSubtitle, 120f, 283.6f, 720f, 130.4f)));
            m.layouts.Add(L("Title and Content", PpSlideLayout.ppLayoutText, title,
                (PpPlaceholderType.ppPlaceholderObject, 66f, 143.75f, 828f, 342.6f)));
            m.layouts.Add(L("Section Header", PpSlideLayout.ppLayoutCustom,
                (PpPlaceholderType.ppPlaceholderTitle, 65.5f, 134.6f, 828f, 224.6f),
                (PpPlaceholderType.ppPlaceholderBody, 65.5f, 361.4f, 828f, 118.1f)));
            m.layouts.Add(L("Two Content", PpSlideLayout.ppLayoutTwoColumnText, title,
                (PpPlaceholderType.ppPlaceholderObject, 66f, 143.75f, 408f, 342.6f),
                (PpPlaceholderType.ppPlaceholderObject, 486f, 143.75f, 408f, 342.6f)));
            m.layouts.Add(L("Comparison", PpSlideLayout.ppLayoutCustom, title,
                (PpPlaceholderType.ppPlaceholderBody, 66f, 132.4f, 406f, 64.9f),
                (PpPlaceholderType.ppPlaceholderObject, 66f, 197.25f, 406f, 290f),
                (PpPlaceholderType.ppPlaceholderBody, 486f, 132.4f, 408f, 64.9f),
                (PpPlaceholderType.ppPlaceholderObject, 486f, 197.25f, 408f, 290f)));
            m.layouts.Add(L("Title Only", PpSlideLayout.ppLayoutTitleOnly, title));
            m.layouts.Add(L("Blank", PpSlideLayout.ppLayoutBlank));
            m.layouts.Add(L("Content with Caption", PpSlideLayout.ppLayoutCustom,
                (PpPlaceholderType.ppPlaceholderTitle, 66f, 36f, 309.6f, 126f),
                (PpPlaceholderType.ppPlaceholderObject, 408f, 77.75f, 486f, 383.75f),
                (PpPlaceholderType.ppPlaceholderBody, 66f, 162f, 309.6f, 300f)));
            m.layouts.Add(L("Picture with Caption", PpSlideLayout.ppLayoutCustom,
                (PpPlaceholderType.ppPlaceholderTitle, 66f, 36f, 309.6f, 126f),
                (PpPlaceholderType.ppPlaceholderPicture, 408f, 77.75f, 486f, 383.75f),
                (PpPlaceholderType.ppPlaceholderBody, 66f, 162f, 309.6f, 300f)));
            m.layouts.Add(L("Title and Vertical Text", PpSlideLayout.ppLayoutVerticalText, title,
                (PpPlaceholderType.ppPlaceholderVerticalBody, 66f, 143.75f, 828f, 342.6f)));
            m.layouts.Add(L("Vertical Title and Text", PpSlideLayout.ppLayoutVerticalTitleAndText,
                (PpPlaceholderType.ppPlaceholderVerticalTitle, 687f, 28.75f, 207f, 457.6f),
                (PpPlaceholderType.ppPlaceholderVerticalBody, 66f, 28.75f, 609f, 457.6f)));
        }
    }

    public partial class PpCustomLayouts : CustomLayouts
    {
        readonly PpMaster master;
        internal PpCustomLayouts(PpMaster master) { this.master = master; }

        public int Count => master.layouts.Count;
        public CustomLayout this[object Index] => Deck.Find(master.layouts, Index, l => l.Name, "CustomLayouts");
        public IEnumerator GetEnumerator() => master.layouts.ToList().GetEnumerator();
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpCustomLayout : CustomLayout, IShapeHost
    {
        [JsonProperty] public string Name { get; set; }
        /// <summary>What Slide.Layout reports for a slide using this layout.</summary>
        [JsonProperty] internal PpSlideLayout Kind = PpSlideLayout.ppLayoutCustom;
        [JsonProperty("Shapes")] internal List<PpShape> shapeList = new List<PpShape>();
        internal PpMaster Master;

        internal PpCustomLayout() { }

        public Shapes Shapes => new PpShapes(this);
        public Design Design => Master.Presentation.design;
        public int Index => Master.layouts.IndexOf(this) + 1;

        public CustomLayout Duplicate()
        {
            var copy = Deck.Clone(this);
            int n = 1;
            while (Master.layouts.Any(l => l.Name == n + "_" + Name)) n++;
            copy.Name = n + "_" + Name;
            copy.Kind = PpSlideLayout.ppLayoutCustom;
            Master.layouts.Insert(Master.layouts.IndexOf(this) + 1, copy);
            copy.Bind(Master);
            return copy;
        }

        List<PpShape> IShapeHost.ShapeList => shapeList;
        PpPresentation IShapeHost.Presentation => Master?.Presentation;
        object IShapeHost.ParentObject => this;

        internal void Bind(PpMaster m)
        {
            Master = m;
            foreach (var s in shapeList) s.Bind(this, null);
        }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpOfficeTheme : OfficeTheme
    {
        [JsonProperty("ThemeColorScheme")] internal PpThemeColorScheme scheme = new PpThemeColorScheme();
        internal PpOfficeTheme() { }
        public ThemeColorScheme ThemeColorScheme => scheme;
    }

    /// <summary>The twelve theme colours; Load/Save read and write Office's colour scheme XML (a:clrScheme).</summary>
    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpThemeColorScheme : ThemeColorScheme
    {
        const string A = "http://schemas.openxmlformats.org/drawingml/2006/main";
        static readonly string[] Slots = { "dk1", "lt1", "dk2", "lt2", "accent1", "accent2", "accent3", "accent4", "accent5", "accent6", "hlink", "folHlink" };
        /// <summary>Office theme (2013-2022) colours as RRGGBB.</summary>
        internal static readonly string[] OfficeColors = { "000000", "FFFFFF", "44546A", "E7E6E6", "4472C4", "ED7D31", "A5A5A5", "FFC000", "5B9BD5", "70AD47", "0563C1", "954F72" };

        [JsonProperty] internal string Name = "Office";
        [JsonProperty("Colors")] internal List<PpThemeColor> colors = OfficeColors.Select(h => new PpThemeColor { RGB = FromHex(h) }).ToList();

        internal PpThemeColorScheme() { }

        public ThemeColor Colors(MsoThemeColorSchemeIndex Index)
        {
            int i = (int)Index;
            if (i < 1 || i > 12) throw Deck.Error("ThemeColorScheme.Colors : Integer out of range.");
            return colors[i - 1];
        }

        public void Load(string FileName)
        {
            XDocument doc;
            using (var file = File.OpenRead(FileName)) doc = XDocument.Load(file);   // a file path, not a URI (which reads \ as /)
            var root = doc.Root;
            Name = (string)root.Attribute("name") ?? Name;
            for (int i = 0; i < Slots.Length; i++)
            {
                var slot = root.Descendants().FirstOrDefault(e => e.Name.LocalName == Slots[i]);
                var clr = slot?.Elements().FirstOrDefault();
                if (clr == null) continue;
                string hex = clr.Name.LocalName == "sysClr" ? (string)clr.Attribute("lastClr") : (string)clr.Attribute("val");
                if (hex != null) colors[i].RGB = FromHex(hex);
            }
        }

        public void Save(string FileName)
        {
            XNamespace a = A;
            var root = new XElement(a + "clrScheme", new XAttribute(XNamespace.Xmlns + "a", A), new XAttribute("name", Name ?? "Custom"));
            for (int i = 0; i < Slots.Length; i++)
                root.Add(new XElement(a + Slots[i], new XElement(a + "srgbClr", new XAttribute("val", ToHex(colors[i].RGB)))));
            new XDocument(new XDeclaration("1.0", "UTF-8", "yes"), root).Save(FileName);
        }

        /// <summary>"RRGGBB" to Office's RGB int (R + G*256 + B*65536).</summary>
        internal static int FromHex(string hex)
        {
            int v = Convert.ToInt32(hex, 16);
            return ((v >> 16) & 0xFF) | (v & 0xFF00) | ((v & 0xFF) << 16);
        }

        internal static string ToHex(int rgb) => (rgb & 0xFF).ToString("X2") + ((rgb >> 8) & 0xFF).ToString("X2") + ((rgb >> 16) & 0xFF).ToString("X2");

        /// <summary>RGB of a theme colour index of a ColorFormat (1-12 the scheme slots; 13-16 Text1, Background1, Text2, Background2).</summary>
        internal int RgbOf(MsoThemeColorIndex index)
        {
            int i = (int)index;
            if (i >= 13 && i <= 16) i = new[] { 1, 2, 3, 4 }[i - 13];
            return i >= 1 && i <= 12 ? colors[i - 1].RGB : 0;
        }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpThemeColor : ThemeColor
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)] public int RGB { get; set; }
        internal PpThemeColor() { }
    }

    public partial class PpSlides : Slides
    {
        readonly PpPresentation pres;
        internal PpSlides(PpPresentation pres) { this.pres = pres; }

        public int Count => pres.slideList.Count;
        public Slide this[object Index] => Deck.Find(pres.slideList, Index, s => s.Name, "Slides");
        public IEnumerator GetEnumerator() => pres.slideList.ToList().GetEnumerator();

        public Slide AddSlide(int Index, CustomLayout pCustomLayout)
        {
            var layout = (PpCustomLayout)pCustomLayout;
            if (Index < 1 || Index > pres.slideList.Count + 1) throw Deck.Error("Slides.AddSlide : Index out of range.");
            // The new slide has no name in this stub, so Slides["..."] cannot find it by name,
            // while PowerPoint gives every new slide a name of its own.
            var slide = new PpSlide();
            pres.slideList.Insert(Index - 1, slide);
            slide.Bind(pres);
            slide.ApplyLayout(layout);
            if (pres.Window != null && pres.Window.current == null) pres.Window.current = slide;
            return slide;
        }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpSlide : Slide, IShapeHost
    {
        [JsonProperty] internal string Name;
        /// <summary>1-based index of the slide's layout among the master's custom layouts.</summary>
        [JsonProperty("Layout")] int LayoutIndex
        {
            get => layout != null && Presentation != null ? Presentation.master.layouts.IndexOf(layout) + 1 : layoutIndex;
            set => layoutIndex = value;
        }
        [JsonProperty, DefaultValue(MsoTriState.msoTrue)] public MsoTriState FollowMasterBackground { get; set; } = MsoTriState.msoTrue;
        [JsonProperty("Background")] internal PpFillFormat background = PpFillFormat.SlideBackground();
        [JsonProperty("Shapes")] internal List<PpShape> shapeList = new List<PpShape>();

        int layoutIndex = 7;
        internal PpCustomLayout layout;
        internal PpPresentation Presentation;
        PpDesign design;
        PpShapeRange backgroundRange;

        internal PpSlide() { }

        public Shapes Shapes => new PpShapes(this);
        public int SlideIndex => Presentation.slideList.IndexOf(this) + 1;
        /// <summary>
        /// Fixed at 1 in this stub, while PowerPoint returns the index of the section that holds
        /// the slide.
        /// </summary>
        public int sectionIndex => 1;

        public CustomLayout CustomLayout
        {
            get => layout;
            set => ApplyLayout((PpCustomLayout)value);
        }

        public PpSlideLayout Layout
        {
            get => layout?.Kind ?? PpSlideLayout.ppLayoutBlank;
            set
            {
                var layouts = Presentation.master.layouts;
                var target = layouts.FirstOrDefault(l => l.Kind == value)
                    ?? (value == PpSlideLayout.ppLayoutObject ? layouts.FirstOrDefault(l => l.Kind == PpSlideLayout.ppLayoutText) : null)
                    ?? layouts.FirstOrDefault(l => l.Name == "Title and Content") ?? layouts[0];
                ApplyLayout(target);
            }
        }

        public Design Design
        {
            get => design ?? Presentation.design;
            set => design = value as PpDesign;
        }

        /// <summary>The slide background as Office gives it: a range whose Fill is the slide's own background fill.</summary>
        public ShapeRange Background => backgroundRange;

        public SlideRange Duplicate()
        {
            var copy = Deck.Clone(this);
            // The copy is left without a name, while PowerPoint names a duplicated slide, so the
            // copy cannot be found by name here.
            copy.Name = null;
            Presentation.slideList.Insert(SlideIndex, copy);
            copy.Bind(Presentation);
            copy.layout = layout;
            copy.background.pictureData = background.pictureData;
            for (int i = 0; i < shapeList.Count; i++) PpShape.CopyMedia(shapeList[i], copy.shapeList[i]);
            return new PpSlideRange(new List<PpSlide> { copy });
        }

        public void Delete()
        {
            var pres = Presentation;
            int i = pres.slideList.IndexOf(this);
            if (i < 0) return;
            pres.slideList.RemoveAt(i);
            pres.Window?.SlideDeleted(this, i);
        }

        List<PpShape> IShapeHost.ShapeList => shapeList;
        PpPresentation IShapeHost.Presentation => Presentation;
        object IShapeHost.ParentObject => this;

        internal void Bind(PpPresentation p)
        {
            Presentation = p;
            var layouts = p.master.layouts;
            if (layout == null || !layouts.Contains(layout))
                layout = layoutIndex >= 1 && layoutIndex <= layouts.Count ? layouts[layoutIndex - 1] : layouts.FirstOrDefault();
            backgroundRange = new PpShapeRange(new List<PpShape>()) { backgroundOf = this };
            background.Bind(backgroundRange, null, this);
            foreach (var s in shapeList) s.Bind(this, null);
        }

        /// <summary>Sets the layout as Office does: empty placeholders the new layout lacks go, the layout's placeholders the slide lacks come.</summary>
        internal void ApplyLayout(PpCustomLayout newLayout)
        {
            if (newLayout == null) throw Deck.Error("Slide.CustomLayout : Invalid request.");
            layout = newLayout;
            var wanted = newLayout.shapeList.Where(s => s.type == MsoShapeType.msoPlaceholder).ToList();
            foreach (var p in shapeList.Where(s => s.type == MsoShapeType.msoPlaceholder).ToList())
            {
                var match = wanted.FirstOrDefault(w => PpShape.SamePlaceholderKind(w.placeholderType, p.placeholderType));
                if (match != null) wanted.Remove(match);
                else if (p.IsEmptyPlaceholder) p.Delete();
            }
            foreach (var w in wanted)
            {
                var s = PpShape.NewPlaceholder(this, w.placeholderType, w.left, w.top, w.width, w.height);
                shapeList.Add(s);
                s.Bind(this, null);
            }
        }
    }

    public partial class PpSlideRange : SlideRange
    {
        internal readonly List<PpSlide> items;
        internal PpSlideRange(List<PpSlide> items) { this.items = items; }

        public int Count => items.Count;
        public Slide this[object Index] => Deck.Find(items, Index, s => s.Name, "SlideRange");
        public IEnumerator GetEnumerator() => items.ToList().GetEnumerator();
    }
}
