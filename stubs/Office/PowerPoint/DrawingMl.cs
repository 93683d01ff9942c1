// Stand-in for PowerPoint: a shape as DrawingML and back, for the clipboard packages. Only what the
// add-in reads or writes: cNvPr id/name, xfrm (EMU, 12700 per point) with rot and flips, custGeom
// (pathLst: moveTo, lnTo, cubicBezTo, close) or prstGeom, solid/gradient/picture fill or noFill, ln
// (w, fill, prstDash), text (bodyPr, paragraphs, one run format), pictures with their media part,
// groups. The shape elements are p: in a slide part and a: in the GVML drawing (inside a:lockedCanvas).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Core;
using PpPlaceholderType = Microsoft.Office.Interop.PowerPoint.PpPlaceholderType;

namespace PowerPointStandIn
{
    /// <summary>The parts of a clipboard package (zip entry name to bytes).</summary>
    internal sealed class Package
    {
        internal readonly Dictionary<string, byte[]> Parts = new Dictionary<string, byte[]>();

        internal byte[] ToZip()
        {
            using (var ms = new MemoryStream())
            {
                using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                    foreach (var p in Parts)
                        using (var s = zip.CreateEntry(p.Key).Open()) s.Write(p.Value, 0, p.Value.Length);
                return ms.ToArray();
            }
        }

        internal static Package FromZip(byte[] data)
        {
            var pk = new Package();
            using (var zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
                foreach (var e in zip.Entries)
                {
                    if (e.FullName.EndsWith("/")) continue;
                    using (var s = e.Open())
                    using (var ms = new MemoryStream()) { s.CopyTo(ms); pk.Parts[e.FullName] = ms.ToArray(); }
                }
            return pk;
        }

        internal void AddXml(string name, XElement root)
        {
            using (var ms = new MemoryStream())
            {
                new XDocument(new XDeclaration("1.0", "UTF-8", "yes"), root).Save(ms);
                Parts[name] = ms.ToArray();
            }
        }

        internal XElement Xml(string name) => Parts.TryGetValue(name, out var b) ? XDocument.Load(new MemoryStream(b)).Root : null;
    }

    /// <summary>One XML part of a package and its relationships (media, layout).</summary>
    internal sealed class PartRels
    {
        readonly Package pk;
        readonly string part;
        readonly Dictionary<string, string> targets = new Dictionary<string, string>();

        internal PartRels(Package pk, string part)
        {
            this.pk = pk;
            this.part = part;
            var rels = pk.Xml(RelsName);
            if (rels != null)
                foreach (var r in rels.Elements()) targets[(string)r.Attribute("Id")] = (string)r.Attribute("Target");
        }

        string RelsName => Path.GetDirectoryName(part).Replace('\\', '/') + "/_rels/" + Path.GetFileName(part) + ".rels";

        /// <summary>Adds a relationship to a new part; returns its id.</summary>
        internal string Add(string type, string target, byte[] data)
        {
            string id = "rId" + (targets.Count + 1);
            targets[id] = target;
            if (data != null) pk.Parts[Resolve(target)] = data;
            return id;
        }

        internal string AddMedia(byte[] data, string ext)
        {
            int n = pk.Parts.Keys.Count(k => k.StartsWith("clipboard/media/")) + 1;
            return Add("http://schemas.openxmlformats.org/officeDocument/2006/relationships/image", "../media/image" + n + ext, data);
        }

        /// <summary>Writes the .rels part.</summary>
        internal void Save()
        {
            XNamespace rel = "http://schemas.openxmlformats.org/package/2006/relationships";
            var root = new XElement(rel + "Relationships", targets.Select(t => new XElement(rel + "Relationship",
                new XAttribute("Id", t.Key), new XAttribute("Type", TypeOf(t.Value)), new XAttribute("Target", t.Value))));
            pk.AddXml(RelsName, root);
        }

        static string TypeOf(string target) => "http://schemas.openxmlformats.org/officeDocument/2006/relationships/" +
            (target.Contains("slideLayout") ? "slideLayout" : "image");

        internal string Target(string id) => id != null && targets.TryGetValue(id, out var t) ? t : null;

        /// <summary>The bytes of the part a relationship points at.</summary>
        internal byte[] Data(string id)
        {
            var t = Target(id);
            return t != null && pk.Parts.TryGetValue(Resolve(t), out var b) ? b : null;
        }

        string Resolve(string target)
        {
            var parts = (Path.GetDirectoryName(part).Replace('\\', '/') + "/" + target).Split('/').ToList();
            for (int i = 0; i < parts.Count; i++)
                if (parts[i] == "..") { parts.RemoveRange(i - 1, 2); i -= 2; }
            return string.Join("/", parts);
        }
    }

    internal static class DrawingMl
    {
        internal static readonly XNamespace A = "http://schemas.openxmlformats.org/drawingml/2006/main";
        internal static readonly XNamespace P = "http://schemas.openxmlformats.org/presentationml/2006/main";
        internal static readonly XNamespace R = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        const double Emu = 12700;

