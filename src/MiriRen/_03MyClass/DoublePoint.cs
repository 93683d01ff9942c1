/*
 * Plain geometry holders: DoublePoint keeps double coordinates and caches a float PointF copy of
 * them, MelviniaLineF fixes a segment's endpoints and its axis-aligned bounding box once in its
 * constructor, and ShapeNodeEx and ShapeNodeInfo carry per-node coordinates with Office segment
 * and editing types. The types share no state, and MelviniaLineF exposes its values read-only.
 */
using System;
using System.Linq;
using System.Drawing;

namespace MiriRen._03MyClass
{
    public class DoublePoint
    {
        public double X { get; set; }
        public double Y { get; set; }
        /// <summary>
        /// The cache starts as PointF.Empty, which is (0,0).
        /// </summary>
        private PointF _pointf=new PointF();
        public DoublePoint() { }
        public DoublePoint(double x, double y)
        {
            X = x;
            Y = y;
        }
        public PointF Pointf
        {
            get
            {
                // IsEmpty is true only while both cached coordinates are zero, so the PointF is
                // built from X and Y on first read; once it holds a nonzero point, later changes
                // to X or Y do not change what this getter returns.
                if (_pointf.IsEmpty)
                {
                    _pointf = new PointF((float)X, (float)Y);
                }
                return _pointf;
            }
            // The assigned PointF is stored as given and X and Y are left unchanged.
            set{_pointf=value;}
        }
    }

    
    public class MelviniaLineF
    {
        private PointF _startPoint = new PointF();
        public PointF StartPoint { get { return _startPoint; } }
        private PointF _endPoint = new PointF();
        public PointF EndPoint { get { return _endPoint; } }
        private float _left = 0;
        public float Left { get { return _left; } }
        private float _top = 0;
        public float Top { get { return _top; } }
        private float _width = 0;
        public float Width { get { return _width; } }
        private float _height = 0;
        public float Height { get { return _height; } }

        public MelviniaLineF(float startX, float startY, float endX, float endY)
        {
            _startPoint = new PointF(startX, startY);
            _endPoint = new PointF(endX, endY);
            // Left and Top take the smaller coordinate and Width and Height the absolute
            // difference, e.g. start (5,2) and end (1,8) give Left 1, Top 2, Width 4, Height 6.
            _left = (new float[] { startX, endX }).Min();
            _top = (new float[] { startY, endY }).Min();
            _width = Math.Abs(startX - endX);
            _height = Math.Abs(startY - endY);
        }
    }

    public class ShapeNodeEx
    {
        public int Index { get; set; }
        public string XStr { get; set; }
        public string YStr { get; set; }
        public string SegmentTypeStr { get; set; }
        public string EditingTypeStr { get; set; }
        public float X { get; set; }
        public float Y { get; set; }

        public Microsoft.Office.Core.MsoSegmentType SegmentType { get; set; }
        public Microsoft.Office.Core.MsoEditingType EditingType { get; set; }

        public ShapeNodeEx() { }

        /// <summary>
        /// Only the segment type is set here, so EditingType keeps its enum default and
        /// EditingTypeStr stays null.
        /// </summary>
        public ShapeNodeEx(float x, float y)
        {
            X = x;
            Y = y;
            SegmentType = Microsoft.Office.Core.MsoSegmentType.msoSegmentLine;
            // ToString() formats with the current culture.
            XStr = x.ToString();
            YStr = y.ToString();
            SegmentTypeStr = Microsoft.Office.Core.MsoSegmentType.msoSegmentLine.ToString();
        }

        public PointF ToPointF()
        {
            return new PointF(X, Y);
        }

    }

    public class ShapeNodeInfo
    {
        public int Index { get; set; }
        public float X { get; set; }
        public float Y { get; set; }
        public Microsoft.Office.Core.MsoSegmentType SegmentType { get; set; }
        public Microsoft.Office.Core.MsoEditingType EditingType { get; set; }
    }

}
