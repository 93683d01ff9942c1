/*
 * Adds vertices to vector shapes selected in PowerPoint, either to one chosen segment or to every
 * segment, placing a set count of evenly spaced points or one point at a fraction of the segment.
 * On load, saved settings are restored and the selection is read into _shapes; the segment combo
 * is filled with numbers up to the smallest segment count among them. The radio buttons and
 * up-downs keep the _add* fields and _lineIndex in step and, while preview is on, redraw numbered
 * oval marks on the slide. OK dispatches to AddNodeBySingle, which edits nodes in place, or
 * AddNodeByAll, which rebuilds each shape and swaps it in. Closing deletes the preview marks,
 * saves settings and re-enables the ribbon button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Core = Microsoft.Office.Core;
using MiriRen._02BLL;
using System.Drawing;

namespace MiriRen._01UI
{
    public partial class AddShapeNodes : DraggableForm
    {
        /// <summary>
        /// How the added vertices are placed. The value is saved to settings as an int and cast
        /// back in ReadSetting, so reordering members changes what stored values mean.
        /// </summary>
        private enum AddType
        {
            /// <summary>
            /// Evenly spaced points; with N points a segment is cut into N + 1 equal parts.
            /// </summary>
            Count,
            /// <summary>
            /// One point at a fraction of the segment; updownPercent allows 0 to 0.99, so 0.5 is
            /// the middle.
            /// </summary>
            Percent

        }
        /// <summary>
        /// Which segments receive vertices; stored in settings as an int, like AddType.
        /// </summary>
        private enum AddRange
        {
            Single,
            All,
            Full

        }
        private enum NodeType
        {
            Start,
            Control,
            Corner,
            End
        }
 
        private class Node 
        {
            private float X { get; set; }
            private float Y { get; set; }
            private NodeType type { get; set; }

            public Node()
            {
               
            }
          
        }

        /// <summary>
        /// PowerPoint application object, taken once from the add-in when the form is built.
        /// </summary>
        Microsoft.Office.Interop.PowerPoint.Application app;
        /// <summary>
        /// The slide active when the form opened; preview marks are added here even if the user
        /// later moves to another slide.
        /// </summary>
        Microsoft.Office.Interop.PowerPoint.Slide slide = null;
        /// <summary>
        /// Shapes from the current selection that passed the type filter in GetSelectedShapes; its
        /// order matches listBox1.
        /// </summary>
        private List<Shape> _shapes;
        /// <summary>
        /// Preview ovals owned by this form; index k holds the mark labelled k + 1 by CalculateAll,
        /// and RemoveMarks trims from the end.
        /// </summary>
        private List<Shape> _marks;
        /// <summary>
        /// Segment-number marks placed by btnMark; this is the ribbon's list object itself, not a
        /// copy.
        /// </summary>
        private List<Shape> _nodeMarks;
        /// <summary>
        /// Width and height in points of each preview oval, also used to centre it on its point.
        /// </summary>
        private float markDiameter = 16f;
        /// <summary>
        /// Ribbon button that opened the form; disabled while the form is open so it cannot open a
        /// second copy, and re-enabled in FormClosing.
        /// </summary>
        private Microsoft.Office.Tools.Ribbon.RibbonButton _button;

        public AddShapeNodes(Microsoft.Office.Tools.Ribbon.RibbonButton button)
        {
            InitializeComponent();
            app = Globals.ThisAddIn.Application;
            slide = app.ActiveWindow.View.Slide;
            this._button = button;
            // The matching Enabled = true is in AddShapeNodes_FormClosing; if the form is disposed
            // without closing, the button stays disabled.
            button.Enabled = false;
            this._shapes = new List<Shape>();
            this._marks = new List<Shape>();
            this._nodeMarks = MiriRenRibbon.markList;
        }

         /// <summary>
         /// Ribbon click handler; sender must be a RibbonButton, since it is cast directly and
         /// handed to the constructor.
         /// </summary>
         public static void Open(object sender,Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            AddShapeNodes form = null;
            if (form == null || form.IsDisposed)
            {
                form = new AddShapeNodes((Microsoft.Office.Tools.Ribbon.RibbonButton)sender);
                // The form is shown modeless with PowerPoint's main window as owner, so it stays
                // above PowerPoint while the user keeps editing the slide.
                System.Windows.Forms.IWin32Window nat = MyAssembly.OwnerWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
                form.Show(nat);
            }

          
        }

        /// <summary>
        /// 在两节点间插入中间点
        /// </summary>
        public static void InsertNodeInHalfDistance()
        {
            // Works on the live selection and gives every segment of each selected autoshape or
            // freeform one new vertex at its midpoint, by straight-line midpoint for lines and by
            // approximate arc-length midpoint for curves.
            Microsoft.Office.Interop.PowerPoint.Application app = Globals.ThisAddIn.Application;
            Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选择矢量对象");
                return;
            }
            Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = sel.ShapeRange;
            // When shapes inside a group are selected, the child range holds them; the outer range
            // would give the whole group.
            if (sel.HasChildShapeRange)
            {
                shapeRange = sel.ChildShapeRange;
            }
            List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapeRange)
            {
                // Lines and other shape types are left out, so they get no midpoints.
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || shape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform)
                {
                    if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape)
                    {
                        // Inserting a node after node 1 and deleting it again leaves the outline
                        // as it was; the rest of this file expects the autoshape to be editable as
                        // a freeform path after this round trip.
                        shape.Nodes.Insert(1, Core.MsoSegmentType.msoSegmentLine, Core.MsoEditingType.msoEditingCorner,0,0,0,0,0,0);
                        shape.Nodes.Delete(2);
                    }
                    shapes.Add(shape);
                }
            }

            // PowerPoint node indexes are 1-based, and a curve segment takes three nodes, two
            // control points then its end point, while a line segment takes one.
            for (int s = 0; s < shapes.Count; s++)
            {
                Microsoft.Office.Interop.PowerPoint.Shape shape = shapes[s];
                float x1,  y1,x2, y2,x3,  y3, x4,  y4,x5, y5;
                // Nodes.Count is read again on each pass, so nodes inserted during the loop extend
                // it and the new nodes are stepped over by hand.
                for (int i = 1; i < shape.Nodes.Count; i++)
                {
                    // The type of the segment that starts at node i is stored on node i + 1.
                    if (shape.Nodes[i + 1].SegmentType == Core.MsoSegmentType.msoSegmentLine)
                    {
                        x1 = shape.Nodes[i].Points[1, 1];
                        y1 = shape.Nodes[i].Points[1, 2];
                        x2 = shape.Nodes[i + 1].Points[1, 1];
                        y2 = shape.Nodes[i + 1].Points[1, 2];
                        // Plain midpoint: from (0,0) to (10,4) this gives (5,2).
                        x3 = (x1 + x2) / 2;
                        y3 = (y1 + y2) / 2;

                        // Insert places the new node after node i; i++ then skips it so the next
                        // pass starts at the following original segment.
                        shape.Nodes.Insert(i, Core.MsoSegmentType.msoSegmentLine, Core.MsoEditingType.msoEditingCorner, x3, y3,0,0,0,0);
                        i++;
                    }
                    else
                    {
                        x1 = shape.Nodes[i].Points[1, 1];
                        y1 = shape.Nodes[i].Points[1, 2];
                        x2 = shape.Nodes[i + 1].Points[1, 1];
                        y2 = shape.Nodes[i + 1].Points[1, 2];
                        x4 = shape.Nodes[i + 2].Points[1, 1];
                        y4 = shape.Nodes[i + 2].Points[1, 2];
                        x5 = shape.Nodes[i + 3].Points[1, 1];
                        y5 = shape.Nodes[i + 3].Points[1, 2];
                        double len = Bezier.BezierLength(x1,y1,x2,y2,x4,y4,x5,y5);
                        double a = x1, b = y1;
                        float t = 0;
                        // Steps t by 0.001 and adds up the chord lengths between successive curve
                        // samples until half the Bezier length is reached, leaving t at the
                        // approximate middle of the arc; with zero length the loop never runs and
                        // t stays 0.
                        for (double l = 0; l < len/2; )
                        {
                            double tempA = a;
                            double tempB = b;
                            t += 0.001f;
                            a =  Bezier.Bezier3(x1, x2, x4, x5, t);
                            b = Bezier.Bezier3(y1, y2, y4, y5, t);
                            double templ = a - tempA;
                            double tempt = b - tempB;
                            double tempd = Math.Sqrt(templ * templ + tempt * tempt); 
                            l += tempd;
                          
                        }
                        
                       float[] arr;
                       // arr receives ten values: arr[0..5] are the first piece's two control
                       // points and the split point, and arr[6..9] are the second piece's control
                       // points, which ends at (x5,y5).
                       Bezier.BezierInsertPoint(new float[] { x1, y1, x2, y2, x4, y4, x5, y5 }, t, out arr);
                        float x10 = arr[0],y10 =arr[1],x20 =arr[2],y20 =arr[3],x21 =arr[4],y21 =arr[5],x30 =arr[6],y30=arr[7],x31 =arr[8],y31 =arr[9];

                        // The index steps after each insert move past the three nodes of the curve
                        // just added.
                        shape.Nodes.Insert(i, Core.MsoSegmentType.msoSegmentCurve, Core.MsoEditingType.msoEditingCorner, x10, y10, x20, y20, x21, y21);
                        i += 3;
      
                        shape.Nodes.Insert(i, Core.MsoSegmentType.msoSegmentCurve, Core.MsoEditingType.msoEditingCorner, x30, y30, x31, y31, x5, y5);
                        i += 2;
                        shape.Nodes.Delete(i+2);

                    }
                }
            }

        }

        #region ui事件

        /// <summary>
        /// 初始化数据，获取所有矢量形状
        /// </summary>
        private void AddShapeNodes_Load(object sender, EventArgs e)
        {
            
            // Settings are applied before the selection is read, so the CheckedChanged handlers
            // fired by ReadSetting reach Preview while _shapes is still empty and return at once.
            ReadSetting();
            GetSelectedShapes(app.ActiveWindow.Selection);
            
        }

        /// <summary>
        /// 关闭窗体前保存数据
        /// </summary>
        private void AddShapeNodes_FormClosing(object sender, FormClosingEventArgs e)
        {
            // RemoveMarks(0) deletes every preview mark; the btnMark marks in _nodeMarks are not
            // touched and stay on the slide.
            RemoveMarks(0);
            SaveSetting();
            _button.Enabled = true;
            // Gives focus back to the PowerPoint window once the dialog goes away.
            Globals.ThisAddIn.Application.Activate();
          
        }

        private void ReadSetting()
        {
            Properties.Settings setting = Properties.Settings.Default;
            int locationX = setting.addShapeNodeLocationX;
            int locationY = setting.addShapeNodeLocationY;
            // An X of 0 counts as no saved position, so the form keeps its centre-screen start
            // position.
            if (locationX != 0)
                this.Location = new Point(locationX, locationY);
            _addRange = (AddRange)setting.addShapeNodeRange;
            _addType = (AddType)setting.addShapeNodeType;
            _addCount = setting.addShpaeNodeCount;
            _addPercent = setting.addShapeNodePercent;
            // Any stored range other than Single or All selects rbFull, and any stored type other
            // than Count selects rbPercent.
            if(_addRange == AddRange.Single)
            {
                rbSingle.Checked = true;
            }
            else if(_addRange == AddRange.All)
            {
                rbAll.Checked = true;
            }
            else
            {
                rbFull.Checked = true;
            }
            switch (_addType)
            {
                case AddType.Count:
                    rbCount.Checked = true;
                    break;
                default:
                    rbPercent.Checked = true;
                    break;
            }
            // NumericUpDown throws if a value outside its Minimum–Maximum is set, so the stored
            // count must lie in 1–30 and the fraction in 0–0.99.
            updownNumber.Value = _addCount;
            updownPercent.Value = (decimal)_addPercent;
            cbPreview.Checked = setting.addShapeNodePreview;
        }

        private void SaveSetting()
        {
            Properties.Settings setting = Properties.Settings.Default;
            // If no range button is checked, the stored range is left as it was.
            if (rbSingle.Checked)
            {
                setting.addShapeNodeRange = (int)AddRange.Single;
            }
            else if (rbAll.Checked)
            {
                setting.addShapeNodeRange = (int)AddRange.All;
            }
            else if (rbFull.Checked)
            {
                setting.addShapeNodeRange = (int)AddRange.Full;
            }

            if (rbCount.Checked)
            {
                setting.addShapeNodeType = (int)AddType.Count;
            }
            else
            {
                setting.addShapeNodeType = (int)AddType.Percent;
            }

            int num ;
            // The decimal is turned into text and parsed back; both steps use the current culture,
            // so the separators match.
            if (int.TryParse(updownNumber.Value.ToString(), out num))
            {
                setting.addShpaeNodeCount = num;
            }
            double per;
            // Stored as a fraction such as 0.5, the same scale as the control, not as a
            // percentage.
            if (double.TryParse(updownPercent.Value.ToString(), out per))
            {
                setting.addShapeNodePercent = per;
            }
            setting.addShapeNodePreview = this.cbPreview.Checked;
            setting.addShapeNodeLocationX = this.Location.X;
            setting.addShapeNodeLocationY = this.Location.Y;
            setting.Save();
        }
        private void updownPercent_ValueChanged(object sender, EventArgs e)
        {
            // Each value handler updates its field first, because Preview reads the fields, not
            // the controls.
            _addPercent = (double)updownPercent.Value;
            if (this.cbPreview.Checked) Preview();
        }

        private void updownNumber_ValueChanged(object sender, EventArgs e)
        {
            _addCount =(int)updownNumber.Value;
            if(this.cbPreview.Checked) Preview();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Combo items are the strings "1" to "n", so this yields the 1-based segment number
            // used by the preview.
            _lineIndex = Convert.ToInt32(comboBoxNodes.Text);
            if (cbPreview.Checked) Preview();
        }
       
        /// <summary>
        /// 显示面板
        /// </summary>
        private void rbSingle_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both for the button being checked and for the one being
            // cleared, so the field is set only by the checked one.
            if (rbSingle.Checked) _addRange = AddRange.Single;
            ShowPanel();
        }
        private void brAll_CheckedChanged(object sender, EventArgs e)
        {
            if (rbAll.Checked) _addRange = AddRange.All;
            ShowPanel();
            if (cbPreview.Checked) Preview();
        }

        private void rbFull_CheckedChanged(object sender, EventArgs e)
        {
            if (rbFull.Checked) _addRange = AddRange.Full;
            ShowPanel();
            if (cbPreview.Checked) Preview();

        }

        private void ShowPanel()
        {
            // The segment picker and the mark buttons apply only to single-segment mode.
            panel1.Visible = rbSingle.Checked;
        }

        #endregion
        #region 成员
        private AddType _addType;
        private int _addCount;
        private double _addPercent;
        /// <summary>
        /// 1-based segment number; 0 until GetSelectedShapes sets the combo's first item and its
        /// handler stores 1.
        /// </summary>
        private int _lineIndex = 0;
        private AddRange _addRange;

        #endregion
        #region 预览

        /// <summary>
        /// 预览
        /// </summary>
        private void Preview()
        {
            // Nothing to draw until GetSelectedShapes has found at least one shape.
            if (_shapes.Count == 0)
                return;
            switch (_addRange)
            {
                case AddRange.Single:
                    PreviewSingle();
                    break;
                case AddRange.All:
                    CalculateAll();
                    break;
                case AddRange.Full:
                    break;
            }
        }

        private void FormatMark(string txt, Shape mark)
        {
            mark.TextFrame2.TextRange.Text = txt;
            mark.TextFrame2.TextRange.Font.Size = 8;
            mark.TextFrame2.MarginBottom = 0;
            mark.TextFrame2.MarginLeft = 0;
            mark.TextFrame2.MarginRight = 0;
            mark.TextFrame2.MarginTop = 0;
            // Office packs RGB as red + green·256 + blue·65536, so 255 is pure red; the outline is
            // hidden so only the filled disc shows.
            mark.Fill.ForeColor.RGB = 255;
            mark.Line.Visible = Core.MsoTriState.msoFalse;
        }
       
        private void AddMarks(int marksCount)
        {
            // Extra marks are trimmed down to the requested count. Otherwise this creates one
            // unnamed mark and adds it to _marks, so closing the form removes it.
            if(_marks.Count > marksCount)
            {
                RemoveMarks(marksCount);
            }
            else
            {
                Shape mark = slide.Shapes.AddShape(Core.MsoAutoShapeType.msoShapeOval, 0, 0, markDiameter, markDiameter);
                FormatMark("", mark);
                _marks.Add(mark);

             }
        }

        private void RemoveMarks(int retainedCount)
        {
            // Marks are deleted from the end so that marks 1..retainedCount keep their indexes; a
            // retainedCount of 0 removes them all.
            while (_marks.Count > retainedCount)
            {
                if(_marks[_marks.Count-1]!=null)
                {
                    _marks[_marks.Count - 1].Delete();
                    _marks.RemoveAt(_marks.Count - 1);
                }
            }
        }
        /// <summary>
        /// 预览当前段
        /// </summary>
        private void PreviewSingle()
        {
            // AddMarks adds at most one mark per call, so the number of marks grows one step each
            // time the preview runs.
            switch (_addType)
            {
                case AddType.Count:
                    AddMarks(_addCount*_shapes.Count);
                    MoveMarks_Single_Count();
                    break;
                case AddType.Percent:
                    break;
            }
          
        }

        private void MoveMarks_Single_Count()
        {
            int i = _addCount;
            foreach(Microsoft.Office.Interop.PowerPoint.Shape shape in _shapes)
            {
                int nodeIndex =0;
                int n;
                // Walks the nodes while counting segments, and stops when the count reaches
                // _lineIndex, leaving n on a node of that segment; curve segments add two to n for
                // their control nodes.
                for(n=1 ; n<= shape.Nodes.Count ; n++)
                {
                    nodeIndex++;
                    if (nodeIndex == _lineIndex)
                    {
                        break;
                    }
                    if (shape.Nodes[n].SegmentType == Core.MsoSegmentType.msoSegmentCurve)
                        n += 2;
                }

                float x1 = 0, y1 = 0,x2 = 0, y2 = 0,x3 = 0, y3 = 0,x4 = 0, y4 = 0;
                // Line segments yield two end points, and curves yield start, two control points
                // and end through Bezier.CurverPoint.
                if(shape.Nodes[n].SegmentType == Core.MsoSegmentType.msoSegmentLine)
                {
                    ShapeMethod.LinePoint(shape,n, ref x1, ref  y1, ref x4, ref  y4);
                }
                else
                {
                    Bezier.CurverPoint(shape, n,ref x1,ref  y1,ref x2,ref y2,ref x3,ref  y3,ref x4,ref  y4);
                    
                }
              
            }
        }

        private void CalculateSingle()
        {
            
        }

        /// <summary>
        /// 预览所有段
        /// </summary>
        private void CalculateAll()
        {
            switch (_addType)
            {
                case AddType.Count:
                    // Running 1-based mark number across all shapes and segments; mark k lives in
                    // _marks[k - 1].
                    int markIndex = 0;
                    for (int h = 0; h < _shapes.Count; h++)
                    {
                        Microsoft.Office.Interop.PowerPoint.Shape shape = _shapes[h];
                        int count = ShapeMethod.VisibleEditedNodesCount(shape.Nodes);
                        
                        // Drops marks past those already placed for earlier shapes; for the first
                        // shape markIndex is 0, so every existing mark is deleted and the marks
                        // are made again.
                        if (_marks.Count > markIndex)
                        {
                            RemoveMarks(markIndex);
                        }
                        int nodeIndex = 0;
                        // Stops before the last node, since each pass reads node n + 1 as the end
                        // of the segment starting at n.
                        for (int n = 1; n < shape.Nodes.Count; n++)
                        {
                            nodeIndex++;
                            if (shape.Nodes[n + 1].SegmentType == Core.MsoSegmentType.msoSegmentLine)
                            {
                                float startX = shape.Nodes[n].Points[1, 1];
                                float startY = shape.Nodes[n].Points[1, 2];
                                float endX = shape.Nodes[n + 1].Points[1, 1];
                                float endY = shape.Nodes[n + 1].Points[1, 2];

                                // Runs _addCount + 1 times: i = 0 marks the segment start and i =
                                // 1.._addCount the added points; the end is left to the next
                                // segment.
                                for (int i = 0; i <= _addCount; i++)
                                {
                                    markIndex++;
                                    // Weighted average of the end points: with _addCount 2 from x
                                    // 0 to 30 it gives 0, 10 and 20.
                                    float x = (float)(((endX * i) + ((_addCount + 1 - i) * startX)) * 1.0 / (_addCount + 1));
                                    float y = (float)(((endY * i) + ((_addCount + 1 - i) * startY)) * 1.0 / (_addCount + 1));
                                    // markDiameter is used as the oval's full width, so subtracting
                                    // half of it centres the mark on the point.
                                    float left = x - markDiameter / 2;
                                    float top = y - markDiameter / 2;
                                    // Existing marks are moved and relabelled; a new oval is made
                                    // only when the running number passes the marks already made.
                                    if (_marks.Count < markIndex)
                                    {
                                        Microsoft.Office.Interop.PowerPoint.Shape mark = slide.Shapes.AddShape(Core.MsoAutoShapeType.msoShapeOval, left, top, markDiameter, markDiameter);
                                        FormatMark(markIndex.ToString(), mark);
                                        _marks.Add(mark);
                                    }
                                    else
                                    {
                                        _marks[markIndex - 1].Left = left;
                                        _marks[markIndex - 1].Top = top;
                                        _marks[markIndex - 1].TextFrame2.TextRange.Text = markIndex.ToString();
                                    }

                                }
                            }
                            else
                            {

                                float x1 = shape.Nodes[n].Points[1, 1];
                                float y1 = shape.Nodes[n].Points[1, 2];
                                float x2 = shape.Nodes[n + 1].Points[1, 1];
                                float y2 = shape.Nodes[n + 1].Points[1, 2];
                                float x4 = shape.Nodes[n + 2].Points[1, 1];
                                float y4 = shape.Nodes[n + 2].Points[1, 2];
                                float x5 = shape.Nodes[n + 3].Points[1, 1];
                                float y5 = shape.Nodes[n + 3].Points[1, 2];
                                double len = Bezier.BezierLength(x1, y1, x2, y2, x4, y4, x5, y5);

                                double tempLen = len / (_addCount + 1);
                                double tempL = -tempLen;
                                for (int i = 0; i < _addCount; i++)
                                {

                                    markIndex++;
                                    tempL += tempLen;

                                }
                                // Skips the curve's two control nodes so n lands on its end node
                                // for the next pass.
                                n += 2;
                            }
                        }
                    }
                    break;
                case AddType.Percent:
                    break;
            }
        }


        #endregion

        private void rbPercent_CheckedChanged(object sender, EventArgs e)
        {
            if (rbPercent.Checked) _addType = AddType.Percent;
            // Only the up-down for the chosen mode is editable.
            updownNumber.Enabled = rbCount.Checked;
            updownPercent.Enabled = rbPercent.Checked;
            if (cbPreview.Checked) Preview();
        }

        private void rbCount_CheckedChanged(object sender, EventArgs e)
        {
            if (rbCount.Checked) _addType = AddType.Count;
            updownNumber.Enabled = rbCount.Checked;
            updownPercent.Enabled = rbPercent.Checked;
            if (cbPreview.Checked) Preview();
        }
     
        private void cbPreview_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing the box leaves the marks already drawn; they are deleted when the form
            // closes.
            if(cbPreview.Checked)
            {
                Preview();
            }
        }
    
        /// <summary>
        /// 获取当前选择的形状
        /// </summary>
        private bool GetSelectedShapes(Microsoft.Office.Interop.PowerPoint.Selection Selection)
        {
            // Any other selection type returns false and leaves _shapes and the list from the
            // previous read in place.
            if (Selection.Type == PpSelectionType.ppSelectionShapes)
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange = Selection.ShapeRange;
                // With shapes inside a group selected, the child range is used so the grouped
                // shapes themselves are read.
                if (Selection.HasChildShapeRange)
                {
                    shapeRange = Selection.ChildShapeRange;
                }
                _shapes.Clear();
                listBox1.Items.Clear();
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapeRange)
                {
                    if (shape.Type == Core.MsoShapeType.msoLine || shape.Type == Core.MsoShapeType.msoAutoShape || shape.Type == Core.MsoShapeType.msoFreeform)
                    {
                        _shapes.Add(shape);
                        this.listBox1.Items.Add(shape.Name);
                    }
                }

                // The combo keeps its old items when nothing usable is selected.
                if(_shapes.Count==0)
                    return false;
                // Starts the minimum at the first shape's node count, which is never below its
                // segment count, so any real segment count replaces it.
                int count = _shapes[0].Nodes.Count;
                
                for (int s = 0; s < _shapes.Count; s++)
                {
                    int nodeCount = 0;
                    Microsoft.Office.Interop.PowerPoint.Shape shape = _shapes[s];
                    // A straight line has one segment, and 1 is the lowest count reached here, so
                    // the search stops.
                    if (shape.Type == Core.MsoShapeType.msoLine)
                    {
                        count = 1;
                        break;
                    }
                    else if (shape.Type == Core.MsoShapeType.msoAutoShape)
                    {
                        // Same no-change insert and delete as in InsertNodeInHalfDistance, so
                        // autoshape nodes are walked like a freeform.
                        shape.Nodes.Insert(1, Core.MsoSegmentType.msoSegmentLine, Core.MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                        shape.Nodes.Delete(2);
                    }

                    // Counts segments: with nodes start, control, control, end (Count 4) the curve
                    // test jumps n from 1 to 3, the loop then ends, and nodeCount is 1.
                    for (int n = 1; n < shape.Nodes.Count; n++)
                    {
                        if (shape.Nodes[n + 1].SegmentType == Core.MsoSegmentType.msoSegmentCurve)
                        {
                            n += 2;
                        }
                        nodeCount++;
                    }
                    if (nodeCount < count)
                    {
                        count = nodeCount;
                    }
                }

                comboBoxNodes.Items.Clear();
                for (int i = 1; i <= count; i++)
                {
                    comboBoxNodes.Items.Add(i.ToString());
                }
                // The combo offers only numbers that exist in every selected shape; selecting item
                // 0 fires the handler that sets _lineIndex to 1.
                comboBoxNodes.SelectedIndex = 0;
                if(_shapes.Count!=0)
                {
                    return true;
                }
            }
            return false;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            int index ;
          
            AddType type = AddType.Count;
            double addVlaue = 0;
            // Reads the values straight from the controls rather than from the _add* fields; a
            // single-segment run needs a picked segment number, or nothing happens.
            if (rbSingle.Checked)
            {
                if (!int.TryParse(comboBoxNodes.SelectedItem?.ToString(), out index))
                {
                    return;
                }

                if (rbCount.Checked)
                {
                    addVlaue = (double)updownNumber.Value;
                    type = AddType.Count;
                }
                else if (rbPercent.Checked)
                {
                    addVlaue = (double)updownPercent.Value;
                    type = AddType.Percent;
                }
                AddNodeBySingle(_shapes, index, type, addVlaue);
            }
            else if (rbAll.Checked)
            {
                if (rbCount.Checked)
                {
                    addVlaue = (double)updownNumber.Value;
                    type = AddType.Count;
                }
                else if (rbPercent.Checked)
                {
                    addVlaue = (double)updownPercent.Value;
                    type = AddType.Percent;
                }
                AddNodeByAll(_shapes, type, addVlaue);
            }
            else if (rbFull.Checked)
            {
            }
            
        }

         private void AddNodeBySingle(List<Shape> shapes, int targetEditedNodeIndex, AddType addtype, double addValue)
        {

            // Runs backwards so RemoveAt does not shift shapes not yet visited; the list passed
            // in, _shapes from button1_Click, loses every shape that is not a freeform, including
            // lines.
            for (int s = shapes.Count - 1; s >= 0; s--)
            {
                if (shapes[s].Type == Core.MsoShapeType.msoAutoShape)
                {
                    shapes[s].Nodes.Insert(1, Core.MsoSegmentType.msoSegmentLine, Core.MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                    shapes[s].Nodes.Delete(2);
                }
                if (shapes[s].Type != Core.MsoShapeType.msoFreeform)
                {
                    shapes.RemoveAt(s);
                }
            }
            if (shapes.Count == 0)
                return;
            for (int s = 0; s < shapes.Count; s++)
            {

                Microsoft.Office.Interop.PowerPoint.Shape shape = shapes[s];
                Microsoft.Office.Interop.PowerPoint.Slide splide = shape.Parent as Microsoft.Office.Interop.PowerPoint.Slide;
                int nodeIndex = 1;

                float x0 = shape.Nodes[1].Points[1, 1];
                float y0 = shape.Nodes[1].Points[1, 2];

                Microsoft.Office.Interop.PowerPoint.FreeformBuilder frr = splide.Shapes.BuildFreeform(Core.MsoEditingType.msoEditingCorner, x0, y0);
                // nodeIndex is the 1-based number of the segment starting at node i, matching the
                // combo and btnMark numbering.
                for (int i = 1; i < shape.Nodes.Count; i++)
                {
                    if (nodeIndex == targetEditedNodeIndex)
                    {
                        if (shape.Nodes[i + 1].SegmentType == Core.MsoSegmentType.msoSegmentLine)
                        {
                            float x1 = shape.Nodes[i].Points[1, 1];
                            float y1 = shape.Nodes[i].Points[1, 2];
                            float x2 = shape.Nodes[i + 1].Points[1, 1];
                            float y2 = shape.Nodes[i + 1].Points[1, 2];


                            if (addtype == AddType.Count)
                            {
                                // Count mode splits the segment into addValue + 1 equal steps: 2
                                // points from (0,0) to (30,0) land at (10,0) and (20,0).
                                int seg = (int)addValue + 1;
                                float xs = (x2 - x1) / seg;
                                float ys = (y2 - y1) / seg;
                                for (int j = 1; j <= addValue; j++)
                                {
                                    float _x = x1 + xs * j;
                                    float _y = y1 + ys * j;

                                    // Each point is inserted after node i, which then moves
                                    // forward, so the points stay in order along the segment.
                                    shape.Nodes.Insert(i, Core.MsoSegmentType.msoSegmentLine, Core.MsoEditingType.msoEditingCorner, _x, _y, 0, 0, 0, 0);
                                    i++;
                                }

                            }
                            else if (addtype == AddType.Percent)
                            {
                                // A fraction of 0.25 from (0,0) to (40,8) gives (10,2).
                                float _x = x1 + (x2 - x1) * (float)addValue;
                                float _y = y1 + (y2 - y1) * (float)addValue;
                                shape.Nodes.Insert(i, Core.MsoSegmentType.msoSegmentLine, Core.MsoEditingType.msoEditingCorner, _x, _y, 0, 0, 0, 0);

                            }
                        }
                        else
                        {
                            float x1 = 0, y1 = 0,x2 = 0, y2 = 0,x3 = 0, y3 = 0,x4 = 0, y4 = 0;
                            Bezier.CurverPoint(shape,i,ref x1,ref y1,ref x2,ref y2,ref x3,ref y3,ref x4,ref y4);

                            if (addtype == AddType.Count)
                            {
                                // Each new point is cut from what is left of the curve, so the cut
                                // fraction is one piece's length over the remaining length.
                                int seg = (int)addValue + 1;
                                double len = Bezier.BezierLength(x1, y1, x2, y2, x3, y3, x4, y4);

                                double cLen = len / seg;
                                double tempL = 0;
                                for (int j = 1; j <= addValue; j++)
                                {
                                    // With 2 points on a curve of length 30, cLen is 10, and the
                                    // fractions are 10/30 then 10/20.
                                    double temp = cLen / (len - tempL);
                                    ShapeMethod.ShapeInsertPoint(shape, i, (float)temp);
                                    // Moves past the three nodes of the curve piece just split
                                    // off, so the next split acts on the rest.
                                    i += 3;
                                    tempL += cLen;
                                }
                            }
                            else if (addtype == AddType.Percent)
                            {
                                ShapeMethod.ShapeInsertPoint(shape, i, (float)addValue);
                            }
                        }

                        // Only the target segment of each shape is changed.
                        break;
                    }
                    else
                    {
                        // Curve segments take two more node slots before the next segment starts.
                        if (shape.Nodes[i + 1].SegmentType == Core.MsoSegmentType.msoSegmentCurve)
                            i += 2;
                    }
                    nodeIndex++;
                }
            }
        }

         private void AddNodeByAll(List<Shape> shapes, AddType addtype, double addValue)
        {

            // Same filtering as AddNodeBySingle: autoshapes go through the node round trip and any
            // shape that is not a freeform is dropped from the caller's list.
            for (int s = shapes.Count - 1; s >= 0; s--)
            {
                if (shapes[s].Type == Core.MsoShapeType.msoAutoShape)
                {
                    shapes[s].Nodes.Insert(1, Core.MsoSegmentType.msoSegmentLine, Core.MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                    shapes[s].Nodes.Delete(2);
                }
                if (shapes[s].Type != Core.MsoShapeType.msoFreeform)
                {
                    shapes.RemoveAt(s);
                }
            }
            if (shapes.Count == 0)
                return;
            // newShapes[i] is built from shapes[i], and the swap loop below relies on that
            // pairing.
            List<Shape> newShapes = new List<Shape>();
            for (int s = 0; s < shapes.Count; s++)
            {
                Microsoft.Office.Interop.PowerPoint.Shape shape = shapes[s];
                Slide slide = app.ActiveWindow.View.Slide;
                float x0 = shape.Nodes[1].Points[1, 1];
                float y0 = shape.Nodes[1].Points[1, 2];

                // Each shape is redrawn as a new freeform from node 1, adding the new points and
                // then each original end point in path order.
                Microsoft.Office.Interop.PowerPoint.FreeformBuilder frr = slide.Shapes.BuildFreeform(Core.MsoEditingType.msoEditingCorner, x0, y0);
                for (int i = 1; i < shape.Nodes.Count; i++)
                {
                    if (shape.Nodes[i + 1].SegmentType == Core.MsoSegmentType.msoSegmentLine)
                    {
                        float x1 = shape.Nodes[i].Points[1, 1];
                        float y1 = shape.Nodes[i].Points[1, 2];
                        float x2 = shape.Nodes[i + 1].Points[1, 1];
                        float y2 = shape.Nodes[i + 1].Points[1, 2];

                        if (addtype == AddType.Count)
                        {
                            // Same equal spacing as in AddNodeBySingle; the original end point is
                            // added after the loop, so the segment keeps its end.
                            int seg = (int)addValue + 1;
                            float xs = (x2 - x1) / seg;
                            float ys = (y2 - y1) / seg;
                            for (int j = 1; j <= addValue; j++)
                            {
                                float _x = x1 + xs * j;
                                float _y = y1 + ys * j;
                                frr.AddNodes(Core.MsoSegmentType.msoSegmentLine, Core.MsoEditingType.msoEditingCorner, _x, _y, 0, 0, 0, 0);

                            }

                        }
                        else if (addtype == AddType.Percent)
                        {
                            float _x = x1 + (x2 - x1) * (float)addValue;
                            float _y = y1 + (y2 - y1) * (float)addValue;
                            frr.AddNodes(Core.MsoSegmentType.msoSegmentLine, Core.MsoEditingType.msoEditingCorner, _x, _y, 0, 0, 0, 0);

                        }

                        // The original end node is kept in every line case, so the rebuilt path
                        // passes through every old vertex.
                        frr.AddNodes(Core.MsoSegmentType.msoSegmentLine, Core.MsoEditingType.msoEditingCorner, x2, y2, 0, 0, 0, 0);
                    }
                    else
                    {
                        float x1 = 0, y1 = 0,x2 = 0, y2 = 0,x3 = 0, y3 = 0,x4 = 0, y4 = 0;

                        Bezier.CurverPoint(shape,i,ref x1,ref y1,ref x2,ref y2,ref x3,ref y3, ref x4,ref y4);

                        if (addtype == AddType.Count)
                        {
                            int seg = (int)addValue + 1;
                            double len = Bezier.BezierLength(x1, y1, x2, y2, x3, y3, x4, y4);

                            // Splits the curve into seg pieces of about equal length: for seg 3
                            // the fractions are 1/3, 1/2, then 1, which emits the whole remainder
                            // as the last piece.
                            double sLen = len / (seg);
                            double tempL = 0;
                            for (int j = 1; j <= seg; j++)
                            {
                                tempL = sLen * (j - 1);
                                // With a fraction of 1 on the last pass, arr[0..5] describe the
                                // remaining curve up to its original end point.
                                double temp = j == seg ? 1 : sLen / (len - tempL);
                                float[] arr;
                                Bezier.BezierInsertPoint(new float[] { x1, y1, x2, y2, x3, y3, x4, y4 }, (float)temp, out arr);
                                frr.AddNodes(Core.MsoSegmentType.msoSegmentCurve, Core.MsoEditingType.msoEditingCorner, arr[0], arr[1], arr[2], arr[3], arr[4], arr[5]);
                                // The remainder after the split starts at the split point
                                // arr[4..5] with control points arr[6..9], and its end x4,y4 is
                                // unchanged.
                                x1 = arr[4];
                                y1 = arr[5];
                                x2 = arr[6];
                                y2 = arr[7];
                                x3 = arr[8];
                                y3 = arr[9];

                            }

                        }
                        else if (addtype == AddType.Percent)
                        {
                            float[] arr;
                            Bezier.BezierInsertPoint(new float[] { x1, y1, x2, y2, x3, y3, x4, y4 }, (float)addValue, out arr);
                            frr.AddNodes(Core.MsoSegmentType.msoSegmentCurve, Core.MsoEditingType.msoEditingCorner, arr[0], arr[1], arr[2], arr[3], arr[4], arr[5]);
                            // Percent mode emits both halves of one split, the second ending on
                            // the original end point.
                            frr.AddNodes(Core.MsoSegmentType.msoSegmentCurve, Core.MsoEditingType.msoEditingCorner, arr[6], arr[7], arr[8], arr[9], x4, y4);


                        }

                        // Skips the two control nodes so i reaches the curve's end node.
                        i += 2;
                    }
                }

                // The new shape is placed at the top of the slide's z-order.
                Shape shapeCon = frr.ConvertToShape();

                newShapes.Add(shapeCon);
            }

            this.app.ActiveWindow.Selection.Unselect();
             
            for (int i = newShapes.Count - 1; i >= 0; i--)
            {
                // Sending backward until the new shape is no longer above the original leaves it
                // just beneath it, so once the original is deleted it takes the same stacking
                // place.
                while(newShapes[i].ZOrderPosition > shapes[i].ZOrderPosition)
                {
                    newShapes[i].ZOrder(Core.MsoZOrderCmd.msoSendBackward);
                }
                // Position is copied from the original's bounding box.
                newShapes[i].Left = shapes[i].Left;
                newShapes[i].Top = shapes[i].Top;

                // PickUp and Apply copy the original's formatting, such as fill and line, to the
                // new shape.
                shapes[i].PickUp();
                newShapes[i].Apply();
                newShapes[i].Name = shapes[i].Name;
                // Animation is copied only when Judge.IsShpHasEff returns true for the original.
                if(Judge.IsShpHasEff(shapes[i]))
                {
                    shapes[i].PickupAnimation();
                    newShapes[i].ApplyAnimation();
                }
                shapes[i].Delete();
                // msoFalse adds each new shape to the selection rather than replacing it, so all
                // rebuilt shapes end up selected.
                newShapes[i].Select(Core.MsoTriState.msoFalse);

            }

            // Re-reading the selection points _shapes and the segment combo at the rebuilt shapes,
            // since the originals have been deleted.
            this.GetSelectedShapes(app.ActiveWindow.Selection);

        }

        private void btnMark_Click(object sender, EventArgs e)
        {
            float markSize = 12;
         
            Microsoft.Office.Interop.PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
            for (int s = 0; s < _shapes.Count; s++)
            {
                Microsoft.Office.Interop.PowerPoint.Shape shape = _shapes[s];
                int nodeIndex = 0;
                for (int i = 1; i < shape.Nodes.Count; i++)
                {
                    nodeIndex++;
                    float x1 = shape.Nodes[i].Points[1, 1];
                    float y1 = shape.Nodes[i].Points[1, 2];
                    // This centres a 12-pt oval on each segment's start node. Marks go into the
                    // shared list from MiriRenRibbon, so they outlive this dialog until button3
                    // is pressed.
                    Shape mark = slide.Shapes.AddShape(Core.MsoAutoShapeType.msoShapeOval, x1-markSize/2, y1 - markSize / 2, markSize, markSize);
                    mark.TextFrame2.MarginBottom = 0;
                    mark.TextFrame2.MarginLeft = 0;
                    mark.TextFrame2.MarginRight = 0;
                    mark.TextFrame2.MarginTop = 0;
                    // The label is the 1-based segment number, the same number the combo offers.
                    mark.TextFrame2.TextRange.Text = nodeIndex.ToString();
                    mark.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = MyConvert.GetRGB(255, 255, 255);
                    mark.TextFrame2.TextRange.Font.Size = 7;
                    mark.Line.Weight = 0.1f;
                    _nodeMarks.Add(mark);
                    // Curves skip their control nodes, so one mark is placed per segment and none
                    // on the path's last node.
                    if (shape.Nodes[i + 1].SegmentType == Core.MsoSegmentType.msoSegmentCurve)
                        i += 2;


                }
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // The marks are deleted from the slide and the list is emptied.
            for (int i =_nodeMarks.Count-1 ; i >= 0; i--)
            {
                _nodeMarks[i].Delete();
            }
            _nodeMarks.Clear();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Close runs AddShapeNodes_FormClosing, which removes preview marks and saves
            // settings.
            this.Close();
        }

        /// <summary>
        /// 点击“选择的形状列表”：按当前选择重新读取形状列表
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            // The result is ignored; if the selection is not shapes, the list keeps its previous
            // content.
            GetSelectedShapes(app.ActiveWindow.Selection);
        }

        
    }
}