        static long E(double pt) => (long)Math.Round(pt * Emu);
        static double Num(XElement e, string attr, double def = 0) =>
            e?.Attribute(attr) != null ? double.Parse((string)e.Attribute(attr), CultureInfo.InvariantCulture) : def;
        static XElement Child(XElement e, string local) => e?.Elements().FirstOrDefault(x => x.Name.LocalName == local);
        static XElement Desc(XElement e, string local) => e?.Descendants().FirstOrDefault(x => x.Name.LocalName == local);

        // ---- writing ------------------------------------------------------------------------

        /// <summary>A shape as sp / pic / cxnSp / grpSp; ns is p (slide part) or a (GVML drawing).</summary>
        internal static XElement Write(PpShape s, XNamespace ns, PartRels rels)
        {
            s.Box(out var l, out var t, out var w, out var h);
            var cNvPr = new XElement(ns + "cNvPr", new XAttribute("id", s.Id), new XAttribute("name", s.Name ?? ""));
            if (s.pictureFile != null) cNvPr.Add(new XAttribute("descr", s.pictureFile));
            if (s.Visible == MsoTriState.msoFalse) cNvPr.Add(new XAttribute("hidden", "1"));
            XElement NvPr() => ns == P ? new XElement(P + "nvPr") : null;
            switch (s.type)
            {
                case MsoShapeType.msoGroup:
                {
                    var xfrm = Xfrm(s, l, t, w, h);
                    xfrm.Add(new XElement(A + "chOff", new XAttribute("x", E(l)), new XAttribute("y", E(t))),
                        new XElement(A + "chExt", new XAttribute("cx", E(w)), new XAttribute("cy", E(h))));
                    return new XElement(ns + "grpSp",
                        new XElement(ns + "nvGrpSpPr", cNvPr, new XElement(ns + "cNvGrpSpPr"), NvPr()),
                        new XElement(ns + "grpSpPr", xfrm),
                        s.items.Select(i => Write(i, ns, rels)));
                }
                case MsoShapeType.msoPicture:
                {
                    var blip = new XElement(ns + "blipFill", Blip(s.PictureBytes(), s.pictureFile, rels));
                    var c = s.picture;
                    if (c != null && (c.CropLeft != 0 || c.CropTop != 0 || c.CropRight != 0 || c.CropBottom != 0))
                    {
                        double fw = w + c.CropLeft + c.CropRight, fh = h + c.CropTop + c.CropBottom;
                        blip.Add(new XElement(A + "srcRect", new XAttribute("l", Pc(c.CropLeft / fw)), new XAttribute("t", Pc(c.CropTop / fh)),
                            new XAttribute("r", Pc(c.CropRight / fw)), new XAttribute("b", Pc(c.CropBottom / fh))));
                    }
                    blip.Add(new XElement(A + "stretch", new XElement(A + "fillRect")));
                    return new XElement(ns + "pic",
                        new XElement(ns + "nvPicPr", cNvPr, new XElement(ns + "cNvPicPr"), NvPr()),
                        blip,
                        new XElement(ns + "spPr", Xfrm(s, l, t, w, h), Preset("rect", null), Line(s.line)));
                }
                case MsoShapeType.msoLine:
                    return new XElement(ns + "cxnSp",
                        new XElement(ns + "nvCxnSpPr", cNvPr, new XElement(ns + "cNvCxnSpPr"), NvPr()),
                        new XElement(ns + "spPr", Xfrm(s, l, t, w, h), Preset("line", null), Line(s.line)));
            }
            var cNvSpPr = new XElement(ns + "cNvSpPr");
            if (s.type == MsoShapeType.msoTextBox || (ns == A && s.type == MsoShapeType.msoPlaceholder)) cNvSpPr.Add(new XAttribute("txBox", "1"));
            var nvPr = NvPr();
            if (nvPr != null && s.type == MsoShapeType.msoPlaceholder)
                nvPr.Add(new XElement(P + "ph", new XAttribute("type", PlaceholderNames.TryGetValue(s.placeholderType, out var phn) ? phn : "obj")));
            var geom = s.nodes != null || s.type == MsoShapeType.msoFreeform
                ? Custom(s.CurrentNodes(), l, t, w, h, s.hFlip == MsoTriState.msoTrue, s.vFlip == MsoTriState.msoTrue)
                : Preset(s.type == MsoShapeType.msoAutoShape ? PresetName(s.autoShapeType) : "rect", s.adjustments);
            var sp = new XElement(ns + "sp",
                new XElement(ns + "nvSpPr", cNvPr, cNvSpPr, nvPr),
                new XElement(ns + "spPr", Xfrm(s, l, t, w, h), geom, Fill(s.fill, rels), Line(s.line)));
            if (s.text != null)
            {
                var body = TextBody(s.text, ns == P ? P + "txBody" : A + "txBody");
                sp.Add(ns == P ? body : new XElement(A + "txSp", body, new XElement(A + "useSpRect")));
            }
            return sp;
        }

        static readonly Dictionary<PpPlaceholderType, string> PlaceholderNames = new Dictionary<PpPlaceholderType, string>
        {
            { PpPlaceholderType.ppPlaceholderTitle, "title" }, { PpPlaceholderType.ppPlaceholderCenterTitle, "ctrTitle" },
            { PpPlaceholderType.ppPlaceholderSubtitle, "subTitle" }, { PpPlaceholderType.ppPlaceholderBody, "body" },
            { PpPlaceholderType.ppPlaceholderObject, "obj" }, { PpPlaceholderType.ppPlaceholderPicture, "pic" },
            { PpPlaceholderType.ppPlaceholderDate, "dt" }, { PpPlaceholderType.ppPlaceholderFooter, "ftr" },
            { PpPlaceholderType.ppPlaceholderSlideNumber, "sldNum" },
            { PpPlaceholderType.ppPlaceholderVerticalTitle, "title" }, { PpPlaceholderType.ppPlaceholderVerticalBody, "body" }
        };

