// Stand-in for PowerPoint: a shape. Auto shapes, text boxes, pictures and placeholders keep a box
// (left, top, width, height) and give their outline as nodes; lines keep a box and flips (the line
// runs along a diagonal of the box, as Office reports it); freeforms (and an auto shape whose nodes
// were edited) keep their nodes in slide coordinates; a group keeps its items.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;

namespace PowerPointStandIn
{
    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpShape : Shape
    {
        [JsonProperty(Order = -3)] public string Name { get; set; }
        [JsonProperty(Order = -2)] public int Id { get; internal set; }
        [JsonProperty("Type")] internal MsoShapeType type = MsoShapeType.msoAutoShape;
        [JsonProperty("AutoShapeType")] internal MsoAutoShapeType autoShapeType = MsoAutoShapeType.msoShapeRectangle;
        [JsonProperty("PlaceholderType")] internal PpPlaceholderType placeholderType;
        [JsonProperty("Left")] float JsonLeft { get => Left; set => left = value; }
        [JsonProperty("Top")] float JsonTop { get => Top; set => top = value; }
        [JsonProperty("Width")] float JsonWidth { get => Width; set => width = value; }
        [JsonProperty("Height")] float JsonHeight { get => Height; set => height = value; }
        [JsonProperty("Rotation")] float rotation;
        [JsonProperty("HorizontalFlip")] internal MsoTriState hFlip = MsoTriState.msoFalse;
        [JsonProperty("VerticalFlip")] internal MsoTriState vFlip = MsoTriState.msoFalse;
        [JsonProperty, DefaultValue(MsoTriState.msoTrue)] public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        [JsonProperty] public MsoTriState LockAspectRatio { get; set; } = MsoTriState.msoFalse;
        /// <summary>The path in slide coordinates; null while the shape's outline comes from its box.</summary>
        [JsonProperty("Nodes")] internal List<PpShapeNode> nodes;
        [JsonProperty("Adjustments")] List<float> JsonAdjustments { get => adjustments.Count > 0 ? adjustments : null; set => adjustments = value ?? new List<float>(); }
        [JsonProperty("Fill")] internal PpFillFormat fill = new PpFillFormat();
        [JsonProperty("Line")] internal PpLineFormat line = new PpLineFormat();
        [JsonProperty("Text")] internal PpTextFrame2 text;
        [JsonProperty("PictureFile")] internal string pictureFile;
        [JsonProperty("Crop")] internal PpPictureFormat picture;
        [JsonProperty("Items")] internal List<PpShape> items;

        internal float left, top, width, height;
        internal List<float> adjustments = new List<float>();
        /// <summary>The picture's bytes as read when it was added (the file may be gone later).</summary>
        internal byte[] pictureData;
        internal IShapeHost host;
        /// <summary>The group holding this shape (null for a shape directly on the slide).</summary>
        internal PpShape group;

        internal PpShape() { }


        // ---- creation -------------------------------------------------------------------------

        internal static PpShape NewShape(MsoShapeType type, MsoAutoShapeType ast, float l, float t, float w, float h)
        {
            var s = new PpShape { type = type, autoShapeType = ast, left = l, top = t, width = w, height = h, text = new PpTextFrame2() };
            s.fill.fore.rgb = PpThemeColorScheme.FromHex("4472C4");
            s.fill.fore.ObjectThemeColorRaw = MsoThemeColorIndex.msoThemeColorAccent1;
            s.line.fore.rgb = PpThemeColorScheme.FromHex("2F528F");
            s.text.font.fill.fore.rgb = 0xFFFFFF;
            s.text.anchor = MsoVerticalAnchor.msoAnchorMiddle;
            s.text.paragraph.Alignment = MsoParagraphAlignment.msoAlignCenter;
            return s;
        }

        internal static PpShape NewPlaceholder(IShapeHost host, PpPlaceholderType t, float l, float tp, float w, float h)
        {
            // The placeholder's box here comes from the fixed table in DefaultPlaceholderBox and
            // its font size is a fixed 44 or 28 points; in PowerPoint a new placeholder takes its
            // position, size and text formatting from the slide's layout and master.
            var d = DefaultPlaceholderBox(t);
            var s = NewShape(MsoShapeType.msoPlaceholder, MsoAutoShapeType.msoShapeRectangle,
                l < 0 ? d[0] : l, tp < 0 ? d[1] : tp, w < 0 ? d[2] : w, h < 0 ? d[3] : h);
            s.placeholderType = t;
            s.fill.Visible = MsoTriState.msoFalse;
            s.line.Visible = MsoTriState.msoFalse;
            s.text.font.fill.fore.rgb = 0;
            s.text.anchor = MsoVerticalAnchor.msoAnchorTop;
            s.text.paragraph.Alignment = MsoParagraphAlignment.msoAlignLeft;
            bool isTitle = t == PpPlaceholderType.ppPlaceholderTitle || t == PpPlaceholderType.ppPlaceholderCenterTitle || t == PpPlaceholderType.ppPlaceholderVerticalTitle;
            s.text.font.size = isTitle ? 44f : 28f;
            if (t == PpPlaceholderType.ppPlaceholderVerticalTitle || t == PpPlaceholderType.ppPlaceholderVerticalBody)
                s.text.orientation = MsoTextOrientation.msoTextOrientationVerticalFarEast;
            s.Id = NewId(host);
            s.Name = PlaceholderName(t) + " " + (s.Id - 1);
            return s;
        }

        internal static PpShape NewGroup(List<PpShape> members)
        {
            var g = new PpShape { type = MsoShapeType.msoGroup, autoShapeType = MsoAutoShapeType.msoShapeMixed, items = members, text = null };
            return g;
        }

        static float[] DefaultPlaceholderBox(PpPlaceholderType t)
        {
            switch (t)
            {
                case PpPlaceholderType.ppPlaceholderTitle: return new[] { 66f, 28.75f, 828f, 104.4f };
                case PpPlaceholderType.ppPlaceholderCenterTitle: return new[] { 120f, 88.4f, 720f, 188f };
                case PpPlaceholderType.ppPlaceholderSubtitle: return new[] { 120f, 283.6f, 720f, 130.4f };
                case PpPlaceholderType.ppPlaceholderVerticalTitle: return new[] { 687f, 28.75f, 207f, 457.6f };
                case PpPlaceholderType.ppPlaceholderDate: return new[] { 66f, 500.5f, 216f, 28.75f };
                case PpPlaceholderType.ppPlaceholderFooter: return new[] { 318f, 500.5f, 324f, 28.75f };
                case PpPlaceholderType.ppPlaceholderSlideNumber: return new[] { 678f, 500.5f, 216f, 28.75f };
                default: return new[] { 66f, 143.75f, 828f, 342.6f };
            }
        }

        static string PlaceholderName(PpPlaceholderType t)
        {
            switch (t)
            {
                case PpPlaceholderType.ppPlaceholderTitle:
                case PpPlaceholderType.ppPlaceholderCenterTitle: return "Title";
                case PpPlaceholderType.ppPlaceholderVerticalTitle: return "Vertical Title";
                case PpPlaceholderType.ppPlaceholderSubtitle: return "Subtitle";
                case PpPlaceholderType.ppPlaceholderBody: return "Text Placeholder";
                case PpPlaceholderType.ppPlaceholderVerticalBody: return "Vertical Text Placeholder";
                case PpPlaceholderType.ppPlaceholderPicture: return "Picture Placeholder";
                case PpPlaceholderType.ppPlaceholderDate: return "Date Placeholder";
                case PpPlaceholderType.ppPlaceholderFooter: return "Footer Placeholder";
                case PpPlaceholderType.ppPlaceholderSlideNumber: return "Slide Number Placeholder";
                default: return "Content Placeholder";
            }
        }

        internal static bool SamePlaceholderKind(PpPlaceholderType a, PpPlaceholderType b)
        {
            int Kind(PpPlaceholderType t)
            {
                switch (t)
                {
                    case PpPlaceholderType.ppPlaceholderTitle:
                    case PpPlaceholderType.ppPlaceholderCenterTitle:
                    case PpPlaceholderType.ppPlaceholderVerticalTitle: return 1;
                    case PpPlaceholderType.ppPlaceholderBody:
                    case PpPlaceholderType.ppPlaceholderObject:
                    case PpPlaceholderType.ppPlaceholderSubtitle:
                    case PpPlaceholderType.ppPlaceholderVerticalBody:
                    case PpPlaceholderType.ppPlaceholderVerticalObject: return 2;
                    default: return 100 + (int)t;
                }
            }
            return Kind(a) == Kind(b);
        }

        internal bool IsEmptyPlaceholder => type == MsoShapeType.msoPlaceholder && (text == null || text.text.Length == 0) && pictureFile == null;

        /// <summary>A new id, one more than the highest of the host's shapes (the first shape of a slide gets 2).</summary>
        internal static int NewId(IShapeHost host)
        {
            int max = 1;
            foreach (var s in host.ShapeList)
                foreach (var x in new[] { s }.Concat(s.AllMembers())) max = Math.Max(max, x.Id);
            return max + 1;
        }

        /// <summary>Links the shape and its formats to their parents.</summary>
        internal void Bind(IShapeHost h, PpShape g)
        {
            host = h;
            group = g;
            fill.Bind(this, this, null);
            line.Bind(this);
            text?.Bind(this);
            if (items != null) foreach (var i in items) i.Bind(h, this);
        }

        // ---- identity and place -----------------------------------------------------------------

        public MsoShapeType Type => type;
        public MsoAutoShapeType AutoShapeType => autoShapeType;

        /// <summary>The slide (or layout) the shape is on; for a group item too, as Office.</summary>
        public dynamic Parent => host?.ParentObject;

        /// <summary>The group holding this shape, null when it is not in a group (Office's ParentGroup).</summary>
        public Shape ParentGroup => group;

        internal PpShape TopLevel => group == null ? this : group.TopLevel;
        internal List<PpShape> Container => group != null ? group.items : host.ShapeList;
        internal PpDocumentWindow Window => (host as PpSlide)?.Presentation?.Window;
        internal PpApplication App => host?.Presentation?.App;

        /// <summary>The items of a group and of its nested groups, depth first (empty for other shapes).</summary>
        internal IEnumerable<PpShape> AllMembers()
        {
            if (items == null) yield break;
            foreach (var i in items)
            {
                yield return i;
                foreach (var j in i.AllMembers()) yield return j;
            }
        }

        /// <summary>1-based position in the z-order of the slide's shapes (a group item: its group's).</summary>
        public int ZOrderPosition => TopLevel.host.ShapeList.IndexOf(TopLevel) + 1;

        public void ZOrder(MsoZOrderCmd ZOrderCmd)
        {
            var list = Container;
            int i = list.IndexOf(this);
            int j = i;
            switch (ZOrderCmd)
            {
                case MsoZOrderCmd.msoBringToFront: j = list.Count - 1; break;
                case MsoZOrderCmd.msoSendToBack: j = 0; break;
                case MsoZOrderCmd.msoBringForward: j = Math.Min(i + 1, list.Count - 1); break;
                case MsoZOrderCmd.msoSendBackward: j = Math.Max(i - 1, 0); break;
            }
            list.RemoveAt(i);
            list.Insert(j, this);
        }

        // ---- geometry ---------------------------------------------------------------------------

        public float Left { get { Box(out var l, out _, out _, out _); return l; } set => Translate(value - Left, 0); }
        public float Top { get { Box(out _, out var t, out _, out _); return t; } set => Translate(0, value - Top); }
        public float Width { get { Box(out _, out _, out var w, out _); return w; } set => Resize(value, null); }
        public float Height { get { Box(out _, out _, out _, out var h); return h; } set => Resize(null, value); }

        /// <summary>Degrees clockwise, 0 to 360; the nodes stay in the unrotated frame.</summary>
        public float Rotation
        {
            get => rotation;
            set => rotation = ((value % 360f) + 360f) % 360f;
        }

        public MsoTriState HorizontalFlip => hFlip;
        public MsoTriState VerticalFlip => vFlip;

        /// <summary>The unrotated bounding box: of the nodes, of the items of a group, or the stored box.</summary>
        internal void Box(out float l, out float t, out float w, out float h)
        {
            if (type == MsoShapeType.msoGroup && items != null && items.Count > 0)
            {
                float r = float.MinValue, b = float.MinValue;
                l = t = float.MaxValue;
                foreach (var i in items)
                {
                    i.Box(out var il, out var it, out var iw, out var ih);
                    l = Math.Min(l, il); t = Math.Min(t, it); r = Math.Max(r, il + iw); b = Math.Max(b, it + ih);
                }
                w = r - l; h = b - t;
            }
            else if (nodes != null && nodes.Count > 0)
            {
                Outline.Bounds(nodes, out l, out t, out var r, out var b);
                w = r - l; h = b - t;
            }
            else
            {
                l = left; t = top; w = width; h = height;
            }
        }

        internal void Translate(float dx, float dy)
        {
            if (dx == 0 && dy == 0) return;
            if (type == MsoShapeType.msoGroup && items != null) foreach (var i in items) i.Translate(dx, dy);
            else if (nodes != null) foreach (var n in nodes) { n.X += dx; n.Y += dy; }
            else { left += dx; top += dy; }
        }

        /// <summary>Scales about the point (ox, oy), as sizing the shape from its left/top edge does.</summary>
        internal void Scale(float sx, float sy, float ox, float oy)
        {
            if (type == MsoShapeType.msoGroup && items != null) foreach (var i in items) i.Scale(sx, sy, ox, oy);
            else if (nodes != null) foreach (var n in nodes) { n.X = ox + (n.X - ox) * sx; n.Y = oy + (n.Y - oy) * sy; }
            else
            {
                left = ox + (left - ox) * sx; top = oy + (top - oy) * sy;
                width *= sx; height *= sy;
            }
        }

        /// <summary>Width/Height set: from the left/top edge, both ways when the aspect ratio is locked.</summary>
        void Resize(float? newWidth, float? newHeight)
        {
            Box(out var l, out var t, out var w, out var h);
            bool keepRatio = LockAspectRatio == MsoTriState.msoTrue;
            if (nodes == null && type != MsoShapeType.msoGroup)
            {
                // a box: sizes are set, so a box of size 0 can grow too
                if (newWidth.HasValue)
                {
                    if (keepRatio && w != 0) height = h * newWidth.Value / w;
                    width = newWidth.Value;
                }
                if (newHeight.HasValue)
                {
                    if (keepRatio && h != 0) width = w * newHeight.Value / h;
                    height = newHeight.Value;
                }
                return;
            }
            float sx = newWidth.HasValue ? (w == 0 ? 1 : newWidth.Value / w) : 1;
            float sy = newHeight.HasValue ? (h == 0 ? 1 : newHeight.Value / h) : 1;
            if (keepRatio) { if (newWidth.HasValue) sy = sx; else sx = sy; }
            Scale(sx, sy, l, t);
        }

        /// <summary>Sets the box and flips of a line from its two ends.</summary>
        internal void SetLineEnds(float bx, float by, float ex, float ey)
        {
            left = Math.Min(bx, ex); top = Math.Min(by, ey);
            width = Math.Abs(ex - bx); height = Math.Abs(ey - by);
            hFlip = bx > ex ? MsoTriState.msoTrue : MsoTriState.msoFalse;
            vFlip = by > ey ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        }

        /// <summary>Mirrors the shape about its centre and toggles the flip; the nodes report the mirrored path.</summary>
        public void Flip(MsoFlipCmd FlipCmd)
        {
            bool horizontal = FlipCmd == MsoFlipCmd.msoFlipHorizontal;
            Box(out var l, out var t, out var w, out var h);
            if (type == MsoShapeType.msoGroup && items != null)
            {
                foreach (var i in items)
                {
                    i.Box(out var il, out var it, out var iw, out var ih);
                    if (horizontal) i.Translate((2 * l + w - iw - il) - il, 0);
                    else i.Translate(0, (2 * t + h - ih - it) - it);
                    i.Flip(FlipCmd);
                }
            }
            else if (nodes != null)
            {
                foreach (var n in nodes)
                {
                    if (horizontal) n.X = 2 * l + w - n.X;
                    else n.Y = 2 * t + h - n.Y;
                }
            }
            if (horizontal) hFlip = hFlip == MsoTriState.msoTrue ? MsoTriState.msoFalse : MsoTriState.msoTrue;
            else vFlip = vFlip == MsoTriState.msoTrue ? MsoTriState.msoFalse : MsoTriState.msoTrue;
            if (rotation != 0) rotation = 360f - rotation;
        }

        // ---- nodes ------------------------------------------------------------------------------

        public ShapeNodes Nodes => new PpShapeNodes(this);

        /// <summary>The nodes as Office reports them now: the stored path, or the outline of the box.</summary>
        internal List<PpShapeNode> CurrentNodes()
        {
            if (nodes != null) return nodes;
            if (type == MsoShapeType.msoGroup) return new List<PpShapeNode>();
            if (type == MsoShapeType.msoLine)
            {
                float bx = hFlip == MsoTriState.msoTrue ? left + width : left, ex = hFlip == MsoTriState.msoTrue ? left : left + width;
                float by = vFlip == MsoTriState.msoTrue ? top + height : top, ey = vFlip == MsoTriState.msoTrue ? top : top + height;
                return new List<PpShapeNode>
                {
                    new PpShapeNode(bx, by, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto),
                    new PpShapeNode(ex, ey, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto)
                };
            }
            var ast = type == MsoShapeType.msoAutoShape ? autoShapeType : MsoAutoShapeType.msoShapeRectangle;
            return Outline.Of(ast, left, top, width, height, hFlip == MsoTriState.msoTrue, vFlip == MsoTriState.msoTrue, adjustments);
        }

        /// <summary>Before a node edit: the outline becomes the stored path.</summary>
        internal List<PpShapeNode> EditableNodes()
        {
            if (type == MsoShapeType.msoGroup) throw Deck.Error("ShapeNodes : This member cannot be accessed for a group.");
            if (nodes == null) nodes = CurrentNodes().Select(n => n.Clone()).ToList();
            return nodes;
        }

        /// <summary>After a node edit: an auto shape becomes a freeform; a line stays a line while it has two nodes.</summary>
        internal void NodesEdited()
        {
            if (type == MsoShapeType.msoAutoShape)
            {
                type = MsoShapeType.msoFreeform;
                autoShapeType = MsoAutoShapeType.msoShapeNotPrimitive;
                adjustments = new List<float>();
            }
            else if (type == MsoShapeType.msoLine)
            {
                if (nodes.Count == 2 && nodes[1].Segment == MsoSegmentType.msoSegmentLine)
                {
                    SetLineEnds(nodes[0].X, nodes[0].Y, nodes[1].X, nodes[1].Y);
                    nodes = null;
                }
                else
                {
                    type = MsoShapeType.msoFreeform;
                    autoShapeType = MsoAutoShapeType.msoShapeNotPrimitive;
                }
            }
        }

        public Adjustments Adjustments => new PpAdjustments(this);

        // ---- formats ----------------------------------------------------------------------------

        public FillFormat Fill => fill;
        public LineFormat Line => line;

        public MsoTriState HasTextFrame =>
            type == MsoShapeType.msoAutoShape || type == MsoShapeType.msoFreeform || type == MsoShapeType.msoTextBox || type == MsoShapeType.msoPlaceholder
                ? MsoTriState.msoTrue : MsoTriState.msoFalse;

        /// <summary>The text of the shape (made on first use for shapes without one).</summary>
        internal PpTextFrame2 TextStore
        {
            get
            {
                if (text == null) { text = new PpTextFrame2(); text.Bind(this); }
                return text;
            }
        }

        public TextFrame TextFrame => new PpTextFrame(TextStore);
        public TextFrame2 TextFrame2 => TextStore;

        public GroupShapes GroupItems
        {
            get
            {
                if (type != MsoShapeType.msoGroup) throw Deck.Error("Shape.GroupItems : This member can only be accessed for a group.");
                return new PpGroupShapes(this);
            }
        }

        public PictureFormat PictureFormat
        {
            get
            {
                if (picture == null) picture = new PpPictureFormat();
                picture.shape = this;
                return picture;
            }
        }

        public PlaceholderFormat PlaceholderFormat
        {
            get
            {
                if (type != MsoShapeType.msoPlaceholder) throw Deck.Error("Shape.PlaceholderFormat : This shape is not a placeholder.");
                return new PpPlaceholderFormat(this);
            }
        }

        /// <summary>The picture's bytes (kept from when it was added, else read from its file).</summary>
        internal byte[] PictureBytes() => pictureData ?? (pictureFile != null && System.IO.File.Exists(pictureFile) ? System.IO.File.ReadAllBytes(pictureFile) : null);

        /// <summary>Picks up fill, line and text font for Apply.</summary>
        public void PickUp()
        {
            var app = App ?? throw Deck.Error("Shape.PickUp : Invalid request.");
            // Only fill, line and the text font are picked up in this stub; PowerPoint's PickUp
            // also carries other formatting, such as shadow and effects, to Apply.
            app.pickedUp = new PpShape { fill = Deck.Clone(fill), line = Deck.Clone(line), text = text == null ? null : Deck.Clone(text) };
            app.pickedUp.fill.pictureData = fill.pictureData;
        }

        /// <summary>Applies what PickUp picked up: fill, line and text font (the text itself stays).</summary>
        public void Apply()
        {
            var p = App?.pickedUp ?? throw Deck.Error("Shape.Apply : Invalid request.  Nothing has been picked up.");
            fill = Deck.Clone(p.fill);
            fill.pictureData = p.fill.pictureData;
            line = Deck.Clone(p.line);
            if (p.text != null && HasTextFrame == MsoTriState.msoTrue)
            {
                TextStore.font = Deck.Clone(p.text.font);
                text.Bind(this);
            }
            Bind(host, group);
        }

        // ---- whole shape ------------------------------------------------------------------------

        public void Delete()
        {
            var list = Container;
            if (!list.Contains(this)) return;
            DeleteEffects();
            list.Remove(this);
            // As in Office, a slide placeholder holding text or a picture leaves itself empty, last on the slide.
            if (type == MsoShapeType.msoPlaceholder && group == null && host is PpSlide && !IsEmptyPlaceholder)
            {
                var empty = NewPlaceholder(host, placeholderType, left, top, width, height);
                list.Add(empty);
                empty.Bind(host, null);
            }
            var g = group;
            if (g != null && g.items.Count == 0) g.Delete();
            Window?.Forget(this);
        }

        public ShapeRange Duplicate() => new PpShapeRange(new List<PpShape> { DuplicateOne() });

        /// <summary>A copy on top of the slide's shapes, offset 10 points right and down, with a new name and id.</summary>
        internal PpShape DuplicateOne()
        {
            var copy = Deck.Clone(this);
            var h = TopLevel.host;
            int id = NewId(h);
            foreach (var x in new[] { copy }.Concat(copy.AllMembers())) x.Id = id++;
            copy.Name = BaseName() + " " + (copy.Id - 1);
            CopyMedia(this, copy);
            h.ShapeList.Add(copy);
            copy.Bind(h, null);
            copy.Translate(10, 10);
            return copy;
        }

        /// <summary>Copies the picture bytes kept in memory (not in the deck format) from a shape to its copy.</summary>
        internal static void CopyMedia(PpShape from, PpShape to)
        {
            to.pictureData = from.pictureData;
            to.fill.pictureData = from.fill.pictureData;
            if (from.items != null && to.items != null)
                for (int i = 0; i < Math.Min(from.items.Count, to.items.Count); i++) CopyMedia(from.items[i], to.items[i]);
        }

        /// <summary>The name Office gives a new shape of this kind, without its number.</summary>
        internal string BaseName()
        {
            switch (type)
            {
                case MsoShapeType.msoAutoShape: return Outline.BaseName(autoShapeType);
                case MsoShapeType.msoFreeform: return "Freeform";
                case MsoShapeType.msoLine: return "Straight Connector";
                case MsoShapeType.msoTextBox: return "TextBox";
                case MsoShapeType.msoPicture: return "Picture";
                case MsoShapeType.msoGroup: return "Group";
                case MsoShapeType.msoPlaceholder: return PlaceholderName(placeholderType);
                default: return "Shape";
            }
        }

        public void Select(MsoTriState Replace = MsoTriState.msoTrue)
        {
            var w = Window ?? throw Deck.Error("Shape.Select : Invalid request.  To select a shape, its view must be active.");
            if (w.current != TopLevel.host) throw Deck.Error("Shape.Select : Invalid request.  To select a shape, its view must be active.");
            w.SelectShape(this, Replace != MsoTriState.msoFalse);
        }

        /// <summary>Breaks a group into its items, which take its place in the z-order.</summary>
        public ShapeRange Ungroup()
        {
            if (type != MsoShapeType.msoGroup) throw Deck.Error("Shape.Ungroup : This member can only be accessed for a group.");
            var list = Container;
            int pos = list.IndexOf(this);
            list.RemoveAt(pos);
            list.InsertRange(pos, items);
            foreach (var i in items) i.Bind(host, group);
            var members = items.ToList();
            Window?.Replace(new[] { this }, members);
            return new PpShapeRange(members);
        }

        /// <summary>Shape-to-fit-text: a plain estimate of the text's size (character width 0.55 em, a full em for CJK; lines 1.2 em).</summary>
        internal void FitText()
        {
            if (text == null || text.autoSize != MsoAutoSize.msoAutoSizeShapeToFitText || host == null) return;
            if (type == MsoShapeType.msoGroup || type == MsoShapeType.msoLine || type == MsoShapeType.msoPicture) return;
            // Sizes come from a count of characters times a fixed share of the font size, with no
            // font metrics, kerning or word breaks; PowerPoint lays the text out with the real
            // font, so the width and height it gives can differ from these.
            float size = text.font.size, lineH = size * 1.2f;
            float mw = text.MarginLeft + text.MarginRight, mh = text.MarginTop + text.MarginBottom;
            var lines = text.text.Split('\r', '\n', '\v');
            float TextWidth(string s) => s.Sum(c => c >= 0x2E80 ? size : size * 0.55f);
            Box(out _, out _, out var w, out var h);
            float newW = w, newH;
            if (text.wordWrap == MsoTriState.msoFalse)
            {
                newW = lines.Max(TextWidth) + mw;
                newH = lines.Length * lineH + mh;
            }
            else
            {
                float avail = w - mw;
                int count = 0;
                foreach (var l in lines)
                {
                    // greedy wrap by characters; a line holds at least one character
                    float cur = 0;
                    count++;
                    foreach (char c in l)
                    {
                        float cw = TextWidth(c.ToString());
                        if (cur > 0 && cur + cw > avail + 1e-3f) { count++; cur = cw; }
                        else cur += cw;
                    }
                }
                newH = count * lineH + mh;
            }
            var keep = LockAspectRatio;
            LockAspectRatio = MsoTriState.msoFalse;
            if (newW != w) Width = newW;
            if (newH != h) Height = newH;
            LockAspectRatio = keep;
        }
    }
}
