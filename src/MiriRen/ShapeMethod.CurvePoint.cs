/*
 * Reads four consecutive nodes of a PowerPoint shape, starting at iNodeIndex, and returns their
 * coordinates through the ref parameters as the start point, two control points and end point of
 * one cubic Bézier segment.
 */
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Core;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using Microsoft.CSharp;
using System.Security.Cryptography;
using log4net;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Point = System.Drawing.Point;
using System.Net.Sockets;

namespace MiriRen
{
    public static partial class ShapeMethod
    {
        /// <summary>
        /// 获取曲线顶点坐标
        /// </summary>
        public static void CurvePoint(Microsoft.Office.Interop.PowerPoint.Shape shape, int iNodeIndex, ref float x0,ref float y0, ref float x1, ref float y1, ref float x2, ref float y2, ref float x3, ref float y3)
        {
            // Nodes counts from 1, and each Points result has one row whose columns 1 and 2 hold x
            // and y.
            x0=shape.Nodes[iNodeIndex].Points[1, 1];//x 起始点
            y0=shape.Nodes[iNodeIndex].Points[1, 2];//y
            x1=shape.Nodes[iNodeIndex+1].Points[1,1];//x 控制点1
            y1=shape.Nodes[iNodeIndex+1].Points[1,2];//y
            x2=shape.Nodes[iNodeIndex+2].Points[1,1];         //x 控制点2
            y2=shape.Nodes[iNodeIndex+2].Points[1,2];//y
            // Node iNodeIndex+3 must exist, so a shape with 7 nodes allows an index of at most 4.
            x3=shape.Nodes[iNodeIndex+3].Points[1,1];//x 结束点
            y3=shape.Nodes[iNodeIndex+3].Points[1,2];//y

        }
    }
}