        static string Pc(double f) => ((long)Math.Round(f * 100000)).ToString(CultureInfo.InvariantCulture);

        static XElement Xfrm(PpShape s, float l, float t, float w, float h)
        {
            var x = new XElement(A + "xfrm");
            if (s.Rotation != 0) x.Add(new XAttribute("rot", (long)Math.Round(s.Rotation * 60000)));
            if (s.hFlip == MsoTriState.msoTrue) x.Add(new XAttribute("flipH", "1"));
            if (s.vFlip == MsoTriState.msoTrue) x.Add(new XAttribute("flipV", "1"));
            x.Add(new XElement(A + "off", new XAttribute("x", E(l)), new XAttribute("y", E(t))),
                new XElement(A + "ext", new XAttribute("cx", E(w)), new XAttribute("cy", E(h))));
            return x;
        }

        static XElement Preset(string prst, List<float> adj) => new XElement(A + "prstGeom", new XAttribute("prst", prst),
            new XElement(A + "avLst", (adj ?? new List<float>()).Select((v, i) =>
                new XElement(A + "gd", new XAttribute("name", "adj" + (i + 1)), new XAttribute("fmla", "val " + (long)Math.Round(v * 100000))))));

        /// <summary>custGeom with one path in EMU relative to the box; a sub-path that ends on its start gets close.</summary>
        internal static XElement Custom(List<PpShapeNode> n, float l, float t, float w, float h, bool fh, bool fv)
        {
            var path = new XElement(A + "path", new XAttribute("w", E(w)), new XAttribute("h", E(h)));
            XElement Pt(PpShapeNode p)
            {
                double x = p.X - l, y = p.Y - t;
                if (fh) x = w - x;
                if (fv) y = h - y;
                return new XElement(A + "pt", new XAttribute("x", E(x)), new XAttribute("y", E(y)));
            }
            var roles = Outline.Roles(n);
            int start = 0;
            void Close(int last)
            {
                if (last > start && !n[last].Open && Near(n[start], n[last])) path.Add(new XElement(A + "close"));
            }
            for (int i = 0; i < n.Count; i++)
            {
                if (roles[i] == Outline.Start)
                {
                    if (i > 0) Close(i - 1);
                    start = i;
                    path.Add(new XElement(A + "moveTo", Pt(n[i])));
                }
                else if (roles[i] == Outline.Control1)
                {
                    path.Add(new XElement(A + "cubicBezTo", Pt(n[i]), Pt(n[i + 1]), Pt(n[i + 2])));
                    i += 2;
                }
                else path.Add(new XElement(A + "lnTo", Pt(n[i])));
            }
            if (n.Count > 0) Close(n.Count - 1);
            return new XElement(A + "custGeom", new XElement(A + "avLst"), new XElement(A + "gdLst"), new XElement(A + "ahLst"), new XElement(A + "cxnLst"),
                new XElement(A + "rect", new XAttribute("l", "0"), new XAttribute("t", "0"), new XAttribute("r", "r"), new XAttribute("b", "b")),
                new XElement(A + "pathLst", path));
        }

        internal static bool Near(PpShapeNode a, PpShapeNode b) => Math.Abs(a.X - b.X) < 0.01f && Math.Abs(a.Y - b.Y) < 0.01f;

        internal static XElement Color(int rgb, float transparency = 0)
        {
            var c = new XElement(A + "srgbClr", new XAttribute("val", PpThemeColorScheme.ToHex(rgb)));
            if (transparency > 0) c.Add(new XElement(A + "alpha", new XAttribute("val", Pc(1 - transparency))));
            return c;
        }

        internal static XElement Fill(PpFillFormat f, PartRels rels)
        {
            if (f.Visible == MsoTriState.msoFalse) return new XElement(A + "noFill");
            switch (f.type)
            {
                case MsoFillType.msoFillGradient when f.stops.list.Count > 0:
                    // Only linear gradients are written here, as a:lin. PowerPoint also writes
                    // a:path for radial, rectangular and shape gradients, so those come out as
                    // linear from this stub.
                    return new XElement(A + "gradFill",
                        new XElement(A + "gsLst", f.stops.list.Select(s => new XElement(A + "gs", new XAttribute("pos", Pc(s.Position)), Color(s.color.rgb, s.Transparency)))),
                        new XElement(A + "lin", new XAttribute("ang", (long)Math.Round(f.GradientAngle * 60000)), new XAttribute("scaled", "0")));
                case MsoFillType.msoFillPicture:
                case MsoFillType.msoFillTextured when f.PictureBytes() != null:
                    return new XElement(A + "blipFill", Blip(f.PictureBytes(), f.pictureFile, rels), new XElement(A + "stretch", new XElement(A + "fillRect")));
                default:
                    return new XElement(A + "solidFill", Color(f.fore.rgb, f.Transparency));
            }
        }

