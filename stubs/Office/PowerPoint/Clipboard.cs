// Stand-in for PowerPoint: Copy and Paste through System.Windows.Forms.Clipboard, in the two packages
// PowerPoint puts there and the add-in reads and edits:
// - "Art::GVML ClipFormat": a zip with clipboard/drawings/drawing1.xml = a:graphic/a:graphicData/
//   lc:lockedCanvas (its own cNvPr id 0) holding the shapes as DrawingML (DrawingMl.cs), media under
//   clipboard/media/ through clipboard/drawings/_rels/drawing1.xml.rels;
// - "PowerPoint 14.0 Slides Package": a zip with clipboard/slides/slideN.xml = p:sld/p:cSld (p:bg,
//   p:spTree) and p:timing (Animation.cs writes it), its rels (layout, media), the layout part's name.
// The stand-in's own effect values (behaviours, timing), which Office keeps in its own XML, travel in
// clipboard/standin/*.json beside them; on paste the spTgt spids of p:timing say which shape each
// effect animates. Paste reads the XML back, so what the add-in edited there is what appears.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;

namespace PowerPointStandIn
{
    public partial class PpShapeNode
    {
        /// <summary>The last node of a sub-path that ends on its start point without being closed (its close was removed).</summary>
        [JsonProperty("Open", DefaultValueHandling = DefaultValueHandling.Ignore)] internal bool Open;
    }

    internal static class ClipboardPackages
    {
        internal const string ShapeFormat = "Art::GVML ClipFormat", SlideFormat = "PowerPoint 14.0 Slides Package";
        const string Drawing = "clipboard/drawings/drawing1.xml", Effects = "clipboard/standin/effects.json";
        static readonly XNamespace A = DrawingMl.A, P = DrawingMl.P, Lc = "http://schemas.openxmlformats.org/drawingml/2006/lockedCanvas";

        static void Put(string format, Package pk)
        {
            var d = new DataObject();
            d.SetData(format, new MemoryStream(pk.ToZip()));
            Clipboard.SetDataObject(d, true);
        }

        /// <summary>The package on the clipboard in that format (the stream may have been disposed by whoever set it).</summary>
        static Package Get(string format)
        {
            var o = Clipboard.GetData(format);
            byte[] data = o is MemoryStream ms ? ms.ToArray() : o as byte[];
            if (data == null && o is Stream s) { var m = new MemoryStream(); s.CopyTo(m); data = m.ToArray(); }
            return data == null ? null : Package.FromZip(data);
        }

        static string Json(object o) => JsonConvert.SerializeObject(o, Deck.Settings);
        static T FromJson<T>(Package pk, string part) where T : class =>
            pk.Parts.TryGetValue(part, out var b) ? JsonConvert.DeserializeObject<T>(System.Text.Encoding.UTF8.GetString(b), Deck.Settings) : null;

        // ---- shapes ---------------------------------------------------------------------------

        internal static void PutShapes(IList<PpShape> shapes)
        {
            if (shapes.Count == 0) throw Deck.Error("ShapeRange.Copy : Invalid request.  Nothing to copy.");
            var pk = new Package();
            var rels = new PartRels(pk, Drawing);
            float l = float.MaxValue, t = float.MaxValue, r = float.MinValue, b = float.MinValue;
            foreach (var s in shapes)
            {
                s.Box(out var sl, out var st, out var sw, out var sh);
                l = Math.Min(l, sl); t = Math.Min(t, st); r = Math.Max(r, sl + sw); b = Math.Max(b, st + sh);
            }
            XElement Pt(string n, string x, string y, float vx, float vy) => new XElement(A + n, new XAttribute(x, (long)Math.Round(vx * 12700)), new XAttribute(y, (long)Math.Round(vy * 12700)));
            var canvas = new XElement(Lc + "lockedCanvas", new XAttribute(XNamespace.Xmlns + "lc", Lc),
                new XElement(A + "nvGrpSpPr", new XElement(A + "cNvPr", new XAttribute("id", 0), new XAttribute("name", "")), new XElement(A + "cNvGrpSpPr")),
                new XElement(A + "grpSpPr", new XElement(A + "xfrm", Pt("off", "x", "y", l, t), Pt("ext", "cx", "cy", r - l, b - t), Pt("chOff", "x", "y", l, t), Pt("chExt", "cx", "cy", r - l, b - t))),
                shapes.Select(s => DrawingMl.Write(s, A, rels)));
            pk.AddXml(Drawing, new XElement(A + "graphic", new XAttribute(XNamespace.Xmlns + "a", A), new XAttribute(XNamespace.Xmlns + "r", DrawingMl.R),
                new XElement(A + "graphicData", new XAttribute("uri", Lc.NamespaceName), canvas)));
            rels.Save();
            // the effects of the copied shapes go with them, as in Office
            var effects = new Dictionary<int, List<PpEffect>>();
            foreach (var s in shapes)
                if (s.TopLevel.host is PpSlide slide)
                {
                    var e = slide.BoundTimeLine().CopiesOf(s);
                    if (e.Count > 0) effects[s.Id] = e;
                }
            if (effects.Count > 0) pk.Parts[Effects] = System.Text.Encoding.UTF8.GetBytes(Json(effects));
            Put(ShapeFormat, pk);
        }

