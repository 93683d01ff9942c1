/*
 * Turns the single selected picture into a low-poly mosaic. CreatTriangles exports the picture to
 * a temporary PNG and triangulates the points from MeshPoints over the picture's size in points.
 * For each triangle it builds a closed freeform filled with the bitmap colour under the triangle's
 * centroid. The triangles are then grouped and selected, and the original picture stays where it
 * is.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ceometric.DelaunayTriangulator;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using MiriRen._02BLL;
using DPoint = ceometric.DelaunayTriangulator.Point;

namespace MiriRen
{
    /// <summary>
    /// 低多边形：在选中的图片上撒点做Delaunay三角剖分，每个三角形生成一个任意多边形，填充图片在三角形重心处的颜色，最后组合。
    /// </summary>
    public static class LowPoly
    {
        /// <summary>每条边上大约分成的格数（点按带抖动的网格分布）</summary>
        private const int Divisions = 12;

        public static void CreatTriangles()
        {
            var app = Globals.ThisAddIn.Application;
            Selection sel = app.ActiveWindow.Selection;
            // Exactly one shape must be selected, and it must be a picture; anything else stops
            // here with a prompt.
            if (sel.Type != PpSelectionType.ppSelectionShapes || sel.ShapeRange.Count != 1 || sel.ShapeRange[1].Type != MsoShapeType.msoPicture)
            {
                MessageBox.Show("请选择一张图片");
                return;
            }
            Shape picture = sel.ShapeRange[1];
            Slide slide = app.ActiveWindow.View.Slide;

            // A fresh GUID gives each run its own temporary file name.
            string file = Path.Combine(Path.GetTempPath(), "MiriRenLowPoly" + Guid.NewGuid().ToString("N") + ".png");
            picture.Export(file, PpShapeFormat.ppShapeFormatPNG);
            var triangles = new List<Shape>();
            using (var bmp = new Bitmap(file))
            {
                float w = picture.Width, h = picture.Height;
                // Mesh coordinates are in points relative to the picture's top-left corner,
                // matching picture.Width and picture.Height.
                List<Triangle> mesh = new DelaunayTriangulation2d().Triangulate(MeshPoints(w, h));
                foreach (Triangle t in mesh)
                {
                    double cx = (t.Vertex1.X + t.Vertex2.X + t.Vertex3.X) / 3;
                    double cy = (t.Vertex1.Y + t.Vertex2.Y + t.Vertex3.Y) / 3;
                    // The centroid is mapped to a pixel by proportion and clamped into range. With
                    // w = 300, a 400-pixel-wide bitmap and cx = 150, the pixel is 200; cx = 300
                    // would give 400 and is clamped to 399.
                    int px = Math.Min(bmp.Width - 1, Math.Max(0, (int)(cx / w * bmp.Width)));
                    int py = Math.Min(bmp.Height - 1, Math.Max(0, (int)(cy / h * bmp.Height)));
                    Color c = bmp.GetPixel(px, py);
                    int rgb = MyConvert.GetRGB(c.R, c.G, c.B);

                    float l = picture.Left, tp = picture.Top;
                    // Vertices are shifted by the picture's Left and Top so that they land over it
                    // on the slide. The last node repeats the first to close the triangle.
                    FreeformBuilder builder = slide.Shapes.BuildFreeform(MsoEditingType.msoEditingCorner, l + (float)t.Vertex1.X, tp + (float)t.Vertex1.Y);
                    builder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, l + (float)t.Vertex2.X, tp + (float)t.Vertex2.Y);
                    builder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, l + (float)t.Vertex3.X, tp + (float)t.Vertex3.Y);
                    builder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, l + (float)t.Vertex1.X, tp + (float)t.Vertex1.Y);
                    Shape tri = builder.ConvertToShape();
                    tri.Fill.Visible = MsoTriState.msoTrue;
                    tri.Fill.Solid();
                    tri.Fill.ForeColor.RGB = rgb;
                    // A thin line in the same colour hides the seams between neighbouring triangles.
                    tri.Line.Visible = MsoTriState.msoTrue;
                    tri.Line.ForeColor.RGB = rgb;
                    tri.Line.Weight = 0.25f;
                    triangles.Add(tri);
                }
            }
            // The file is deleted only after the using block, because the Bitmap keeps it open
            // while it exists.
            File.Delete(file);
            if (triangles.Count > 0) triangles.Group().Select();
        }

        /// <summary>
        /// 在(0,0)-(w,h)内取点：四角、四边上的点和内部带随机抖动的网格点，各点互不重合。
        /// </summary>
        private static List<DPoint> MeshPoints(float w, float h)
        {
            var rand = new Random();
            var points = new List<DPoint>();
            // These are the grid steps per cell: with w = 300 each cell is 25 points wide, so
            // inner points shift by at most ±8.75.
            double sx = w / Divisions, sy = h / Divisions;
            // Indices run from 0 to Divisions inclusive, giving 13 × 13 = 169 points, corners and
            // edges included.
            for (int i = 0; i <= Divisions; i++)
            {
                for (int j = 0; j <= Divisions; j++)
                {
                    double x = i * sx, y = j * sy;
                    // Border points only move along their border, inner points anywhere within 0.35 of a cell.
                    if (i > 0 && i < Divisions) x += (rand.NextDouble() - 0.5) * 0.7 * sx;
                    // Each shift stays under 0.35 of a cell either way, so neighbouring points
                    // remain at least 0.3 of a cell apart and never coincide.
                    if (j > 0 && j < Divisions) y += (rand.NextDouble() - 0.5) * 0.7 * sy;
                    points.Add(new DPoint(x, y, 0));
                }
            }
            return points;
        }
    }
}
