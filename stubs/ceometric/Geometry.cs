// Stand-in for the rest of the third-party ceometric DelaunayTriangulator library (Point, Triangle,
// Edge), of which src/ceometric/DelaunayTriangulator/DelaunayTriangulation2d.cs is one file: only the
// members that file calls, written from its calls.
using System;

namespace ceometric.DelaunayTriangulator
{
    /// <summary>A point in space; the triangulation reads X and Y.</summary>
    public class Point
    {
        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public Point(double x, double y, double z)
        {
            X = x; Y = y; Z = z;
        }

        public static bool operator ==(Point a, Point b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a is null || b is null) return false;
            return a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        }

        public static bool operator !=(Point a, Point b) => !(a == b);

        public override bool Equals(object obj) => obj is Point p && this == p;

        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ Z.GetHashCode();
    }

    /// <summary>An undirected edge: two edges with the same end points in either order are equal.</summary>
    public class Edge
    {
        public Point StartPoint { get; }
        public Point EndPoint { get; }

        public Edge(Point startPoint, Point endPoint)
        {
            StartPoint = startPoint; EndPoint = endPoint;
        }

        public static bool operator ==(Edge a, Edge b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a is null || b is null) return false;
            return (a.StartPoint == b.StartPoint && a.EndPoint == b.EndPoint)
                || (a.StartPoint == b.EndPoint && a.EndPoint == b.StartPoint);
        }

        public static bool operator !=(Edge a, Edge b) => !(a == b);

        public override bool Equals(object obj) => obj is Edge e && this == e;

        public override int GetHashCode() => StartPoint.GetHashCode() ^ EndPoint.GetHashCode();
    }

    /// <summary>A triangle in the XY plane.</summary>
    public class Triangle
    {
        public Point Vertex1 { get; }
        public Point Vertex2 { get; }
        public Point Vertex3 { get; }

        public Triangle(Point vertex1, Point vertex2, Point vertex3)
        {
            Vertex1 = vertex1; Vertex2 = vertex2; Vertex3 = vertex3;
        }

        /// <summary>Positive when the point lies inside the circumcircle, zero on it, negative outside.</summary>
        public double ContainsInCircumcircle(Point p)
        {
            double ax = Vertex1.X - p.X, ay = Vertex1.Y - p.Y;
            double bx = Vertex2.X - p.X, by = Vertex2.Y - p.Y;
            double cx = Vertex3.X - p.X, cy = Vertex3.Y - p.Y;
            double det = (ax * ax + ay * ay) * (bx * cy - cx * by)
                       - (bx * bx + by * by) * (ax * cy - cx * ay)
                       + (cx * cx + cy * cy) * (ax * by - bx * ay);
            double orientation = (Vertex2.X - Vertex1.X) * (Vertex3.Y - Vertex1.Y)
                               - (Vertex3.X - Vertex1.X) * (Vertex2.Y - Vertex1.Y);
            return orientation > 0 ? det : -det;
        }

        public bool SharesVertexWith(Triangle other)
        {
            foreach (Point a in new[] { Vertex1, Vertex2, Vertex3 })
                foreach (Point b in new[] { other.Vertex1, other.Vertex2, other.Vertex3 })
                    if (a == b) return true;
            return false;
        }
    }
}