        /// <summary>The shapes of the GVML package on the clipboard (unbound, with the ids they were copied with), or null.</summary>
        internal static List<PpShape> GetShapes(out Dictionary<int, List<PpEffect>> effects)
        {
            effects = null;
            var pk = Get(ShapeFormat);
            var root = pk?.Xml(Drawing);
            if (root == null) return null;
            var canvas = root.Descendants().FirstOrDefault(e => e.Name.LocalName == "lockedCanvas") ?? root;
            effects = FromJson<Dictionary<int, List<PpEffect>>>(pk, Effects);
            return DrawingMl.ReadAll(canvas, new PartRels(pk, Drawing));
        }

        // ---- slides ---------------------------------------------------------------------------

        internal static void PutSlides(IList<PpSlide> slides)
        {
            if (slides.Count == 0) throw Deck.Error("SlideRange.Copy : Invalid request.  Nothing to copy.");
            var pk = new Package();
            for (int i = 1; i <= slides.Count; i++)
            {
                var slide = slides[i - 1];
                string part = "clipboard/slides/slide" + i + ".xml";
                var rels = new PartRels(pk, part);
                int li = slide.layout != null ? slide.Presentation.master.layouts.IndexOf(slide.layout) + 1 : 7;
                rels.Add("slideLayout", "../slideLayouts/slideLayout" + li + ".xml", null);
                pk.AddXml("clipboard/slideLayouts/slideLayout" + li + ".xml",
                    new XElement(P + "sldLayout", new XAttribute(XNamespace.Xmlns + "p", P), new XElement(P + "cSld", new XAttribute("name", slide.layout?.Name ?? ""))));
                var cSld = new XElement(P + "cSld");
                if (slide.FollowMasterBackground == MsoTriState.msoFalse)
                    cSld.Add(new XElement(P + "bg", new XElement(P + "bgPr", DrawingMl.Fill(slide.background, rels), new XElement(A + "effectLst"))));
                cSld.Add(new XElement(P + "spTree",
                    new XElement(P + "nvGrpSpPr", new XElement(P + "cNvPr", new XAttribute("id", 1), new XAttribute("name", "")), new XElement(P + "cNvGrpSpPr"), new XElement(P + "nvPr")),
                    new XElement(P + "grpSpPr"),
                    slide.shapeList.Select(s => DrawingMl.Write(s, P, rels))));
                var timeLine = slide.BoundTimeLine();
                pk.AddXml(part, new XElement(P + "sld", new XAttribute(XNamespace.Xmlns + "a", A), new XAttribute(XNamespace.Xmlns + "r", DrawingMl.R),
                    new XAttribute(XNamespace.Xmlns + "p", P), cSld, timeLine.TimingXml()));
                rels.Save();
                if (timeLine.effects.Count > 0) pk.Parts["clipboard/standin/timeline" + i + ".json"] = System.Text.Encoding.UTF8.GetBytes(Json(timeLine));
            }
            Put(SlideFormat, pk);
        }