        static XElement Blip(byte[] data, string file, PartRels rels)
        {
            var blip = new XElement(A + "blip");
            if (data != null) blip.Add(new XAttribute(R + "embed", rels.AddMedia(data, Ext(data, file))));
            return blip;
        }

        /// <summary>The media extension: the file's, else from the bytes.</summary>
        static string Ext(byte[] d, string file)
        {
            var e = file != null ? Path.GetExtension(file).ToLowerInvariant() : "";
            if (e.Length > 1) return e;
            if (d.Length > 3 && d[0] == 0x89 && d[1] == 'P') return ".png";
            if (d.Length > 3 && d[0] == 0xFF && d[1] == 0xD8) return ".jpeg";
            if (d.Length > 3 && d[0] == 'G' && d[1] == 'I') return ".gif";
            return ".png";
        }

        static readonly Dictionary<MsoLineDashStyle, string> Dashes = new Dictionary<MsoLineDashStyle, string>
        {
            { MsoLineDashStyle.msoLineSolid, "solid" }, { MsoLineDashStyle.msoLineSquareDot, "sysDot" }, { MsoLineDashStyle.msoLineRoundDot, "sysDot" },
            { MsoLineDashStyle.msoLineDash, "dash" }, { MsoLineDashStyle.msoLineDashDot, "dashDot" }, { MsoLineDashStyle.msoLineDashDotDot, "lgDashDotDot" },
            { MsoLineDashStyle.msoLineLongDash, "lgDash" }, { MsoLineDashStyle.msoLineLongDashDot, "lgDashDot" }, { MsoLineDashStyle.msoLineLongDashDotDot, "lgDashDotDot" },
            { MsoLineDashStyle.msoLineSysDash, "sysDash" }, { MsoLineDashStyle.msoLineSysDot, "sysDot" }, { MsoLineDashStyle.msoLineSysDashDot, "sysDashDot" }
        };

        static XElement Line(PpLineFormat ln)
        {
            if (ln.Visible == MsoTriState.msoFalse) return new XElement(A + "ln", new XElement(A + "noFill"));
            // This stub writes only a solid line fill and never writes a:headEnd or a:tailEnd,
            // unlike PowerPoint, which also writes gradient or pattern line fills and the
            // arrowheads of a line.
            return new XElement(A + "ln", new XAttribute("w", E(ln.Weight)), ln.cap == null ? null : new XAttribute("cap", ln.cap),
                new XElement(A + "solidFill", Color(ln.fore.rgb)),
                new XElement(A + "prstDash", new XAttribute("val", Dashes.TryGetValue(ln.DashStyle, out var d) ? d : "solid")),
                ln.join == null ? null : new XElement(A + ln.join));
        }

        static readonly string[] Aligns = { "l", "ctr", "r", "just", "dist" };
        static readonly string[] Anchors = { "t", "t", "ctr", "b", "b" };
        static readonly string[] Verticals = { "horz", "vert270", "vert", "eaVert", "vert" };

        static XElement TextBody(PpTextFrame2 t, XName name)
        {
            var body = new XElement(A + "bodyPr", new XAttribute("wrap", t.wordWrap == MsoTriState.msoFalse ? "none" : "square"),
                new XAttribute("lIns", E(t.MarginLeft)), new XAttribute("tIns", E(t.MarginTop)), new XAttribute("rIns", E(t.MarginRight)), new XAttribute("bIns", E(t.MarginBottom)),
                new XAttribute("anchor", Anchors[Math.Max(0, Math.Min(4, (int)t.anchor - 1))]),
                new XAttribute("vert", Verticals[Math.Max(0, Math.Min(4, (int)t.orientation - 1))]));
            if (t.autoSize == MsoAutoSize.msoAutoSizeShapeToFitText) body.Add(new XElement(A + "spAutoFit"));
            else if (t.autoSize == MsoAutoSize.msoAutoSizeTextToFitShape) body.Add(new XElement(A + "normAutofit"));
            var f = t.font;
            XElement RunPr(string n)
            {
                // The lang attribute is always "en-US" in this stub, unlike PowerPoint, which
                // writes the language set on each run.
                var rPr = new XElement(A + n, new XAttribute("lang", "en-US"), new XAttribute("sz", (int)Math.Round(f.size * 100)));
                if (f.line.Weight > 0) rPr.Add(new XElement(A + "ln", new XAttribute("w", E(f.line.Weight)), new XElement(A + "solidFill", Color(f.line.fore.rgb))));
                rPr.Add(new XElement(A + "solidFill", Color(f.fill.fore.rgb, f.fill.Transparency)),
                    new XElement(A + "latin", new XAttribute("typeface", f.Name)), new XElement(A + "ea", new XAttribute("typeface", f.NameFarEast)));
                return rPr;
            }
            var algn = Aligns[Math.Max(0, Math.Min(4, (int)t.paragraph.Alignment - 1))];
            var paras = t.text.Replace("\r\n", "\r").Split('\r', '\n').Select(p =>
            {
                var para = new XElement(A + "p", new XElement(A + "pPr", new XAttribute("algn", algn)));
                var runs = p.Split('\v');
                for (int i = 0; i < runs.Length; i++)
                {
                    if (i > 0) para.Add(new XElement(A + "br", RunPr("rPr")));
                    if (runs[i].Length > 0) para.Add(new XElement(A + "r", RunPr("rPr"), new XElement(A + "t", runs[i])));
                }
                para.Add(RunPr("endParaRPr"));
                return para;
            });
            return new XElement(name, body, new XElement(A + "lstStyle"), paras);
        }

