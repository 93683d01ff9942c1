/*
 * Vector describes a directed segment from StartPoint to EndPoint, with its slope, its x and y
 * components and its angle to the x axis from _02BLL.YHMath.Degree. Slope is recomputed whenever a
 * point property is set, but the components and Degree are computed only in the two point-based
 * constructors. Assigning StartPoint or EndPoint later therefore leaves X, Y and Degree as they
 * were. GetPoint walks a given distance from the start along the direction, and AngleDegree
 * compares two vectors' Degree values.
 */
namespace MiriRen._03MyClass
{
    public class Vector
    {
        // 定义类的变量
        private DoublePoint _startPoint = new DoublePoint(0, 0);
        /// <summary>
        /// Both points start at the origin, so when a constructor sets StartPoint first, the slope
        /// check still compares against an end point at (0,0).
        /// </summary>
        private DoublePoint _endPoint = new DoublePoint(0, 0);
        private double _slope = 0;//斜率
        private double _x = 0;//X方向的长度
        private double _y = 0;//y方向的长度
        private double _degree= 0;//向量与x轴的夹角

        // 定义类的属性       
        public double Degree { get { return _degree; } }//向量与x轴的夹角
        public double Y { get { return _y; } }
        public double X { get { return _x; } }
        public double Slope { get { return _slope; } }
        public DoublePoint EndPoint
        {
            get { return _endPoint; }
            set
            {
                _endPoint = value;
                // A vertical vector gets an infinite slope instead of dividing by
                // zero.
                if ((_startPoint.X != _endPoint.X))
                {
                    _slope = (_endPoint.Y - _startPoint.Y) / (_endPoint.X - _startPoint.X);
                }
                else
                {
                    _slope = double.PositiveInfinity;
                }
            }
        }
        public DoublePoint StartPoint
        {
            get { return _startPoint; }
            set
            {
                _startPoint = value;
                // Unlike the EndPoint setter, a vertical result here leaves the previous slope in
                // place rather than setting infinity.
                if ((_startPoint.X != _endPoint.X))
                {
                    _slope = (_endPoint.Y - _startPoint.Y) / (_endPoint.X - _startPoint.X);
                }
            }
        }

        // 定义类的构造函数
        public Vector(DoublePoint startPoint, DoublePoint endPoint)
        {
            // StartPoint is set before EndPoint so that the EndPoint setter computes the slope
            // from the real start point.
            StartPoint = startPoint;
            EndPoint = endPoint;
            // For example, (1,2) to (4,6) gives X 3, Y 4 and slope 4/3.
            _x = EndPoint.X - StartPoint.X;
            _y = EndPoint.Y - StartPoint.Y;

            if ((_startPoint.X != _endPoint.X))
            {
                _slope = (_endPoint.Y - _startPoint.Y) / (_endPoint.X - _startPoint.X);
            }
            _degree = _02BLL.YHMath.Degree(_x, _y);

        }
        public Vector(System.Drawing.PointF startPoint, System.Drawing.PointF endPoint)
        {
            // The float coordinates are widened to double before being stored.
            StartPoint = new DoublePoint(startPoint.X, startPoint.Y);
            EndPoint = new DoublePoint(endPoint.X, endPoint.Y);
            _x = EndPoint.X - StartPoint.X;
            _y = EndPoint.Y - StartPoint.Y;

            if ((_startPoint.X != _endPoint.X))
            {
                _slope = (_endPoint.Y - _startPoint.Y) / (_endPoint.X - _startPoint.X);
            }
            _degree = _02BLL.YHMath.Degree(_x, _y);

        }
        /// <summary>
        /// Only the components are set, so both points stay at the origin and Slope and Degree stay
        /// 0, which GetPoint and AngleDegree then use.
        /// </summary>
        public Vector(float x, float y)
        {
            _x = x;
            _y = y;
        }

        // 定义类的方法
        public DoublePoint GetPoint(double distance)//获取向量上一定距离的点
        {
            double d = _02BLL.YHMath.Distance(_startPoint, _endPoint);
            // The step is scaled by distance over the segment length, e.g. from (0,0) to (3,4) the
            // length is 5 and distance 10 gives (6,8), so the point can lie past the end point,
            // and a negative distance moves back past the start.
            double newX = _startPoint.X + (_endPoint.X - _startPoint.X) * distance / d;
            double newY = _startPoint.Y + (_endPoint.Y - _startPoint.Y) * distance / d;
            return new DoublePoint(newX, newY);
        }

        /// <summary>
        /// The result is this vector's Degree subtracted from the other vector's Degree, so a
        /// positive value means the other vector's Degree is larger once the difference has been
        /// wrapped.
        /// </summary>
        public double AngleDegree(Vector vector)
        {
            double angle = 0;
            double angle1 = Degree;
            double angle2 = vector.Degree;
            angle = angle2 - angle1;
            // Differences above 180 are wrapped to negative, e.g. 30 to 300 gives 270 then -90;
            // differences below -180 are wrapped to positive.
            if (angle > 180)
            {
                angle = angle -360;
            }
            else if (angle < -180)
            {
                angle = angle + 360;
            }
            return angle;
        }
    }
}
