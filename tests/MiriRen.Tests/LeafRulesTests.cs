using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ceometric.DelaunayTriangulator;
using Point = ceometric.DelaunayTriangulator.Point;
using Xunit;

namespace MiriRen.Tests
{
    public class LeafRulesTests
    {
        [Fact]
        public void DelaunayTriangulatesASquareWithItsCentreIntoFourTriangles()
        {
            var points = new List<Point>
            {
                new Point(0, 0, 0), new Point(100, 0, 0), new Point(100, 100, 0), new Point(0, 100, 0), new Point(50, 50, 0)
            };

            List<Triangle> triangles = new DelaunayTriangulation2d().Triangulate(points);

            Assert.Equal(4, triangles.Count);
            Assert.All(triangles, t => Assert.Contains(new[] { t.Vertex1, t.Vertex2, t.Vertex3 }, v => v.X == 50 && v.Y == 50));
        }

        [Fact]
        public void DelaunayRefusesFewerThanThreePoints()
        {
            Assert.Throws<System.ArgumentException>(() =>
                new DelaunayTriangulation2d().Triangulate(new List<Point> { new Point(0, 0, 0), new Point(1, 1, 0) }));
        }

        [Fact]
        public void JoinImagesStacksSlidesScaledToTheLongImageWidth()
        {
            string dir = Path.Combine(Path.GetTempPath(), "miriren-join-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var files = new List<string>();
            foreach (Color c in new[] { Color.Red, Color.Blue })
            {
                using (var bmp = new Bitmap(200, 100))
                {
                    using (Graphics g = Graphics.FromImage(bmp)) g.Clear(c);
                    string f = Path.Combine(dir, c.Name + ".png");
                    bmp.Save(f, System.Drawing.Imaging.ImageFormat.Png);
                    files.Add(f);
                }
            }

            using (var joined = (Bitmap)JoinImages.Merge(files.ToArray(), 100))
            {
                Assert.Equal(new Size(100, 100), joined.Size);
                Assert.Equal(Color.Red.ToArgb(), joined.GetPixel(50, 25).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), joined.GetPixel(50, 75).ToArgb());
            }
            Directory.Delete(dir, true);
        }
    }
}