        static readonly Dictionary<MsoAutoShapeType, string> Presets = new Dictionary<MsoAutoShapeType, string>
        {
            { MsoAutoShapeType.msoShapeRectangle, "rect" }, { MsoAutoShapeType.msoShapeOval, "ellipse" }, { MsoAutoShapeType.msoShapeRoundedRectangle, "roundRect" },
            { MsoAutoShapeType.msoShapeIsoscelesTriangle, "triangle" }, { MsoAutoShapeType.msoShapeRightTriangle, "rtTriangle" }, { MsoAutoShapeType.msoShapeCross, "plus" },
            { MsoAutoShapeType.msoShapeRegularPentagon, "pentagon" }, { MsoAutoShapeType.msoShapePentagon, "homePlate" }, { MsoAutoShapeType.msoShapeNoSymbol, "noSmoking" },
            { MsoAutoShapeType.msoShapeDoubleBracket, "bracketPair" }, { MsoAutoShapeType.msoShapeDoubleBrace, "bracePair" }
        };

        /// <summary>The prst name of an auto shape type ("rect", "ellipse", "star5", "flowChartDecision", ...).</summary>
        internal static string PresetName(MsoAutoShapeType t)
        {
            if (Presets.TryGetValue(t, out var p)) return p;
            string s = t.ToString();
            if (!s.StartsWith("msoShape")) return "rect";
            s = s.Substring(8);
            var star = System.Text.RegularExpressions.Regex.Match(s, @"^(\d+)pointStar$");
            if (star.Success) return "star" + star.Groups[1].Value;
            s = char.ToLowerInvariant(s[0]) + s.Substring(1);
            return s.StartsWith("flowchart") ? "flowChart" + s.Substring(9) : s;
        }

        static Dictionary<string, MsoAutoShapeType> byPreset;

        static MsoAutoShapeType PresetType(string prst)
        {
            if (byPreset == null)
            {
                var d = new Dictionary<string, MsoAutoShapeType>();
                foreach (MsoAutoShapeType t in Enum.GetValues(typeof(MsoAutoShapeType))) d[PresetName(t)] = t;
                foreach (var p in Presets) d[p.Value] = p.Key;
                byPreset = d;
            }
            return prst != null && byPreset.TryGetValue(prst, out var r) ? r : MsoAutoShapeType.msoShapeRectangle;
        }

        // ---- reading ------------------------------------------------------------------------

        /// <summary>The shapes under a spTree or lockedCanvas, in document (z) order; unbound, with their old ids.</summary>
        internal static List<PpShape> ReadAll(XElement tree, PartRels rels) =>
            tree.Elements().Select(e => Read(e, rels)).Where(s => s != null).ToList();

