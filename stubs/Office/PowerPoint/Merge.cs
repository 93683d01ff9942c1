// Stand-in for PowerPoint: ShapeRange.MergeShapes (union, combine, intersect, subtract, fragment). The
// outlines (curves flattened, rotation applied; a text box gives its glyphs) go to Clipper2; the result
// is freeforms of closed sub-paths with the primary shape's fill and line, at its z-position, the
// sources deleted and the result selected. An empty result leaves no shape.
using System;
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace PowerPointStandIn
{
    public partial class PpShapeRange
    {
        const int Precision = 3;

        public void MergeShapes(MsoMergeCmd MergeCmd, Shape PrimaryShape = null)
        {
            var sources = items.Distinct().ToList();
            var primary = PrimaryShape as PpShape ?? sources.FirstOrDefault();
            if (sources.Count < 2 || !sources.Contains(primary) || sources.Any(s => s.host != primary.host))
                throw Deck.Error("ShapeRange.MergeShapes : Invalid request.  Select two or more shapes on one slide.");
            var others = sources.Where(s => s != primary).ToList();
            var outline = sources.ToDictionary(s => s, Polygons);
            var results = new List<PathsD>();
            switch (MergeCmd)
            {
                case MsoMergeCmd.msoMergeUnion:
                    results.Add(Clipper.Union(new PathsD(sources.SelectMany(s => outline[s])), FillRule.NonZero));
                    break;
                case MsoMergeCmd.msoMergeCombine:
                {
                    var r = outline[primary];
                    foreach (var s in others) r = Clipper.Xor(r, outline[s], FillRule.NonZero, Precision);
                    results.Add(r);
                    break;
                }
                case MsoMergeCmd.msoMergeIntersect:
                {
                    var r = outline[primary];
                    foreach (var s in others) r = Clipper.Intersect(r, outline[s], FillRule.NonZero, Precision);
                    results.Add(r);
                    break;
                }
                case MsoMergeCmd.msoMergeSubtract:
                {
                    var r = outline[primary];
                    foreach (var s in others) r = Clipper.Difference(r, outline[s], FillRule.NonZero, Precision);
                    results.Add(r);
                    break;
                }
                default:
                {
                    // fragment: every region bounded by the outlines, each piece apart
                    var pieces = new List<PathsD> { outline[primary] };
                    foreach (var s in others)
                    {
                        var next = new List<PathsD>();
                        foreach (var p in pieces)
                        {
                            next.Add(Clipper.Intersect(p, outline[s], FillRule.NonZero, Precision));
                            next.Add(Clipper.Difference(p, outline[s], FillRule.NonZero, Precision));
                        }
                        next.Add(Clipper.Difference(outline[s], Clipper.Union(new PathsD(pieces.SelectMany(p => p)), FillRule.NonZero), FillRule.NonZero, Precision));
                        pieces = next;
                    }
                    foreach (var p in pieces) results.AddRange(Islands(p));
                    break;
                }
            }
            var list = primary.host.ShapeList;
            int at = list.IndexOf(primary) - sources.Count(s => list.IndexOf(s) < list.IndexOf(primary));
            var created = new List<PpShape>();
            foreach (var paths in results.Where(r => r.Count > 0 && Math.Abs(Clipper.Area(r)) > 1e-6))
            {
                // Each result holds only straight segments, because curves were cut into 16 lines
                // before clipping. PowerPoint's merged freeforms keep their curves.
                var shape = PpShape.NewShape(MsoShapeType.msoFreeform, MsoAutoShapeType.msoShapeNotPrimitive, 0, 0, 0, 0);
                shape.nodes = new List<PpShapeNode>();
                foreach (var path in paths)
                {
                    int start = shape.nodes.Count;
                    foreach (var p in path)
                        shape.nodes.Add(new PpShapeNode((float)p.x, (float)p.y, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner) { NewPath = start > 0 && shape.nodes.Count == start });
                    shape.nodes.Add(new PpShapeNode(shape.nodes[start].X, shape.nodes[start].Y, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner));
                }
                shape.fill = Deck.Clone(primary.fill);
                shape.fill.pictureData = primary.fill.pictureData;
                shape.line = Deck.Clone(primary.line);
                created.Add(shape);
            }
            var window = primary.Window;
            foreach (var s in sources) s.Delete();
            at = Math.Max(0, Math.Min(at, list.Count));
            foreach (var s in created)
            {
                s.Id = PpShape.NewId(primary.host);
                s.Name = "Freeform " + (s.Id - 1);
                list.Insert(at++, s);
                s.Bind(primary.host, null);
            }
            if (window != null && window.current == primary.host && created.Count > 0) window.SetShapes(created, new List<PpShape>());
        }

        /// <summary>The filled area of a shape as polygons in slide points (its sub-paths filled even-odd).</summary>
        static PathsD Polygons(PpShape s)
        {
            var paths = new PathsD();
            if (s.type == MsoShapeType.msoGroup)
            {
                foreach (var i in s.AllMembers().Where(i => i.type != MsoShapeType.msoGroup)) paths.AddRange(Polygons(i));
                return Clipper.Union(paths, FillRule.NonZero);
            }
            bool text = (s.type == MsoShapeType.msoTextBox || s.type == MsoShapeType.msoPlaceholder) && s.text != null && s.text.text.Trim().Length > 0;
            foreach (var nodes in text ? Painter.Glyphs(s) : new List<List<PpShapeNode>> { s.CurrentNodes() })
                paths.AddRange(Flatten(Painter.Rotated(s, nodes)));
            return Clipper.Union(paths, FillRule.EvenOdd);
        }

        /// <summary>Each sub-path as a polygon, curves cut into 16 lines.</summary>
        static PathsD Flatten(List<PpShapeNode> n)
        {
            var paths = new PathsD();
            var roles = Outline.Roles(n);
            PathD cur = null;
            for (int i = 0; i < n.Count; i++)
            {
                if (roles[i] == Outline.Start)
                {
                    cur = new PathD();
                    paths.Add(cur);
                    cur.Add(new PointD(n[i].X, n[i].Y));
                }
                else if (roles[i] == Outline.Control1)
                {
                    var p0 = n[i - 1]; var c1 = n[i]; var c2 = n[i + 1]; var p3 = n[i + 2];
                    for (int k = 1; k <= 16; k++)
                    {
                        double t = k / 16.0, u = 1 - t;
                        cur.Add(new PointD(u * u * u * p0.X + 3 * u * u * t * c1.X + 3 * u * t * t * c2.X + t * t * t * p3.X,
                            u * u * u * p0.Y + 3 * u * u * t * c1.Y + 3 * u * t * t * c2.Y + t * t * t * p3.Y));
                    }
                    i += 2;
                }
                else cur.Add(new PointD(n[i].X, n[i].Y));
            }
            return new PathsD(paths.Where(p => p.Count >= 3));
        }

        /// <summary>The separate regions of an area: each outer polygon with its holes.</summary>
        static IEnumerable<PathsD> Islands(PathsD area)
        {
            var tree = new PolyTreeD();
            var c = new ClipperD(Precision);
            c.AddSubject(area);
            c.Execute(ClipType.Union, FillRule.NonZero, tree);
            var result = new List<PathsD>();
            void Walk(PolyPathD outer)
            {
                var island = new PathsD { outer.Polygon };
                for (int i = 0; i < outer.Count; i++)
                {
                    var hole = outer[i];
                    island.Add(hole.Polygon);
                    for (int j = 0; j < hole.Count; j++) Walk(hole[j]);
                }
                result.Add(island);
            }
            for (int i = 0; i < tree.Count; i++) Walk((PolyPathD)tree[i]);
            return result;
        }
    }
}