        /// <summary>Adds the slides of the package on the clipboard to a presentation before slide index (1-based; at the end when out of range).</summary>
        internal static List<PpSlide> PasteSlides(PpPresentation pres, int index)
        {
            var pk = Get(SlideFormat) ?? throw Deck.Error("Slides.Paste : Invalid request.  Clipboard is empty or contains data which may not be pasted here.");
            var result = new List<PpSlide>();
            int at = index < 1 || index > pres.slideList.Count + 1 ? pres.slideList.Count : index - 1;
            for (int i = 1; ; i++)
            {
                string part = "clipboard/slides/slide" + i + ".xml";
                var root = pk.Xml(part);
                if (root == null) break;
                var rels = new PartRels(pk, part);
                var slide = new PpSlide();
                pres.slideList.Insert(at++, slide);
                slide.Bind(pres);
                // the layout of the same name in this presentation, else the one at the same place
                string layoutName = null, target = rels.Target("rId1");
                int layoutIndex = 7;
                if (target != null && target.Contains("slideLayout"))
                {
                    int.TryParse(new string(Path.GetFileNameWithoutExtension(target).Where(char.IsDigit).ToArray()), out layoutIndex);
                    layoutName = (string)pk.Xml("clipboard/slideLayouts/" + Path.GetFileName(target))?.Descendants(P + "cSld").FirstOrDefault()?.Attribute("name");
                }
                var layouts = pres.master.layouts;
                slide.layout = layouts.FirstOrDefault(x => x.Name == layoutName)
                    ?? (layoutIndex >= 1 && layoutIndex <= layouts.Count ? layouts[layoutIndex - 1] : slide.layout);
                var bg = root.Descendants(P + "bgPr").FirstOrDefault();
                if (bg != null)
                {
                    slide.FollowMasterBackground = MsoTriState.msoFalse;
                    DrawingMl.ReadFill(bg, slide.background, rels);
                }
                var tree = root.Descendants(P + "spTree").FirstOrDefault();
                if (tree != null) slide.shapeList.AddRange(DrawingMl.ReadAll(tree, rels));
                foreach (var s in slide.shapeList) s.Bind(slide, null);
                var timeLine = FromJson<PpTimeLine>(pk, "clipboard/standin/timeline" + i + ".json");
                if (timeLine != null)
                {
                    timeLine.RetargetFrom(root.Element(P + "timing"));
                    slide.timeLine = timeLine;
                }
                if (pres.Window != null && pres.Window.current == null) pres.Window.current = slide;
                result.Add(slide);
            }
            if (result.Count == 0) throw Deck.Error("Slides.Paste : Invalid request.  Clipboard is empty or contains data which may not be pasted here.");
            return result;
        }
    }

    public partial class PpShape
    {
        /// <summary>Puts the shape (a group with its items) on the clipboard.</summary>
        public void Copy() => ClipboardPackages.PutShapes(new List<PpShape> { this });
    }

    public partial class PpShapeRange
    {
        /// <summary>Puts the shapes on the clipboard in z-order.</summary>
        public void Copy() => ClipboardPackages.PutShapes(items.OrderBy(s => s.ZOrderPosition).ToList());
    }

    public partial class PpSelection
    {
        /// <summary>Copies the selected shapes (group items when some are selected) or slides.</summary>
        public void Copy()
        {
            switch (w.kind)
            {
                case PpSelectionType.ppSelectionShapes:
                case PpSelectionType.ppSelectionText:
                    ClipboardPackages.PutShapes((w.children.Count > 0 ? w.children : w.shapes).OrderBy(s => s.ZOrderPosition).ToList());
                    break;
                case PpSelectionType.ppSelectionSlides:
                    ClipboardPackages.PutSlides(w.slides.OrderBy(s => s.SlideIndex).ToList());
                    break;
                default:
                    throw Deck.Error("Selection.Copy : Invalid request.  Nothing appropriate is currently selected.");
            }
        }
    }