        internal static PpShape Read(XElement e, PartRels rels)
        {
            string kind = e.Name.LocalName;
            if (kind != "sp" && kind != "pic" && kind != "cxnSp" && kind != "grpSp") return null;
            var spPr = Child(e, kind == "grpSp" ? "grpSpPr" : "spPr");
            var xfrm = Child(spPr, "xfrm");
            double ox = Num(Child(xfrm, "off"), "x"), oy = Num(Child(xfrm, "off"), "y");
            double cx = Num(Child(xfrm, "ext"), "cx"), cy = Num(Child(xfrm, "ext"), "cy");
            bool fh = (string)xfrm?.Attribute("flipH") == "1", fv = (string)xfrm?.Attribute("flipV") == "1";
            float l = (float)(ox / Emu), t = (float)(oy / Emu), w = (float)(cx / Emu), h = (float)(cy / Emu);
            PpShape s;
            switch (kind)
            {
                case "grpSp":
                {
                    s = PpShape.NewGroup(ReadAll(e, rels));
                    if (s.items.Count == 0) return null;
                    var chOff = Child(xfrm, "chOff");
                    var chExt = Child(xfrm, "chExt");
                    if (chOff != null && chExt != null)
                    {
                        double chx = Num(chOff, "x") / Emu, chy = Num(chOff, "y") / Emu, chw = Num(chExt, "cx"), chh = Num(chExt, "cy");
                        foreach (var i in s.items)
                        {
                            i.Scale(chw > 0 ? (float)(cx / chw) : 1, chh > 0 ? (float)(cy / chh) : 1, (float)chx, (float)chy);
                            i.Translate(l - (float)chx, t - (float)chy);
                        }
                    }
                    break;
                }
                case "pic":
                {
                    s = PpShape.NewShape(MsoShapeType.msoPicture, MsoAutoShapeType.msoShapeRectangle, l, t, w, h);
                    s.text = null;
                    s.fill.Visible = MsoTriState.msoFalse;
                    s.line.Visible = MsoTriState.msoFalse;
                    s.LockAspectRatio = MsoTriState.msoTrue;
                    var blipFill = Child(e, "blipFill");
                    s.pictureData = rels.Data((string)Desc(blipFill, "blip")?.Attribute(R + "embed"));
                    s.picture = new PpPictureFormat();
                    var src = Child(blipFill, "srcRect");
                    if (src != null)
                    {
                        double cl = Num(src, "l") / 100000, ct = Num(src, "t") / 100000, cr = Num(src, "r") / 100000, cb = Num(src, "b") / 100000;
                        double fw = w / Math.Max(1e-6, 1 - cl - cr), fhh = h / Math.Max(1e-6, 1 - ct - cb);
                        s.picture.CropLeft = (float)(cl * fw); s.picture.CropRight = (float)(cr * fw);
                        s.picture.CropTop = (float)(ct * fhh); s.picture.CropBottom = (float)(cb * fhh);
                    }
                    break;
                }
                case "cxnSp":
                    s = PpShape.NewShape(MsoShapeType.msoLine, MsoAutoShapeType.msoShapeMixed, 0, 0, 0, 0);
                    s.text = null;
                    s.fill.Visible = MsoTriState.msoFalse;
                    s.SetLineEnds(fh ? l + w : l, fv ? t + h : t, fh ? l : l + w, fv ? t : t + h);
                    break;
                default:
                {
                    bool txBox = (string)Desc(e, "cNvSpPr")?.Attribute("txBox") == "1";
                    var ph = Desc(Child(Child(e, "nvSpPr"), "nvPr"), "ph");
                    var cust = Child(spPr, "custGeom");
                    var type = txBox ? MsoShapeType.msoTextBox : ph != null ? MsoShapeType.msoPlaceholder : cust != null ? MsoShapeType.msoFreeform : MsoShapeType.msoAutoShape;
                    var prst = Child(spPr, "prstGeom");
                    var ast = cust != null ? MsoAutoShapeType.msoShapeNotPrimitive : PresetType((string)prst?.Attribute("prst"));
                    s = PpShape.NewShape(type, type == MsoShapeType.msoAutoShape || type == MsoShapeType.msoFreeform ? ast : MsoAutoShapeType.msoShapeRectangle, l, t, w, h);
                    if (ph != null) s.placeholderType = PlaceholderNames.Where(x => x.Value == ((string)ph.Attribute("type") ?? "obj")).Select(x => x.Key).DefaultIfEmpty(PpPlaceholderType.ppPlaceholderObject).First();
                    if (txBox || ph != null)
                    {
                        s.fill.Visible = MsoTriState.msoFalse;
                        s.line.Visible = MsoTriState.msoFalse;
                        s.text.font.fill.fore.rgb = 0;
                        s.text.anchor = MsoVerticalAnchor.msoAnchorTop;
                        s.text.paragraph.Alignment = MsoParagraphAlignment.msoAlignLeft;
                    }
                    if (cust != null) s.nodes = ReadPaths(Child(cust, "pathLst"), ox, oy, cx, cy, fh, fv);
                    else s.adjustments = Child(prst, "avLst")?.Elements().Select(g => float.Parse(((string)g.Attribute("fmla") ?? "val 0").Substring(4), CultureInfo.InvariantCulture) / 100000f).ToList() ?? new List<float>();
                    ReadFill(spPr, s.fill, rels);
                    var body = Desc(e, "txBody");
                    if (body != null) ReadText(body, s.text);
                    break;
                }
            }
            if (kind != "cxnSp") { s.hFlip = fh ? MsoTriState.msoTrue : MsoTriState.msoFalse; s.vFlip = fv ? MsoTriState.msoTrue : MsoTriState.msoFalse; }
            if (kind != "grpSp") ReadLine(Child(spPr, "ln"), s.line);
            var cNvPr = Desc(e, "cNvPr");
            int.TryParse((string)cNvPr?.Attribute("id"), out var id);
            s.Id = id;
            s.Name = (string)cNvPr?.Attribute("name") ?? "";
            if (kind == "pic") s.pictureFile = (string)cNvPr?.Attribute("descr");
            if ((string)cNvPr?.Attribute("hidden") == "1") s.Visible = MsoTriState.msoFalse;
            s.Rotation = (float)(Num(xfrm, "rot") / 60000);
            return s;
        }

