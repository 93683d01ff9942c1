// Stand-in for PowerPoint: the shape collections (Shapes of a slide or layout, ShapeRange, a group's
// GroupItems) and the FreeformBuilder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace PowerPointStandIn
{
    public partial class PpShapes : Shapes
    {
        internal readonly IShapeHost host;
        internal PpShapes(IShapeHost host) { this.host = host; }

        public int Count => host.ShapeList.Count;
        public Shape this[object Index] => Deck.Find(host.ShapeList, Index, s => s.Name, "Shapes");
        public IEnumerator GetEnumerator() => host.ShapeList.ToList().GetEnumerator();

        /// <summary>Shapes by index, name or an array of them; no argument: all shapes.</summary>
        public ShapeRange Range(object Index = null)
        {
            var list = host.ShapeList;
            if (Index == null || Index == Type.Missing) return new PpShapeRange(list.ToList());
            if (Index is Array a && !(Index is string))
                return new PpShapeRange(a.Cast<object>().Select(i => Deck.Find(list, i, s => s.Name, "Shapes")).ToList());
            return new PpShapeRange(new List<PpShape> { Deck.Find(list, Index, s => s.Name, "Shapes") });
        }

        public FreeformBuilder BuildFreeform(MsoEditingType EditingType, float X1, float Y1)
        {
            return new PpFreeformBuilder(host, EditingType, X1, Y1);
        }

        public Shape AddShape(MsoAutoShapeType Type, float Left, float Top, float Width, float Height)
        {
            var s = PpShape.NewShape(MsoShapeType.msoAutoShape, Type, Left, Top, Width, Height);
            s.adjustments = Outline.DefaultAdjustments(Type);
            return Add(s, Outline.BaseName(Type));
        }

        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
        {
            var s = PpShape.NewShape(MsoShapeType.msoTextBox, MsoAutoShapeType.msoShapeRectangle, Left, Top, Width, Height);
            s.fill.Visible = MsoTriState.msoFalse;
            s.line.Visible = MsoTriState.msoFalse;
            s.text.orientation = Orientation;
            s.text.autoSize = MsoAutoSize.msoAutoSizeShapeToFitText;
            s.text.font.fill.fore.rgb = 0;
            return Add(s, "TextBox");
        }

        public Shape AddLine(float BeginX, float BeginY, float EndX, float EndY)
        {
            var s = PpShape.NewShape(MsoShapeType.msoLine, MsoAutoShapeType.msoShapeMixed, 0, 0, 0, 0);
            s.SetLineEnds(BeginX, BeginY, EndX, EndY);
            s.fill.Visible = MsoTriState.msoFalse;
            s.line.Weight = 0.5f;
            s.text = null;
            return Add(s, "Straight Connector");
        }

        /// <summary>A picture; a width or height of -1 takes the image's own size (pixels at its resolution, 96 dpi if none).</summary>
        public Shape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width = -1f, float Height = -1f)
        {
            if (!System.IO.File.Exists(FileName)) throw Deck.Error("Shapes.AddPicture : The specified file wasn't found.");
            // LinkToFile and SaveWithDocument are ignored in this stub, which always reads the
            // file's bytes and keeps them with the shape; PowerPoint links or embeds the picture
            // according to these arguments and fails when both are msoFalse.
            byte[] data = System.IO.File.ReadAllBytes(FileName);
            if (Width < 0 || Height < 0)
            {
                using (var ms = new System.IO.MemoryStream(data))
                using (var img = System.Drawing.Image.FromStream(ms))
                {
                    float dx = img.HorizontalResolution > 0 ? img.HorizontalResolution : 96f;
                    float dy = img.VerticalResolution > 0 ? img.VerticalResolution : 96f;
                    if (Width < 0) Width = img.Width * 72f / dx;
                    if (Height < 0) Height = img.Height * 72f / dy;
                }
            }
            var s = PpShape.NewShape(MsoShapeType.msoPicture, MsoAutoShapeType.msoShapeRectangle, Left, Top, Width, Height);
            s.fill.Visible = MsoTriState.msoFalse;
            s.line.Visible = MsoTriState.msoFalse;
            s.text = null;
            s.pictureFile = FileName;
            s.pictureData = data;
            s.picture = new PpPictureFormat();
            s.LockAspectRatio = MsoTriState.msoTrue;
            return Add(s, "Picture");
        }

        /// <summary>A placeholder; -1 for a position or size takes the default place of its type.</summary>
        public Shape AddPlaceholder(PpPlaceholderType Type, float Left = -1f, float Top = -1f, float Width = -1f, float Height = -1f)
        {
            var s = PpShape.NewPlaceholder(host, Type, Left, Top, Width, Height);
            host.ShapeList.Add(s);
            s.Bind(host, null);
            return s;
        }

        internal PpShape Add(PpShape s, string baseName)
        {
            s.Id = PpShape.NewId(host);
            s.Name = baseName + " " + (s.Id - 1);
            host.ShapeList.Add(s);
            s.Bind(host, null);
            return s;
        }
    }

    public partial class PpShapeRange : ShapeRange
    {
        internal readonly List<PpShape> items;
        /// <summary>Set for Slide.Background: the range whose Fill is that slide's background fill.</summary>
        internal PpSlide backgroundOf;

        internal PpShapeRange(List<PpShape> items) { this.items = items; }

        public int Count => items.Count;
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public Shape this[object Index] => Item(Index);
        public Shape Item(object Index) => Deck.Find(items, Index, s => s.Name, "ShapeRange");
        public IEnumerator GetEnumerator() => items.ToList().GetEnumerator();

        /// <summary>The fill of the slide background, or of the range's first shape.</summary>
        public FillFormat Fill
        {
            get
            {
                if (backgroundOf != null) return backgroundOf.background;
                if (items.Count == 0) throw Deck.Error("ShapeRange.Fill : Invalid request.");
                // This stub returns only the first shape's fill, so a setting made through it
                // changes that one shape; PowerPoint's ShapeRange.Fill applies a setting to every
                // shape in the range.
                return items[0].fill;
            }
        }

        /// <summary>Groups the shapes (top-level shapes of one slide) into a new group, placed where the topmost of them was.</summary>
        public Shape Group()
        {
            if (items.Count < 2) throw Deck.Error("ShapeRange.Group : This member can only be accessed for a group.");
            var host = items[0].host;
            if (items.Any(s => s.group != null || s.host != host)) throw Deck.Error("ShapeRange.Group : Invalid request.");
            var list = host.ShapeList;
            var ordered = items.Distinct().OrderBy(s => list.IndexOf(s)).ToList();
            int pos = list.IndexOf(ordered.Last()) - (ordered.Count - 1);
            int id = PpShape.NewId(host); // before the items leave the list: a new id, not one of theirs
            foreach (var s in ordered) list.Remove(s);
            var g = PpShape.NewGroup(ordered);
            g.Id = id;
            g.Name = "Group " + (g.Id - 1);
            list.Insert(pos, g);
            g.Bind(host, null);
            g.Window?.Replace(ordered, new[] { g });
            return g;
        }

        public ShapeRange Duplicate()
        {
            return new PpShapeRange(items.Select(s => s.DuplicateOne()).ToList());
        }

        public void Delete()
        {
            foreach (var s in items.ToList()) s.Delete();
        }

        /// <summary>Lines the shapes up on the range's bounds (msoFalse) or on the slide (msoTrue).</summary>
        public void Align(MsoAlignCmd AlignCmd, MsoTriState RelativeTo)
        {
            if (items.Count == 0) return;
            float l, t, r, b;
            if (RelativeTo == MsoTriState.msoTrue)
            {
                var ps = items[0].host.Presentation.pageSetup;
                l = 0; t = 0; r = ps.SlideWidth; b = ps.SlideHeight;
            }
            else
            {
                l = items.Min(s => s.Left); t = items.Min(s => s.Top);
                r = items.Max(s => s.Left + s.Width); b = items.Max(s => s.Top + s.Height);
            }
            foreach (var s in items)
            {
                switch (AlignCmd)
                {
                    case MsoAlignCmd.msoAlignLefts: s.Left = l; break;
                    case MsoAlignCmd.msoAlignCenters: s.Left = (l + r) / 2 - s.Width / 2; break;
                    case MsoAlignCmd.msoAlignRights: s.Left = r - s.Width; break;
                    case MsoAlignCmd.msoAlignTops: s.Top = t; break;
                    case MsoAlignCmd.msoAlignMiddles: s.Top = (t + b) / 2 - s.Height / 2; break;
                    case MsoAlignCmd.msoAlignBottoms: s.Top = b - s.Height; break;
                }
            }
        }
    }

    /// <summary>The items of a group as Office gives them: every shape inside it, nested groups flattened.</summary>
    public partial class PpGroupShapes : GroupShapes
    {
        readonly PpShape group;
        internal PpGroupShapes(PpShape group) { this.group = group; }

        List<PpShape> Leaves => group.AllMembers().Where(s => s.type != MsoShapeType.msoGroup).ToList();

        public int Count => Leaves.Count;
        public Shape this[object Index] => Deck.Find(Leaves, Index, s => s.Name, "GroupShapes");
        public IEnumerator GetEnumerator() => Leaves.GetEnumerator();
    }

    public partial class PpFreeformBuilder : FreeformBuilder
    {
        readonly IShapeHost host;
        readonly List<PpShapeNode> nodes = new List<PpShapeNode>();

        internal PpFreeformBuilder(IShapeHost host, MsoEditingType editingType, float x1, float y1)
        {
            this.host = host;
            nodes.Add(new PpShapeNode(x1, y1, MsoSegmentType.msoSegmentLine, editingType));
        }

        /// <summary>A line to (X1, Y1), or a curve: with msoEditingCorner through the control points (X1, Y1), (X2, Y2) to (X3, Y3), otherwise to (X1, Y1) with control points at thirds.</summary>
        public void AddNodes(MsoSegmentType SegmentType, MsoEditingType EditingType, float X1, float Y1, float X2 = 0f, float Y2 = 0f, float X3 = 0f, float Y3 = 0f)
        {
            nodes.InsertRange(nodes.Count, Outline.NewSegment(nodes[nodes.Count - 1], SegmentType, EditingType, X1, Y1, X2, Y2, X3, Y3));
        }

        public Shape ConvertToShape()
        {
            if (nodes.Count < 2) throw Deck.Error("FreeformBuilder.ConvertToShape : A freeform needs at least two nodes.");
            var s = PpShape.NewShape(MsoShapeType.msoFreeform, MsoAutoShapeType.msoShapeNotPrimitive, 0, 0, 0, 0);
            s.nodes = nodes.Select(n => n.Clone()).ToList();
            return new PpShapes(host).Add(s, "Freeform");
        }
    }
}
