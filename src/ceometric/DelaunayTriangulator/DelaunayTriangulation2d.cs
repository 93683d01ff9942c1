/*
 * Incrementally builds a 2D Delaunay triangulation of a point list. A super triangle enclosing all
 * points seeds the list; each point then removes every triangle whose circumcircle contains it,
 * the edges of the removed triangles that appear only once form the boundary of the hole, and new
 * triangles join that boundary to the point. Triangles touching a super-triangle vertex are
 * removed at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ceometric.DelaunayTriangulator
{
    public class DelaunayTriangulation2d
    {
        public List<Triangle> Triangulate(List<Point> triangulationPoints)
        {
            // At least three points are required; fewer throws ArgumentException.
            if (triangulationPoints.Count < 3)
                throw new System.ArgumentException("Can not triangulate less than three vertices!");

            List<Triangle> triangulatedPolygon = new List<Triangle>();
            Triangle superTriangle = SuperTriangle(triangulationPoints);
            triangulatedPolygon.Add(superTriangle);

            //Add all the points one at a time to the triangulation
            for (int i = 0; i < triangulationPoints.Count; i++)
            {
                List<Edge> edgeBuffer = new List<Edge>();
                // Walks backwards so RemoveAt does not shift triangles not yet visited.
                for (int j = triangulatedPolygon.Count - 1; j >= 0; j--)
                {
                    Triangle temp = triangulatedPolygon[j];
                    // Only a strictly positive result from ContainsInCircumcircle counts as
                    // inside.
                    if (temp.ContainsInCircumcircle(triangulationPoints[i]) > 0)
                    {
                        edgeBuffer.Add(new Edge(temp.Vertex1, temp.Vertex2));
                        edgeBuffer.Add(new Edge(temp.Vertex2, temp.Vertex3));
                        edgeBuffer.Add(new Edge(temp.Vertex3, temp.Vertex1));
                        triangulatedPolygon.RemoveAt(j);
                    }
                }

                //Remove edges that are shared by multiple bad triangles
                for (int j = edgeBuffer.Count - 2; j >= 0; j--)
                {
                    for (int k = edgeBuffer.Count - 1; k >= j + 1; k--)
                    {
                        // An edge equal, by Edge's == operator, to another is shared by two
                        // removed triangles and lies inside the hole, so both copies go; k is
                        // removed before j because k > j keeps j's index valid.
                        if (edgeBuffer[j] == edgeBuffer[k])
                        {
                            edgeBuffer.RemoveAt(k);
                            edgeBuffer.RemoveAt(j);
                            k--;
                        }
                    }
                }

                for (int j = 0; j < edgeBuffer.Count; j++)
                    triangulatedPolygon.Add(new Triangle(edgeBuffer[j].StartPoint, edgeBuffer[j].EndPoint, triangulationPoints[i]));
            }

            //Remove the triangles that share a vertex with the super triangle
            for (int i = triangulatedPolygon.Count - 1; i >= 0; i--)
            {
                if (triangulatedPolygon[i].SharesVertexWith(superTriangle))
                    triangulatedPolygon.RemoveAt(i);
            }

            return triangulatedPolygon;
        }

        //generates a super triangle which covers all the points that are to be triangulated.
        private Triangle SuperTriangle(List<Point> triangulationPoints)
        {
            // The super triangle scales with the largest absolute X or Y; e.g. a maximum of 5
            // gives vertices (50,0), (0,50) and (-50,-50).
            double max = Math.Max(Math.Abs(triangulationPoints[0].X), Math.Abs(triangulationPoints[0].Y));
            Point a, b, c;

            for (int i = 1; i < triangulationPoints.Count; i++)
            {
                double maxX = Math.Abs(triangulationPoints[i].X);
                double maxY = Math.Abs(triangulationPoints[i].Y);
                if (maxX > max) max = maxX;
                if (maxY > max) max = maxY;
            }
            a = new Point(10 * max, 0, 0);
            b = new Point(0, 10 * max, 0);
            c = new Point(-10 * max, -10 * max, 0);
            return new Triangle(a, b, c);
        }
    }
}