        /// <summary>The nodes of a pathLst in slide points (each path scaled from its w/h to the box, mirrored by the flips).</summary>
        internal static List<PpShapeNode> ReadPaths(XElement pathLst, double ox, double oy, double cx, double cy, bool fh, bool fv)
        {
            var n = new List<PpShapeNode>();
            foreach (var path in pathLst?.Elements().Where(p => p.Name.LocalName == "path") ?? Enumerable.Empty<XElement>())
            {
                double sx = Num(path, "w") > 0 ? cx / Num(path, "w") : 1, sy = Num(path, "h") > 0 ? cy / Num(path, "h") : 1;
                int start = -1;
                bool closed = false;
                PpShapeNode Pt(XElement p, MsoSegmentType seg)
                {
                    double x = Num(p, "x") * sx, y = Num(p, "y") * sy;
                    if (fh) x = cx - x;
                    if (fv) y = cy - y;
                    return new PpShapeNode((float)((ox + x) / Emu), (float)((oy + y) / Emu), seg, MsoEditingType.msoEditingCorner);
                }
                void EndSubPath()
                {
                    if (start >= 0 && !closed && n.Count - 1 > start && Near(n[start], n[n.Count - 1])) n[n.Count - 1].Open = true;
                }
                // Only moveTo, lnTo, cubicBezTo, quadBezTo and close are handled. Any other path
                // element, such as arcTo, is dropped without a node, unlike PowerPoint, which
                // draws arcs in custom geometry.
                foreach (var el in path.Elements())
                {
                    var pts = el.Elements().Where(x => x.Name.LocalName == "pt").ToList();
                    switch (el.Name.LocalName)
                    {
                        case "moveTo":
                            EndSubPath();
                            var m = Pt(pts[0], MsoSegmentType.msoSegmentLine);
                            m.NewPath = n.Count > 0;
                            start = n.Count;
                            closed = false;
                            n.Add(m);
                            break;
                        case "lnTo":
                            if (start < 0) { start = n.Count; n.Add(Pt(pts[0], MsoSegmentType.msoSegmentLine)); break; }
                            n.Add(Pt(pts[0], MsoSegmentType.msoSegmentLine));
                            break;
                        case "cubicBezTo":
                        case "quadBezTo":
                        {
                            if (start < 0) { start = n.Count; n.Add(new PpShapeNode((float)(ox / Emu), (float)(oy / Emu), MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner)); }
                            var c = pts.Select(p => Pt(p, MsoSegmentType.msoSegmentCurve)).ToList();
                            if (c.Count == 2)
                            {
                                // a quadratic curve as the cubic through the same control point
                                var p0 = n[n.Count - 1];
                                c.Insert(0, new PpShapeNode(p0.X + 2 * (c[0].X - p0.X) / 3, p0.Y + 2 * (c[0].Y - p0.Y) / 3, MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner));
                                c[1] = new PpShapeNode(c[2].X + 2 * (c[1].X - c[2].X) / 3, c[2].Y + 2 * (c[1].Y - c[2].Y) / 3, MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner);
                            }
                            if (c.Count == 3) n.AddRange(c);
                            break;
                        }
                        case "close":
                            if (start >= 0 && !Near(n[start], n[n.Count - 1]))
                                n.Add(new PpShapeNode(n[start].X, n[start].Y, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner));
                            closed = true;
                            break;
                    }
                }
                EndSubPath();
            }
            return n;
        }

        internal static int ReadColor(XElement holder, out float transparency)
        {
            transparency = 0;
            var c = holder?.Elements().FirstOrDefault();
            if (c == null) return 0;
            // Of the colour modifiers, only alpha is read in this stub. lumMod, lumOff, tint and
            // shade are ignored, unlike PowerPoint, which applies them to the base colour.
            var alpha = Child(c, "alpha");
            if (alpha != null) transparency = (float)(1 - Num(alpha, "val", 100000) / 100000);
            string hex = c.Name.LocalName == "sysClr" ? (string)c.Attribute("lastClr") : (string)c.Attribute("val");
            if (c.Name.LocalName == "schemeClr")
            {
                var slots = new[] { "dk1", "lt1", "dk2", "lt2", "accent1", "accent2", "accent3", "accent4", "accent5", "accent6", "hlink", "folHlink", "tx1", "bg1", "tx2", "bg2" };
                int i = Array.IndexOf(slots, hex);
                // Scheme colours are looked up in a newly made PpThemeColorScheme, not in the
                // theme that belongs to the package. PowerPoint resolves them against the slide's
                // own theme, so a themed colour can read back differently here.
                return i < 0 ? 0 : new PpThemeColorScheme().RgbOf((MsoThemeColorIndex)(i + 1));
            }
            try { return PpThemeColorScheme.FromHex(hex ?? "000000"); } catch (FormatException) { return 0; }
        }

        /// <summary>Reads the fill element of spPr (or bgPr) into f; no fill element keeps f as it is.</summary>
        internal static void ReadFill(XElement spPr, PpFillFormat f, PartRels rels)
        {
            var e = spPr?.Elements().FirstOrDefault(x => x.Name.LocalName.EndsWith("Fill"));
            if (e == null) return;
            f.Visible = MsoTriState.msoTrue;
            switch (e.Name.LocalName)
            {
                case "noFill":
                    f.Visible = MsoTriState.msoFalse;
                    break;
                case "solidFill":
                    f.type = MsoFillType.msoFillSolid;
                    f.fore.rgb = ReadColor(e, out var tr);
                    f.fore.themeColor = MsoThemeColorIndex.msoNotThemeColor;
                    f.Transparency = tr;
                    break;
                case "gradFill":
                    f.type = MsoFillType.msoFillGradient;
                    f.stops.list.Clear();
                    foreach (var gs in Desc(e, "gsLst")?.Elements() ?? Enumerable.Empty<XElement>())
                    {
                        f.stops.Insert(ReadColor(gs, out var gt), (float)(Num(gs, "pos") / 100000), gt);
                    }
                    f.GradientAngle = (float)(Num(Child(e, "lin"), "ang") / 60000);
                    // Every gradFill read in this stub becomes msoGradientHorizontal whatever its
                    // lin angle, and an a:path gradient keeps no trace of its kind. PowerPoint
                    // instead sets the gradient style from the element it finds.
                    f.gradientStyle = MsoGradientStyle.msoGradientHorizontal;
                    if (f.stops.list.Count > 0) f.fore.rgb = f.stops.list[0].color.rgb;
                    break;
                case "blipFill":
                    f.type = MsoFillType.msoFillPicture;
                    f.pictureData = rels.Data((string)Desc(e, "blip")?.Attribute(R + "embed"));
                    break;
                // Only the foreground and background colours of a pattFill are kept; the pattern's
                // prst name is not read, unlike PowerPoint, which keeps the preset pattern.
                case "pattFill":
                    f.type = MsoFillType.msoFillPatterned;
                    f.fore.rgb = ReadColor(Child(e, "fgClr"), out _);
                    f.back.rgb = ReadColor(Child(e, "bgClr"), out _);
                    break;
            }
        }

