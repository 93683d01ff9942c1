/*
 * Converts between the colour and length forms used with PowerPoint interop, and turns line,
 * autoshape and freeform shapes into motion-path strings. Colours travel as one int with red in
 * the lowest byte, green in the next and blue in the third. GetRGB packs that int, GetR_G_B
 * unpacks it, and the HSL and HTML converters build on these two. ConvertToAnimPath reads the
 * shape's nodes and their segment types, then writes relative "M/L/C/Z" commands scaled to the
 * slide size of the active presentation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen._02BLL
{
    /// <summary>
    /// 转换类
    /// </summary>
    public static class MyConvert
    {
        /// <summary>
        /// RGB转HSL
        /// </summary>
        /// <param name="RGB"></param>
        /// <returns></returns>
        public static void IntRGB2hsl(int RGB, out double h, out double s, out double l)
        {
            // Unpacks red from the low byte and blue from the third byte; for 255 (pure red) this
            // gives r=255, g=0, b=0.
            int r = RGB % 256;
            int g = (RGB / 256) % 256;
            int b = RGB / 256 / 256 % 256;
            double r1 = r * 1.0 / 0xff;
            double g1 = g * 1.0 / 0xff;
            double b1 = b * 1.0 / 0xff;
            double max = Math.Max(Math.Max(r1, g1), b1);
            double min = Math.Min(Math.Min(r1, g1), b1);
            h = 0;
            s = 0;
            l = 0;

            // Grey colours have no hue, so hue stays 0; the later max == min test also sets
            // saturation to 0.
            if (max == min)
            {
                h = 0;
            }
            else if (max == r1)
            {
                if (g1 >= b1)
                {
                    h = 60 * (g1 - b1) / (max - min);
                }
                else
                {
                    // Red is largest and blue beats green, so the raw angle is negative and 360
                    // wraps it into 0-360; r=255, g=0, b=128 gives 60*(0-0.502)/1+360 ≈ 329.9.
                    h = 60 * (g1 - b1) / (max - min) + 360;
                }
            }
            else if (max == g1)
            {
                // Each dominant channel sets the hue to a different 120-degree band: green is
                // centred on 120 and blue on 240.
                h = 60 * (b1 - r1) / (max - min) + 120;
            }
            else if (max == b1)
            {
                h = 60 * (r1 - g1) / (max - min) + 240;
            }
            // Lightness is the midpoint of the largest and smallest channel; pure red gives
            // (1+0)/2 = 0.5, and by the branch below saturation 1/1 = 1.
            l = 0.5 * (max + min);
            if ((l == 0) || (max == min))
            {
                s = 0;
            }
            else if ((0 < l) && (l <= 0.5))
            {
                s = (max - min) / (max + min);
            }
            else if (l > 0.5)
            {
                // Above half lightness the denominator is 2-(max+min), which keeps saturation
                // within 0-1 for light colours.
                s = (max - min) / (2 - (max + min));
            }
        }

        /// <summary>
        /// RGB转HSL
        /// </summary>
        /// <param name="RGB"></param>
        /// <returns></returns>
        public static void IntRGB2HSL(int RGB, out int H, out int S, out int L)
        {
            H = 0;
            S = 0;
            L = 0;
            double h0, s0, l0;
            IntRGB2hsl(RGB, out h0, out s0, out l0);
            // Rescales hue from 0-360 degrees and saturation and lightness from 0-1 onto 0-255,
            // rounding halves away from zero: hue 120 gives 85, and lightness 0.5 gives 127.5,
            // which rounds to 128.
            double h = Math.Round(h0 / 360 * 255, MidpointRounding.AwayFromZero);
            double s = Math.Round(s0 * 255, MidpointRounding.AwayFromZero);
            double l = Math.Round(l0 * 255, MidpointRounding.AwayFromZero);
            H = (int)h;
            S = (int)s;
            L = (int)l;
        }

        /// <summary>
        /// 输入HSL 00-360，0-1.0，0-1.0
        /// </summary>
        /// <param name="h"></param>
        /// <param name="s"></param>
        /// <param name="l"></param>
        /// <returns></returns>
        public static int hsl2IntRGB(double h, double s, double l)
        {
            // Expects hue in degrees and saturation and lightness in 0-1, and returns the same
            // packed int that IntRGB2hsl reads.
            double R, G, B, temp1, temp2, tempR;
            double[] temp3 = new double[3];
            if (s == 0)
            {
                R = l;
                G = l;
                B = l;
            }
            else
            {
                // temp2 is the upper channel value and temp1 the lower; for h=0, s=1, l=0.5 the
                // else branch gives temp2=1, and then temp1=0.
                if (l < 0.5) temp2 = l * (1.0 + s); else temp2 = l + s - l * s;
                temp1 = 2.0 * l - temp2;
                tempR = h / 360.0;
                // Red, green and blue sample the hue a third of a turn apart: +1/3, 0 and -1/3 of
                // the normalized hue.
                temp3[0] = tempR + (1.0 / 3.0);
                temp3[1] = tempR;
                temp3[2] = tempR - (1.0 / 3.0);
                for (int i = 0; i < 3; i++)
                {
                    // One wrap is enough when h lies in 0-360, since the offsets then stay within
                    // -1/3 to 4/3; h=0 turns blue's -1/3 into 2/3.
                    if (temp3[i] < 0) { temp3[i] = temp3[i] + 1.0; }
                    else if (temp3[i] > 1) { temp3[i] = temp3[i] - 1.0; }
                }
                // The normalized position picks the channel level: a rising ramp below 1/6, temp2
                // up to 1/2, a falling ramp up to 2/3, and temp1 after that. With h=0, red at 1/3
                // gets temp2=1, green at 0 gets 0, and blue at 2/3 gets temp1=0.
                if (temp3[0] < 1.0 / 6.0) { R = temp1 + (temp2 - temp1) * 6.0 * temp3[0]; }
                else if (temp3[0] < 1.0 / 2.0) { R = temp2; }
                else if (temp3[0] < 2.0 / 3.0) { R = temp1 + (temp2 - temp1) * 6.0 * ((2.0 / 3.0) - temp3[0]); }
                else R = temp1;
                if (temp3[1] < 1.0 / 6.0) { G = temp1 + (temp2 - temp1) * 6.0 * temp3[1]; }
                else if (temp3[1] < 1.0 / 2.0) { G = temp2; }
                else if (temp3[1] < 2.0 / 3.0) { G = temp1 + (temp2 - temp1) * 6.0 * ((2.0 / 3.0) - temp3[1]); }
                else G = temp1;
                if (temp3[2] < 1.0 / 6.0) { B = temp1 + (temp2 - temp1) * 6.0 * temp3[2]; }
                else if (temp3[2] < 1.0 / 2.0) { B = temp2; }
                else if (temp3[2] < 2.0 / 3.0) { B = temp1 + (temp2 - temp1) * 6.0 * ((2.0 / 3.0) - temp3[2]); }
                else B = temp1;
            }
            double[] temp = new double[] { R, G, B };
            double[] temp_int = new double[3];
            for (int i = 0; i < 3; i++)
            {
                temp_int[i] = Math.Round((temp[i] * 255), MidpointRounding.AwayFromZero);
            }
            // Packs in the same byte order as GetRGB, so the h=0, s=1, l=0.5 example returns 255,
            // pure red.
            return (int)(temp_int[0] + temp_int[1] * 256 + temp_int[2] * 256 * 256);
        }

        /// <summary>
        /// PPT中的磅转成CM
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static double PtoCM(double p)
        {
            // A point is 1/72 inch and an inch is 2.54 cm, so 72 points give 2.54 cm.
            return p * 2.54 / 72.0;
        }

        /// <summary>
        /// cm转成ppt单位
        /// </summary>
        /// <param name="cm"></param>
        /// <returns></returns>
        public static double CMtoP(double cm)
        {
            // Inverse of PtoCM: 2.54 cm gives 72 points.
            return 72.0 * cm / 2.54;
        }

        /// <summary>
        /// 将emu转换至磅
        /// </summary>
        /// <param name="emu"></param>
        /// <returns></returns>
        public static double EMU2Double(int emu)
        {
            // There are 914400 EMU to the inch and 72 points to the inch, so 12700 EMU make one
            // point.
            return emu * 1.0 / 914400 * 72;
        }

        /// <summary>
        /// 将PPT值转换为EMU值
        /// </summary>
        /// <param name="f">PPT值</param>
        /// <returns></returns>
        public static string Float2EMU(float f)
        {
            // The int cast truncates toward zero, so 1.5 points gives "19050".
            float a = f / 72 * 914400;
            return ((int)a).ToString();
        }

        /// <summary>
        /// 根据RGB的三色值计算出一个整数
        /// </summary>
        /// <param name="r">R</param>
        /// <param name="g">G</param>
        /// <param name="b">B</param>
        /// <returns></returns>
        public static int GetRGB(int r, int g, int b)
        {
            // Channels are not masked, so each must lie in 0-255 or it spills into the next byte;
            // GetRGB(12, 223, 214) = 12 + 57088 + 14024704 = 14081804.
            return r + g * 256 + b * 256 * 256;
        }

        /// <summary>
        /// 根据RGB的整数分理出R,G,B分量
        /// </summary>
        /// <param name="rgb">RGB的值</param>
        /// <returns></returns>
        public static int[] GetR_G_B(int rgb)
        {
            int[] p = new int[3];
            int r = rgb % 256;
            int g = rgb / 256 % 256;
            // The last % 256 drops anything above the third byte, so bits beyond 0xFFFFFF do not
            // reach blue.
            int b = rgb / 256 / 256 % 256;
            p[0] = r;
            p[1] = g;
            p[2] = b;
            return p;
        }

        /// <summary>
        /// 根据RGB的整数值分离出RGB三色值，并且用字符串返回
        /// </summary>
        /// <param name="rgb">RGB的整数值</param>
        /// <returns>如255,255,255格式的字符串</returns>
        public static string GetRgbString(int rgb)
        {
            // Output order is red, green, blue, so 14081804 gives "12,223,214".
            int[] p = GetR_G_B(rgb);
            return string.Format("{0},{1},{2}", p[0], p[1], p[2]);
        }

        /// <summary>
        /// 将HTML颜色转换为RGB的数字
        /// </summary>
        /// <param name="html">如#0CDFD6的颜色</param>
        /// <returns>RGB的整数</returns>
        public static int HtmlColor2Rgb(string html)
        {
            // Every '#' is removed, not only a leading one; after that exactly the first six
            // characters are read, later ones are ignored, and a shorter string makes the indexing
            // below throw.
            if (html.Contains("#"))
                html = html.Replace("#", "");
            int redHi = Hex2Dec(html[0]);
            int redLo = Hex2Dec(html[1]);
            int greenHi = Hex2Dec(html[2]);
            int greenLo = Hex2Dec(html[3]);
            int blueHi = Hex2Dec(html[4]);
            int blueLo = Hex2Dec(html[5]);
            // Each pair is high nibble times 16 plus low nibble: "#0CDFD6" gives 12, 223, 214, and
            // the packed int is 14081804.
            int red = redHi * 16 + redLo;
            int green = greenHi * 16 + greenLo;
            int blue = blueHi * 16 + blueLo;
            return MyConvert.GetRGB(red, green, blue);
        }

        /// <summary>
        /// 将十六进制的一个字符串转换为数字。如A转换为10
        /// </summary>
        /// <param name="hex">十六进制的一个字符</param>
        /// <returns>一个整数</returns>
        public static int Hex2Dec(char hex)
        {
            // Both upper- and lower-case letters are accepted, and any character outside 0-9, a-f
            // or A-F throws.
            int result = 0;
            switch (hex)
            {
                case '0': result = 0; break;
                case '1': result = 1; break;
                case '2': result = 2; break;
                case '3': result = 3; break;
                case '4': result = 4; break;
                case '5': result = 5; break;
                case '6': result = 6; break;
                case '7': result = 7; break;
                case '8': result = 8; break;
                case '9': result = 9; break;
                case 'a':
                case 'A': result = 10; break;
                case 'b':
                case 'B': result = 11; break;
                case 'c':
                case 'C': result = 12; break;
                case 'd':
                case 'D': result = 13; break;
                case 'e':
                case 'E': result = 14; break;
                case 'f':
                case 'F': result = 15; break;
                default: throw new Exception("错误的十六进制字符");
            }
            return result;
        }

        /// <summary>
        /// 将RGB的值转换为HTML的颜色语言
        /// </summary>
        /// <param name="rgb">RGB的值</param>
        /// <returns>如#FFFFFF</returns>
        public static string RGB2HTML(int rgb)
        {
            int[] RGB = GetR_G_B(rgb);
            // "X" gives upper-case hex with no padding, so 12 becomes "C" and the padding makes it
            // "0C"; 14081804 comes back as "#0CDFD6".
            string R = Dec2Hex(RGB[0]).PadLeft(2,'0');
            string G = Dec2Hex(RGB[1]).PadLeft(2, '0');
            string B = Dec2Hex(RGB[2]).PadLeft(2, '0');
            return "#" + R + G + B;
        }

        /// <summary>
        /// 十进制转十六进制
        /// </summary>
        /// <param name="dec"></param>
        /// <returns></returns>
        public static string Dec2Hex(int dec)
        {
            return dec.ToString("X");
        }

        /// <summary>
        /// 将自定义的图形转换为动画路径，注意此方法传入参数为PPT图形，此图形为msoShapeNone类型的图形
        /// 且Nodes最少点数为3
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static string ConvertToAnimPath(PowerPoint.Shape shape)
        {
            //生成的都是相对路径，即相对于动态物件当前位置的路径
            //用于记载生成的路径值
            string path = string.Empty;
            // Shapes other than lines, autoshapes and freeforms get an empty string.
            if (shape.Type != Microsoft.Office.Core.MsoShapeType.msoLine
                && shape.Type != Microsoft.Office.Core.MsoShapeType.msoAutoShape
                && shape.Type != Microsoft.Office.Core.MsoShapeType.msoFreeform)
            {
                return path;
            }

            #region 直线单独处理
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoLine)
            {
                //获取各点的坐标值的数组
                float[,] points = ShapeMethod.GetMsoLinePoints(shape);
                //处理直线的情况，用相对坐标，先获取第一个节点的坐标值
                double irealpoint1X = points[0, 0];
                double irealpoint1Y = points[0, 1];

                //生成相对坐标
                double idpoint2X = (points[1, 0] - irealpoint1X) / MyMethod.GetApp().ActivePresentation.PageSetup.SlideWidth;
                double idpoint2Y = (points[1, 1] - irealpoint1Y) / MyMethod.GetApp().ActivePresentation.PageSetup.SlideHeight;

                path = string.Format("M {0} {1} L {2} {3}", 0, 0, idpoint2X, idpoint2Y);
                return path;
            }
            #endregion

            #region msoAutoShape or msoFreeform 的处理
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape)
            {
                // Nodes.Insert adds the new node after node 1, so node 2 is the one just inserted;
                // deleting it leaves the node count unchanged but still edits the caller's shape.
                shape.Nodes.Insert(1, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                //自动图行不可能插入第二个点为Move还是其它类型的操作，所以再直接删除。
                shape.Nodes.Delete(2);
            }

            double[,] arr = new double[shape.Nodes.Count, 2];
            for (int i = 0; i < shape.Nodes.Count; i++)
            {
                // Both Nodes and Points are 1-based, so node i+1 fills row i; Points[1,1] is x and
                // Points[1,2] is y.
                arr[i, 0] = shape.Nodes[i + 1].Points[1, 1];
                arr[i, 1] = shape.Nodes[i + 1].Points[1, 2];
            }
            // Nodes are read in the unrotated frame (see PpExtensions.SetPosition2), so a rotated
            // shape's path is turned by its rotation about its centre, as the shape is seen.
            if (shape.Rotation != 0)
            {
                // The rotation is in degrees; at 90 degrees a node 10 points right of centre moves
                // to 10 points below it, because slide y grows downward.
                double a = shape.Rotation * Math.PI / 180, cx = shape.Left + shape.Width / 2, cy = shape.Top + shape.Height / 2;
                for (int i = 0; i < shape.Nodes.Count; i++)
                {
                    double x = arr[i, 0] - cx, y = arr[i, 1] - cy;
                    arr[i, 0] = cx + x * Math.Cos(a) - y * Math.Sin(a);
                    arr[i, 1] = cy + x * Math.Sin(a) + y * Math.Cos(a);
                }
            }

            // Subtracting the first node's coordinates puts it at the origin, which matches the
            // opening "M 0 0".
            double startPointX = arr[0, 0];
            double startPointY = arr[0, 1];
            for (int i = 0; i < shape.Nodes.Count; i++)
            {
                arr[i, 0] -= startPointX;
                arr[i, 1] -= startPointY;
            }

            path = string.Format("{0} {1} {2}", "M", 0, 0);

            // The slide size is read once here, and every later coordinate is divided by it.
            double sw = MyMethod.GetApp().ActivePresentation.PageSetup.SlideWidth;
            double sh = MyMethod.GetApp().ActivePresentation.PageSetup.SlideHeight;
            double x1 = 0;
            double y1 = 0;
            double x2 = 0;
            double y2 = 0;
            double endX = 0;
            double endY = 0;
            double moveX = 0;
            double moveY = 0;
            // segmentTypes is read with the node number i as its index (segmentTypes[i],
            // segmentTypes[i + 2]), while arr is read with i - 1, so the two are offset by one; i
            // runs from 2 because node 1 is the starting point already written as "M 0 0".
            List<MelviniaSegmentType> segmentTypes = PpXml.MelviniaSegmentTypeList(shape);
            for (int i = 2; i <= shape.Nodes.Count; i++)
            {
                // A MoveTo node starts a new subpath at its own position; segment types not
                // handled in these branches add nothing.
                if (segmentTypes[i] == MelviniaSegmentType.MoveTo)
                {
                    moveX = arr[i - 1, 0] / sw;
                    moveY = arr[i - 1, 1] / sh;
                    path += string.Format(" {0} {1} {2}", "M", moveX, moveY);
                }
                else if (segmentTypes[i] == MelviniaSegmentType.Line || segmentTypes[i] == MelviniaSegmentType.Close)
                {
                    // Line and Close both draw to the node, and Close then adds "Z" to shut the
                    // subpath.
                    x1 = arr[i - 1, 0] / sw;
                    y1 = arr[i - 1, 1] / sh;
                    path += string.Format(" {0} {1} {2}", "L", x1, y1);
                    if (segmentTypes[i] == MelviniaSegmentType.Close)
                        path += string.Format(" {0}", "Z");
                }
                else if (segmentTypes[i] == MelviniaSegmentType.Control)
                {
                    // A Control node takes three consecutive nodes: node i, node i+1 as control
                    // points and node i+2 as the end. Because of this, at least i+2 nodes must
                    // exist.
                    x1 = arr[i - 1, 0] / sw;
                    y1 = arr[i - 1, 1] / sh;
                    x2 = arr[i, 0] / sw;
                    y2 = arr[i, 1] / sh;
                    endX = arr[i + 1, 0] / sw;
                    endY = arr[i + 1, 1] / sh;
                    path += string.Format(" {0} {1} {2} {3} {4} {5} {6}", "C", x1, y1, x2, y2, endX, endY);
                    if (segmentTypes[i + 2] == MelviniaSegmentType.Close)
                        path += string.Format(" {0}", "Z");
                    // Skips the two nodes this curve consumed; with four nodes and node 2 a
                    // Control, the curve uses nodes 2-4 and the loop then ends.
                    i += 2;
                }
            }
            // The result starts "M 0 0" and has space-separated commands, such as "M 0 0 L 0.1 0.2
            // Z".
            return path;
            #endregion
        }
    }
}
