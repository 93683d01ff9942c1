// Stand-in for PowerPoint: the nodes of a shape's path (ShapeNodes, ShapeNode), the adjustments of an
// auto shape, and the outlines of auto shapes as nodes.
//
// Node conventions (as Office reports them, and as the add-in reads them):
// - node 1 starts the path (segment type line); a line segment is one node (msoSegmentLine);
//   a curve segment is a node triple control 1, control 2, end, each msoSegmentCurve. So the
//   segment from node i to the next vertex is a curve when Nodes[i + 1] is msoSegmentCurve.
// - a closed path ends with a node at its first node's position (an auto shape's outline too).
// - Insert(i, ...) inserts after node i (after the whole triple when i is a control node); a curve
//   with msoEditingCorner takes its two control points and end point, otherwise only its end point
//   (control points at thirds). Delete(i) of a node of a curve triple removes the whole triple;
//   deleting the first node makes the next vertex the start. SetSegmentType(i) changes the segment
//   node i belongs to (for the first node: the segment after it); line -> curve adds two control
//   nodes at thirds, curve -> line removes them. SetPosition moves that node only.
// - Points is a 1-based float[1..1, 1..2]: [1,1] = x, [1,2] = y, in slide points, unrotated frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;

namespace PowerPointStandIn
{
    [JsonObject(MemberSerialization.OptIn)]
    public partial class PpShapeNode : ShapeNode
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)] internal float X;
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)] internal float Y;
        [JsonProperty("SegmentType", DefaultValueHandling = DefaultValueHandling.Include)] internal MsoSegmentType Segment;
        [JsonProperty("EditingType", DefaultValueHandling = DefaultValueHandling.Include)] internal MsoEditingType Editing;
        /// <summary>The node starts a further sub-path (a moveTo after the first one).</summary>
        [JsonProperty("NewPath", DefaultValueHandling = DefaultValueHandling.Ignore)] internal bool NewPath;

        internal PpShapeNode() { }

        internal PpShapeNode(float x, float y, MsoSegmentType segment, MsoEditingType editing)
        {
            X = x; Y = y; Segment = segment; Editing = editing;
        }

        public MsoSegmentType SegmentType => Segment;
        public MsoEditingType EditingType => Editing;

        /// <summary>The node's position as a 1-based float[1..1, 1..2].</summary>
        public dynamic Points
        {
            get
            {
                var a = (float[,])Array.CreateInstance(typeof(float), new[] { 1, 2 }, new[] { 1, 1 });
                a[1, 1] = X;
                a[1, 2] = Y;
                return a;
            }
        }

        internal PpShapeNode Clone() => (PpShapeNode)MemberwiseClone();
    }

    public partial class PpShapeNodes : ShapeNodes
    {
        readonly PpShape shape;
        internal PpShapeNodes(PpShape shape) { this.shape = shape; }

        /// <summary>The shape the nodes belong to.</summary>
        public dynamic Parent => shape;
        public int Count => shape.CurrentNodes().Count;
        public ShapeNode this[object Index] => Deck.Find(shape.CurrentNodes(), Index, n => null, "ShapeNodes");
        public IEnumerator GetEnumerator() => shape.CurrentNodes().ToList().GetEnumerator();

        public void Insert(int Index, MsoSegmentType SegmentType, MsoEditingType EditingType, float X1, float Y1, float X2 = 0f, float Y2 = 0f, float X3 = 0f, float Y3 = 0f)
        {
            var n = shape.EditableNodes();
            int at = Math.Max(0, Math.Min(Index, n.Count));
            if (at > 0)
            {
                var roles = Outline.Roles(n);
                if (roles[at - 1] == Outline.Control1) at += 2;
                else if (roles[at - 1] == Outline.Control2) at += 1;
            }
            var prev = at > 0 ? n[at - 1] : new PpShapeNode(X1, Y1, MsoSegmentType.msoSegmentLine, EditingType);
            n.InsertRange(at, Outline.NewSegment(prev, SegmentType, EditingType, X1, Y1, X2, Y2, X3, Y3));
            shape.NodesEdited();
        }

        public void Delete(int Index)
        {
            var n = shape.EditableNodes();
            Check(n, Index);
            int k = Index - 1;
            var roles = Outline.Roles(n);
            switch (roles[k])
            {
                case Outline.Control1: n.RemoveRange(k, 3); break;
                case Outline.Control2: n.RemoveRange(k - 1, 3); break;
                case Outline.CurveEnd: n.RemoveRange(k - 2, 3); break;
                case Outline.LineEnd: n.RemoveAt(k); break;
                default:
                    // the start of a (sub-)path: the next vertex starts it instead
                    bool newPath = n[k].NewPath;
                    n.RemoveAt(k);
                    if (k < n.Count && roles[k + 1] == Outline.Control1) n.RemoveRange(k, 2);
                    if (k < n.Count && !n[k].NewPath)
                    {
                        n[k].Segment = MsoSegmentType.msoSegmentLine;
                        n[k].NewPath = newPath && k > 0;
                    }
                    break;
            }
            if (n.Count > 0) n[0].NewPath = false;
            shape.NodesEdited();
        }

        public void SetPosition(int Index, float X1, float Y1)
        {
            var n = shape.EditableNodes();
            Check(n, Index);
            n[Index - 1].X = X1;
            n[Index - 1].Y = Y1;
            shape.NodesEdited();
        }

        public void SetSegmentType(int Index, MsoSegmentType SegmentType)
        {
            var n = shape.EditableNodes();
            Check(n, Index);
            var roles = Outline.Roles(n);
            int k = Index - 1;
            if (roles[k] == Outline.Start)
            {
                if (k + 1 >= n.Count || n[k + 1].NewPath) return;
                k++;
            }
            int end = roles[k] == Outline.Control1 ? k + 2 : roles[k] == Outline.Control2 ? k + 1 : k;
            bool isCurve = roles[end] == Outline.CurveEnd;
            if (SegmentType == MsoSegmentType.msoSegmentCurve && !isCurve)
            {
                var p = n[end - 1];
                var e = n[end];
                e.Segment = MsoSegmentType.msoSegmentCurve;
                n.InsertRange(end, new[]
                {
                    new PpShapeNode(p.X + (e.X - p.X) / 3, p.Y + (e.Y - p.Y) / 3, MsoSegmentType.msoSegmentCurve, e.Editing),
                    new PpShapeNode(p.X + (e.X - p.X) * 2 / 3, p.Y + (e.Y - p.Y) * 2 / 3, MsoSegmentType.msoSegmentCurve, e.Editing)
                });
            }
            else if (SegmentType == MsoSegmentType.msoSegmentLine && isCurve)
            {
                n[end].Segment = MsoSegmentType.msoSegmentLine;
                n.RemoveRange(end - 2, 2);
            }
            shape.NodesEdited();
        }

        static void Check(List<PpShapeNode> n, int index)
        {
            if (index < 1 || index > n.Count) throw Deck.Error("ShapeNodes (unknown member) : Integer out of range. " + index + " is not in the valid range of 1 to " + n.Count + ".");
        }
    }

    public partial class PpAdjustments : Adjustments
    {
        readonly PpShape shape;
        internal PpAdjustments(PpShape shape) { this.shape = shape; }

        public int Count => shape.adjustments.Count;

        public float this[int Index]
        {
            get
            {
                if (Index < 1 || Index > shape.adjustments.Count) throw Deck.Error("Adjustments (unknown member) : Index out of range.");
                return shape.adjustments[Index - 1];
            }
            set
            {
                if (Index < 1 || Index > shape.adjustments.Count) throw Deck.Error("Adjustments (unknown member) : Index out of range.");
                shape.adjustments[Index - 1] = value;
            }
        }
    }

    /// <summary>Path structure and auto shape outlines.</summary>
    internal static class Outline
    {
        internal const int Start = 0, LineEnd = 1, Control1 = 2, Control2 = 3, CurveEnd = 4;
        const float Kappa = 0.5522848f;

        /// <summary>The role of each node (0-based): start of a (sub-)path, end of a line, or control 1 / control 2 / end of a curve triple.</summary>
        internal static int[] Roles(List<PpShapeNode> n)
        {
            var r = new int[n.Count];
            int i = 0;
            while (i < n.Count)
            {
                if (i == 0 || n[i].NewPath) { r[i++] = Start; continue; }
                if (n[i].Segment == MsoSegmentType.msoSegmentCurve && i + 2 < n.Count)
                {
                    r[i] = Control1; r[i + 1] = Control2; r[i + 2] = CurveEnd;
                    i += 3;
                }
                else r[i++] = LineEnd;
            }
            return r;
        }

        /// <summary>The nodes of a new segment after the vertex prev (AddNodes and Insert).</summary>
        internal static List<PpShapeNode> NewSegment(PpShapeNode prev, MsoSegmentType seg, MsoEditingType edit, float x1, float y1, float x2, float y2, float x3, float y3)
        {
            if (seg == MsoSegmentType.msoSegmentLine)
                return new List<PpShapeNode> { new PpShapeNode(x1, y1, seg, edit) };
            float ex = x1, ey = y1, c1x, c1y, c2x, c2y;
            if (edit == MsoEditingType.msoEditingCorner)
            {
                c1x = x1; c1y = y1; c2x = x2; c2y = y2; ex = x3; ey = y3;
            }
            else
            {
                c1x = prev.X + (ex - prev.X) / 3; c1y = prev.Y + (ey - prev.Y) / 3;
                c2x = prev.X + (ex - prev.X) * 2 / 3; c2y = prev.Y + (ey - prev.Y) * 2 / 3;
            }
            return new List<PpShapeNode>
            {
                new PpShapeNode(c1x, c1y, seg, edit),
                new PpShapeNode(c2x, c2y, seg, edit),
                new PpShapeNode(ex, ey, seg, edit)
            };
        }

        /// <summary>The bounds of the path: its vertices and the extremes of its curves (not the control points).</summary>
        internal static void Bounds(List<PpShapeNode> n, out float l, out float t, out float r, out float b)
        {
            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            var roles = Roles(n);
            for (int i = 0; i < n.Count; i++)
            {
                if (roles[i] == Control1 || roles[i] == Control2) continue;
                minX = Math.Min(minX, n[i].X); maxX = Math.Max(maxX, n[i].X);
                minY = Math.Min(minY, n[i].Y); maxY = Math.Max(maxY, n[i].Y);
                if (roles[i] == CurveEnd && i >= 3)
                {
                    CubicExtremes(n[i - 3].X, n[i - 2].X, n[i - 1].X, n[i].X, ref minX, ref maxX);
                    CubicExtremes(n[i - 3].Y, n[i - 2].Y, n[i - 1].Y, n[i].Y, ref minY, ref maxY);
                }
            }
            l = (float)minX; t = (float)minY; r = (float)maxX; b = (float)maxY;
        }

        static void CubicExtremes(double p0, double p1, double p2, double p3, ref double min, ref double max)
        {
            // B'(t)/3 = a t^2 + b t + c
            double a = p3 - 3 * p2 + 3 * p1 - p0, b = 2 * (p2 - 2 * p1 + p0), c = p1 - p0;
            var roots = new List<double>();
            if (Math.Abs(a) < 1e-12) { if (Math.Abs(b) > 1e-12) roots.Add(-c / b); }
            else
            {
                double d = b * b - 4 * a * c;
                if (d >= 0) { roots.Add((-b + Math.Sqrt(d)) / (2 * a)); roots.Add((-b - Math.Sqrt(d)) / (2 * a)); }
            }
            foreach (var t in roots)
            {
                if (t <= 0 || t >= 1) continue;
                double u = 1 - t;
                double v = u * u * u * p0 + 3 * u * u * t * p1 + 3 * u * t * t * p2 + t * t * t * p3;
                min = Math.Min(min, v); max = Math.Max(max, v);
            }
        }

        /// <summary>Office's default adjustment values of the auto shapes whose outline uses them.</summary>
        internal static List<float> DefaultAdjustments(MsoAutoShapeType t)
        {
            switch (t)
            {
                case MsoAutoShapeType.msoShapeRoundedRectangle:
                case MsoAutoShapeType.msoShapeFlowchartAlternateProcess: return new List<float> { 0.16667f };
                case MsoAutoShapeType.msoShapeIsoscelesTriangle: return new List<float> { 0.5f };
                case MsoAutoShapeType.msoShapeParallelogram:
                case MsoAutoShapeType.msoShapeTrapezoid:
                case MsoAutoShapeType.msoShapeCross: return new List<float> { 0.25f };
                case MsoAutoShapeType.msoShapeHexagon: return new List<float> { 0.25f, 1.1547f };
                case MsoAutoShapeType.msoShapeOctagon: return new List<float> { 0.29289f };
                case MsoAutoShapeType.msoShapePentagon:
                case MsoAutoShapeType.msoShapeChevron: return new List<float> { 0.5f };
                case MsoAutoShapeType.msoShapeRightArrow:
                case MsoAutoShapeType.msoShapeLeftArrow:
                case MsoAutoShapeType.msoShapeUpArrow:
                case MsoAutoShapeType.msoShapeDownArrow: return new List<float> { 0.5f, 0.5f };
                case MsoAutoShapeType.msoShape4pointStar: return new List<float> { 0.125f };
                case MsoAutoShapeType.msoShape5pointStar: return new List<float> { 0.19098f, 1.05146f, 1.10557f };
                case MsoAutoShapeType.msoShape6pointStar: return new List<float> { 0.28868f, 1.15470f };
                case MsoAutoShapeType.msoShape7pointStar: return new List<float> { 0.34601f, 1.02572f, 1.05210f };
                case MsoAutoShapeType.msoShape8pointStar:
                case MsoAutoShapeType.msoShape12pointStar:
                case MsoAutoShapeType.msoShape16pointStar:
                case MsoAutoShapeType.msoShape24pointStar:
                case MsoAutoShapeType.msoShape32pointStar: return new List<float> { 0.375f };
                case MsoAutoShapeType.msoShape10pointStar: return new List<float> { 0.42533f, 1.05146f };
                // Any auto shape type without a case here gets no adjustments in this stub, while
                // PowerPoint gives several such shapes adjustments of their own, such as the ring
                // width of a donut.
                default: return new List<float>();
            }
        }

        /// <summary>The English name Office gives a new auto shape ("Rectangle", "Oval", "5-Point Star", ...).</summary>
        internal static string BaseName(MsoAutoShapeType t)
        {
            string s = t.ToString();
            if (s.StartsWith("msoShape")) s = s.Substring(8);
            var star = System.Text.RegularExpressions.Regex.Match(s, @"^(\d+)pointStar$");
            if (star.Success) return star.Groups[1].Value + "-Point Star";
            return System.Text.RegularExpressions.Regex.Replace(s, "(?<=[a-z])(?=[A-Z0-9])", " ");
        }

        /// <summary>The outline of an auto shape in its box, mirrored by its flips. Shapes without an outline here give their box.</summary>
        internal static List<PpShapeNode> Of(MsoAutoShapeType t, float l, float tp, float w, float h, bool hFlip, bool vFlip, List<float> adj)
        {
            var p = new PathBuilder();
            float A(int i, float d) => adj != null && adj.Count >= i ? adj[i - 1] : d;
            float ss = Math.Min(w, h);
            switch (t)
            {
                case MsoAutoShapeType.msoShapeOval:
                case MsoAutoShapeType.msoShapeFlowchartConnector:
                    Ellipse(p, w, h);
                    break;
                case MsoAutoShapeType.msoShapeRoundedRectangle:
                case MsoAutoShapeType.msoShapeFlowchartAlternateProcess:
                {
                    float r = Math.Min(A(1, 0.16667f), 0.5f) * ss, k = r * Kappa;
                    p.Move(0, r);
                    p.Curve(0, r - k, r - k, 0, r, 0);
                    p.Line(w - r, 0);
                    p.Curve(w - r + k, 0, w, r - k, w, r);
                    p.Line(w, h - r);
                    p.Curve(w, h - r + k, w - r + k, h, w - r, h);
                    p.Line(r, h);
                    p.Curve(r - k, h, 0, h - r + k, 0, h - r);
                    break;
                }
                case MsoAutoShapeType.msoShapeIsoscelesTriangle:
                    p.Polygon(0, h, w * A(1, 0.5f), 0, w, h);
                    break;
                case MsoAutoShapeType.msoShapeRightTriangle:
                    p.Polygon(0, h, 0, 0, w, h);
                    break;
                case MsoAutoShapeType.msoShapeDiamond:
                case MsoAutoShapeType.msoShapeFlowchartDecision:
                    p.Polygon(0, h / 2, w / 2, 0, w, h / 2, w / 2, h);
                    break;
                case MsoAutoShapeType.msoShapeParallelogram:
                {
                    float x = ss * A(1, 0.25f);
                    p.Polygon(0, h, x, 0, w, 0, w - x, h);
                    break;
                }
                case MsoAutoShapeType.msoShapeTrapezoid:
                {
                    float x = ss * A(1, 0.25f);
                    p.Polygon(0, h, x, 0, w - x, 0, w, h);
                    break;
                }
                case MsoAutoShapeType.msoShapeHexagon:
                {
                    float x = ss * A(1, 0.25f);
                    p.Polygon(0, h / 2, x, 0, w - x, 0, w, h / 2, w - x, h, x, h);
                    break;
                }
                case MsoAutoShapeType.msoShapeOctagon:
                {
                    float x = ss * A(1, 0.29289f);
                    p.Polygon(0, x, x, 0, w - x, 0, w, x, w, h - x, w - x, h, x, h, 0, h - x);
                    break;
                }
                case MsoAutoShapeType.msoShapeCross:
                {
                    float x = ss * A(1, 0.25f);
                    p.Polygon(0, x, x, x, x, 0, w - x, 0, w - x, x, w, x, w, h - x, w - x, h - x, w - x, h, x, h, x, h - x, 0, h - x);
                    break;
                }
                case MsoAutoShapeType.msoShapeRegularPentagon: RegularPolygon(p, 5, w, h); break;
                case MsoAutoShapeType.msoShapeHeptagon: RegularPolygon(p, 7, w, h); break;
                case MsoAutoShapeType.msoShapeDecagon: RegularPolygon(p, 10, w, h); break;
                case MsoAutoShapeType.msoShapeDodecagon: RegularPolygon(p, 12, w, h); break;
                case MsoAutoShapeType.msoShapePentagon:
                {
                    float x = w - ss * A(1, 0.5f);
                    p.Polygon(0, 0, x, 0, w, h / 2, x, h, 0, h);
                    break;
                }
                case MsoAutoShapeType.msoShapeChevron:
                {
                    float x = ss * A(1, 0.5f);
                    p.Polygon(0, 0, w - x, 0, w, h / 2, w - x, h, 0, h, x, h / 2);
                    break;
                }
                case MsoAutoShapeType.msoShapeRightArrow:
                case MsoAutoShapeType.msoShapeLeftArrow:
                {
                    float y1 = h / 2 - h * A(1, 0.5f) / 2, y2 = h / 2 + h * A(1, 0.5f) / 2, x1 = w - ss * A(2, 0.5f);
                    p.Polygon(0, y1, x1, y1, x1, 0, w, h / 2, x1, h, x1, y2, 0, y2);
                    if (t == MsoAutoShapeType.msoShapeLeftArrow) p.Mirror(w, 0);
                    break;
                }
                case MsoAutoShapeType.msoShapeUpArrow:
                case MsoAutoShapeType.msoShapeDownArrow:
                {
                    float x1 = w / 2 - w * A(1, 0.5f) / 2, x2 = w / 2 + w * A(1, 0.5f) / 2, y1 = ss * A(2, 0.5f);
                    p.Polygon(x1, h, x1, y1, 0, y1, w / 2, 0, w, y1, x2, y1, x2, h);
                    if (t == MsoAutoShapeType.msoShapeDownArrow) p.Mirror(0, h);
                    break;
                }
                case MsoAutoShapeType.msoShape4pointStar: Star(p, 4, A(1, 0.125f) * 2, w, h); break;
                case MsoAutoShapeType.msoShape5pointStar: Star(p, 5, A(1, 0.19098f) * 2, w, h); break;
                case MsoAutoShapeType.msoShape6pointStar: Star(p, 6, A(1, 0.28868f) * 2, w, h); break;
                case MsoAutoShapeType.msoShape7pointStar: Star(p, 7, A(1, 0.34601f) * 2, w, h); break;
                case MsoAutoShapeType.msoShape8pointStar: Star(p, 8, A(1, 0.375f) * 2, w, h); break;
                case MsoAutoShapeType.msoShape10pointStar: Star(p, 10, A(1, 0.42533f) * 2, w, h); break;
                case MsoAutoShapeType.msoShape12pointStar: Star(p, 12, A(1, 0.375f) * 2, w, h); break;
                case MsoAutoShapeType.msoShape16pointStar: Star(p, 16, A(1, 0.375f) * 2, w, h); break;
                case MsoAutoShapeType.msoShape24pointStar: Star(p, 24, A(1, 0.375f) * 2, w, h); break;
                case MsoAutoShapeType.msoShape32pointStar: Star(p, 32, A(1, 0.375f) * 2, w, h); break;
                // Any auto shape type without a case here, such as a heart or a cloud, gets its
                // bounding rectangle as its outline in this stub, while PowerPoint follows the
                // shape's own geometry.
                default:
                    p.Polygon(0, 0, w, 0, w, h, 0, h);
                    break;
            }
            p.Close();
            foreach (var n in p.Nodes)
            {
                n.X = l + (hFlip ? w - n.X : n.X);
                n.Y = tp + (vFlip ? h - n.Y : n.Y);
            }
            return p.Nodes;
        }

        /// <summary>An ellipse as four cubic curves from the left middle, clockwise.</summary>
        static void Ellipse(PathBuilder p, float w, float h)
        {
            float rx = w / 2, ry = h / 2, kx = rx * Kappa, ky = ry * Kappa;
            p.Move(0, ry);
            p.Curve(0, ry - ky, rx - kx, 0, rx, 0);
            p.Curve(rx + kx, 0, w, ry - ky, w, ry);
            p.Curve(w, ry + ky, rx + kx, h, rx, h);
            p.Curve(rx - kx, h, 0, ry + ky, 0, ry);
        }

        /// <summary>A regular polygon, point up, stretched to fill the box.</summary>
        static void RegularPolygon(PathBuilder p, int count, float w, float h)
        {
            var pts = Enumerable.Range(0, count).Select(i => -Math.PI / 2 + i * 2 * Math.PI / count)
                .Select(a => (x: Math.Cos(a), y: Math.Sin(a))).ToList();
            Fill(p, pts, w, h);
        }

        /// <summary>A star, point up; inner radius = ratio of the outer.</summary>
        static void Star(PathBuilder p, int points, float ratio, float w, float h)
        {
            var pts = Enumerable.Range(0, points * 2).Select(i => (a: -Math.PI / 2 + i * Math.PI / points, r: i % 2 == 0 ? 1.0 : ratio))
                .Select(v => (x: v.r * Math.Cos(v.a), y: v.r * Math.Sin(v.a))).ToList();
            Fill(p, pts, w, h);
        }

        static void Fill(PathBuilder p, List<(double x, double y)> pts, float w, float h)
        {
            double minX = pts.Min(q => q.x), maxX = pts.Max(q => q.x), minY = pts.Min(q => q.y), maxY = pts.Max(q => q.y);
            var flat = new List<float>();
            foreach (var q in pts)
            {
                flat.Add((float)((q.x - minX) / (maxX - minX) * w));
                flat.Add((float)((q.y - minY) / (maxY - minY) * h));
            }
            p.Polygon(flat.ToArray());
        }

        sealed class PathBuilder
        {
            internal readonly List<PpShapeNode> Nodes = new List<PpShapeNode>();

            internal void Move(float x, float y) => Nodes.Add(new PpShapeNode(x, y, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner));
            internal void Line(float x, float y) => Nodes.Add(new PpShapeNode(x, y, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner));

            internal void Curve(float c1x, float c1y, float c2x, float c2y, float x, float y)
            {
                Nodes.Add(new PpShapeNode(c1x, c1y, MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner));
                Nodes.Add(new PpShapeNode(c2x, c2y, MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner));
                Nodes.Add(new PpShapeNode(x, y, MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner));
            }

            internal void Polygon(params float[] xy)
            {
                Move(xy[0], xy[1]);
                for (int i = 2; i + 1 < xy.Length; i += 2) Line(xy[i], xy[i + 1]);
            }

            /// <summary>Mirrors the nodes about x = w/2 (w != 0) or y = h/2 (h != 0).</summary>
            internal void Mirror(float w, float h)
            {
                foreach (var n in Nodes)
                {
                    if (w != 0) n.X = w - n.X;
                    if (h != 0) n.Y = h - n.Y;
                }
            }

            /// <summary>Closes the path: a last node at the first node's position.</summary>
            internal void Close()
            {
                var first = Nodes[0];
                var last = Nodes[Nodes.Count - 1];
                if (Math.Abs(first.X - last.X) > 1e-4 || Math.Abs(first.Y - last.Y) > 1e-4) Line(first.X, first.Y);
            }
        }
    }
}
