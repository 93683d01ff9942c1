/*
 * Builds a MelviniaShapePath for an arc by walking the child elements of the first XML path only,
 * reading each node's x and y from the shape's Nodes in step, so the element order must match the
 * shape's node order.
 */
using System.Collections.Generic;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Tools.Ribbon;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Melvinia.Libs;
using System.Xml.Linq;
using Ionic.Zip;

namespace MiriRen
{
    public static partial class ShapeMethod
    {

        public static MelviniaShapePath GetShapePathFromMsoArcFill(List<XElement> pathes, Shape msoArc)
        {
            MelviniaShapePath path = new MelviniaShapePath();
            // Counts shape nodes read so far; it is raised before each read because PowerPoint
            // node indexing starts at 1, and it also equals the number of entries in path.
            int currentNodeIndex = 0;
            var currentPathElement = pathes[0];

            foreach (var pathElement in currentPathElement.Elements())
            {
                currentNodeIndex++;
                switch (pathElement.Name.LocalName)
                {
                    case "moveTo":
                        path.Add(new MelviniaShapeNode(MelviniaSegmentType.MoveTo, msoArc.Nodes[currentNodeIndex].Points[1, 1], msoArc.Nodes[currentNodeIndex].Points[1, 2]));
                        break;
                    case "lnTo":
                        path.Add(new MelviniaShapeNode(MelviniaSegmentType.Line, msoArc.Nodes[currentNodeIndex].Points[1, 1], msoArc.Nodes[currentNodeIndex].Points[1, 2]));
                        break;
                    case "cubicBezTo":                      
                        path.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, msoArc.Nodes[currentNodeIndex].Points[1, 1], msoArc.Nodes[currentNodeIndex].Points[1, 2]));                        
                        path.Add(new MelviniaShapeNode(MelviniaSegmentType.Control, msoArc.Nodes[currentNodeIndex + 1].Points[1, 1], msoArc.Nodes[currentNodeIndex + 1].Points[1, 2]));
                        path.Add(new MelviniaShapeNode(MelviniaSegmentType.CurveCorner, msoArc.Nodes[currentNodeIndex + 2].Points[1, 1], msoArc.Nodes[currentNodeIndex + 2].Points[1, 2]));
                        // A cubic segment reads three nodes, so skipping two more lets the next
                        // increment land on the next unused node: nodes 2, 3 and 4 leave the index
                        // at 4.
                        currentNodeIndex += 2;
                        break;
                    case "close":
                        // close reads no node, so this undoes the increment; the index minus one
                        // is then the last entry added, which becomes Close.
                        currentNodeIndex--;
                        path[currentNodeIndex - 1].MelviniaSegmentType = MelviniaSegmentType.Close;
                        break;
                }

            }


            return path;
        }
    }

}