    public partial class PpSlide
    {
        /// <summary>Puts the slide (shapes, layout, background, timing) on the clipboard.</summary>
        public void Copy() => ClipboardPackages.PutSlides(new List<PpSlide> { this });
    }

    public partial class PpSlideRange
    {
        public void Copy() => ClipboardPackages.PutSlides(items.OrderBy(s => s.SlideIndex).ToList());
    }

    public partial class PpSlides
    {
        /// <summary>Pastes the slides on the clipboard before slide Index (-1: after the last slide).</summary>
        public SlideRange Paste(int Index = -1) => new PpSlideRange(ClipboardPackages.PasteSlides(pres, Index));
    }

    public partial class PpShapes
    {
        /// <summary>Pastes the shapes of the GVML package on top of the slide's shapes, where they were, with new ids, and selects them.</summary>
        public ShapeRange Paste()
        {
            var shapes = ClipboardPackages.GetShapes(out var effects) ?? throw NothingToPaste();
            var ids = shapes.Select(s => s.Id).ToList();
            var range = AddPasted(shapes);
            if (effects != null && host is PpSlide slide)
                for (int i = 0; i < shapes.Count; i++)
                    if (effects.TryGetValue(ids[i], out var e)) slide.BoundTimeLine().Append(e, shapes[i]);
            return range;
        }

        /// <summary>ppPasteEnhancedMetafile/ppPasteMetafilePicture: a picture that ungroups into the drawing (Metafile);
        /// ppPastePNG, ppPasteBitmap, ppPasteGIF, ppPasteJPG: a picture of the rendered shapes; ppPasteDefault/ppPasteShape: Paste.</summary>
        public ShapeRange PasteSpecial(PpPasteDataType DataType = PpPasteDataType.ppPasteDefault, MsoTriState DisplayAsIcon = MsoTriState.msoFalse, string IconFileName = "", int IconIndex = 0, string IconLabel = "", MsoTriState Link = MsoTriState.msoFalse)
        {
            switch (DataType)
            {
                case PpPasteDataType.ppPasteDefault:
                case PpPasteDataType.ppPasteShape:
                    return Paste();
                case PpPasteDataType.ppPasteEnhancedMetafile:
                case PpPasteDataType.ppPasteMetafilePicture:
                    return Metafile(ClipboardPackages.GetShapes(out _) ?? throw NothingToPaste());
                case PpPasteDataType.ppPastePNG:
                case PpPasteDataType.ppPasteBitmap:
                case PpPasteDataType.ppPasteGIF:
                case PpPasteDataType.ppPasteJPG:
                {
                    var shapes = ClipboardPackages.GetShapes(out _) ?? throw NothingToPaste();
                    var area = Painter.Bounds(shapes);
                    string file = Path.Combine(Path.GetTempPath(), "pasted " + Guid.NewGuid().ToString("N") + (DataType == PpPasteDataType.ppPasteJPG ? ".jpg" : ".png"));
                    using (var bmp = Painter.Draw(shapes, area, Painter.Pixels(area.Width), Painter.Pixels(area.Height), null, DataType == PpPasteDataType.ppPasteJPG))
                        bmp.Save(file, DataType == PpPasteDataType.ppPasteJPG ? System.Drawing.Imaging.ImageFormat.Jpeg : System.Drawing.Imaging.ImageFormat.Png);
                    var pic = PpShape.NewShape(MsoShapeType.msoPicture, MsoAutoShapeType.msoShapeRectangle, area.X, area.Y, area.Width, area.Height);
                    pic.text = null;
                    pic.fill.Visible = MsoTriState.msoFalse;
                    pic.line.Visible = MsoTriState.msoFalse;
                    pic.pictureFile = file;
                    pic.pictureData = File.ReadAllBytes(file);
                    pic.picture = new PpPictureFormat();
                    pic.LockAspectRatio = MsoTriState.msoTrue;
                    return AddPasted(new List<PpShape> { pic });
                }
                default:
                    throw Deck.Error("Shapes.PasteSpecial : Invalid request.  The specified data type is unavailable.");
            }
        }

        static Exception NothingToPaste() => Deck.Error("Shapes.Paste : Invalid request.  Clipboard is empty or contains data which may not be pasted here.");