        static void ReadLine(XElement ln, PpLineFormat line)
        {
            if (ln == null) return;
            if (ln.Attribute("w") != null) line.Weight = (float)(Num(ln, "w") / Emu);
            if (Child(ln, "noFill") != null) line.Visible = MsoTriState.msoFalse;
            // Only solidFill and noFill on a:ln change the line. A gradFill or pattFill line
            // leaves the colour as it was, unlike PowerPoint, which reads those fills too.
            var solid = Child(ln, "solidFill");
            if (solid != null)
            {
                line.Visible = MsoTriState.msoTrue;
                line.fore.rgb = ReadColor(solid, out _);
                line.fore.themeColor = MsoThemeColorIndex.msoNotThemeColor;
            }
            var dash = (string)Child(ln, "prstDash")?.Attribute("val");
            if (dash != null) line.DashStyle = Dashes.Where(d => d.Value == dash).Select(d => d.Key).DefaultIfEmpty(MsoLineDashStyle.msoLineSolid).First();
            line.cap = (string)ln.Attribute("cap");
            line.join = new[] { "round", "bevel", "miter" }.FirstOrDefault(j => Child(ln, j) != null);
        }

        static void ReadText(XElement body, PpTextFrame2 t)
        {
            var pr = Child(body, "bodyPr");
            if (pr != null)
            {
                if (pr.Attribute("wrap") != null) t.wordWrap = (string)pr.Attribute("wrap") == "none" ? MsoTriState.msoFalse : MsoTriState.msoTrue;
                if (pr.Attribute("lIns") != null) t.MarginLeft = (float)(Num(pr, "lIns") / Emu);
                if (pr.Attribute("tIns") != null) t.MarginTop = (float)(Num(pr, "tIns") / Emu);
                if (pr.Attribute("rIns") != null) t.MarginRight = (float)(Num(pr, "rIns") / Emu);
                if (pr.Attribute("bIns") != null) t.MarginBottom = (float)(Num(pr, "bIns") / Emu);
                var anchor = (string)pr.Attribute("anchor");
                if (anchor != null) t.anchor = anchor == "ctr" ? MsoVerticalAnchor.msoAnchorMiddle : anchor == "b" ? MsoVerticalAnchor.msoAnchorBottom : MsoVerticalAnchor.msoAnchorTop;
                int v = Array.IndexOf(Verticals, (string)pr.Attribute("vert"));
                if (v >= 0) t.orientation = (MsoTextOrientation)(v + 1);
                t.autoSize = Child(pr, "spAutoFit") != null ? MsoAutoSize.msoAutoSizeShapeToFitText : Child(pr, "normAutofit") != null ? MsoAutoSize.msoAutoSizeTextToFitShape : MsoAutoSize.msoAutoSizeNone;
            }
            var paras = body.Elements().Where(e => e.Name.LocalName == "p").ToList();
            t.text = string.Join("\r", paras.Select(p => string.Concat(p.Elements().Select(e =>
                e.Name.LocalName == "r" ? (string)Child(e, "t") ?? "" : e.Name.LocalName == "br" ? "\v" : ""))));
            int algn = Array.IndexOf(Aligns, (string)paras.Select(p => Child(p, "pPr")).FirstOrDefault()?.Attribute("algn"));
            if (algn >= 0) t.paragraph.Alignment = (MsoParagraphAlignment)(algn + 1);
            // The first rPr in the whole body, or else the first endParaRPr, sets the font for all
            // of the text. Bold, italic and underline attributes on it are not read here, unlike
            // PowerPoint, which reads b, i and u on each run.
            var rPr = body.Descendants().FirstOrDefault(e => e.Name.LocalName == "rPr") ?? body.Descendants().FirstOrDefault(e => e.Name.LocalName == "endParaRPr");
            if (rPr == null) return;
            var f = t.font;
            if (rPr.Attribute("sz") != null) f.size = (float)(Num(rPr, "sz") / 100);
            var fill = Child(rPr, "solidFill");
            if (fill != null) { f.fill.fore.rgb = ReadColor(fill, out var tr); f.fill.Transparency = tr; }
            var ln = Child(rPr, "ln");
            if (ln != null) { f.line.Weight = (float)(Num(ln, "w") / Emu); f.line.fore.rgb = ReadColor(Child(ln, "solidFill"), out _); }
            var latin = (string)Child(rPr, "latin")?.Attribute("typeface");
            if (latin != null) f.Name = latin;
            var ea = (string)Child(rPr, "ea")?.Attribute("typeface");
            if (ea != null) f.NameFarEast = ea;
        }
    }
}