        /// <summary>Adds pasted shapes on top with new ids (names kept, a missing one given), and selects them on the window's slide.</summary>
        PpShapeRange AddPasted(List<PpShape> shapes)
        {
            foreach (var s in shapes)
            {
                int id = PpShape.NewId(host);
                foreach (var x in new[] { s }.Concat(s.AllMembers()))
                {
                    x.Id = id++;
                    if (string.IsNullOrEmpty(x.Name)) x.Name = x.BaseName() + " " + (x.Id - 1);
                }
                host.ShapeList.Add(s);
                s.Bind(host, null);
            }
            var w = (host as PpSlide)?.Presentation?.Window;
            if (w != null && w.current == host) w.SetShapes(shapes, new List<PpShape>());
            return new PpShapeRange(shapes);
        }

        /// <summary>What a pasted metafile is once ungrouped: a picture (a group here) holding one group of an
        /// "AutoShape" frame and the drawing's pieces: a freeform per vector outline (rotation applied) and, per
        /// glyph of text, a filled freeform and, when the text has an outline, an outlined one.</summary>
        PpShapeRange Metafile(List<PpShape> shapes)
        {
            var area = Painter.Bounds(shapes);
            var frame = PpShape.NewShape(MsoShapeType.msoAutoShape, MsoAutoShapeType.msoShapeRectangle, area.X, area.Y, area.Width, area.Height);
            frame.fill.Visible = MsoTriState.msoFalse;
            frame.line.Visible = MsoTriState.msoFalse;
            var pieces = new List<PpShape> { frame };
            PpShape Piece(List<PpShapeNode> nodes)
            {
                var p = PpShape.NewShape(MsoShapeType.msoFreeform, MsoAutoShapeType.msoShapeNotPrimitive, 0, 0, 0, 0);
                p.nodes = nodes;
                pieces.Add(p);
                return p;
            }
            foreach (var s in shapes.SelectMany(x => new[] { x }.Concat(x.AllMembers())).Where(x => x.type != MsoShapeType.msoGroup && x.Visible != MsoTriState.msoFalse))
            {
                if (s.type == MsoShapeType.msoPicture)
                {
                    var c = Deck.Clone(s);
                    PpShape.CopyMedia(s, c);
                    c.Name = null;
                    pieces.Add(c);
                    continue;
                }
                bool boxed = s.type != MsoShapeType.msoTextBox && s.type != MsoShapeType.msoPlaceholder
                    || s.fill.Visible == MsoTriState.msoTrue || s.line.Visible == MsoTriState.msoTrue;
                if (boxed)
                {
                    var p = Piece(Painter.Rotated(s, s.CurrentNodes()));
                    p.fill = Deck.Clone(s.fill);
                    p.fill.pictureData = s.fill.pictureData;
                    if (s.type == MsoShapeType.msoLine) p.fill.Visible = MsoTriState.msoFalse;
                    p.line = Deck.Clone(s.line);
                }
                if (s.text == null || s.text.text.Trim().Length == 0) continue;
                var font = s.text.font;
                foreach (var glyph in Painter.Glyphs(s))
                {
                    var f = Piece(Painter.Rotated(s, glyph));
                    f.fill.fore.rgb = font.fill.fore.rgb;
                    f.fill.Transparency = font.fill.Transparency;
                    f.line.Visible = MsoTriState.msoFalse;
                    if (font.line.Weight <= 0) continue;
                    var o = Piece(Painter.Rotated(s, glyph).Select(n => n.Clone()).ToList());
                    o.fill.Visible = MsoTriState.msoFalse;
                    o.line.Weight = font.line.Weight;
                    o.line.fore.rgb = font.line.fore.rgb;
                }
            }
            var drawing = PpShape.NewGroup(pieces);
            var picture = PpShape.NewGroup(new List<PpShape> { drawing });
            var range = AddPasted(new List<PpShape> { picture });
            picture.Name = "Picture " + (picture.Id - 1);
            frame.Name = "AutoShape " + (frame.Id - 1);
            return range;
        }
    }
}
