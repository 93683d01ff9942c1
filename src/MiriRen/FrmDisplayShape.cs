/*
 * Lays a list of PowerPoint shapes along a sampled path, spacing them by distance with an optional
 * growing gap, and previews each placement live on the slide. The constructor takes per-sample
 * path data: cumulative distances, points and slope angles, plus each shape's starting position
 * and rotation. Every spinner change calls Preview, which repositions and rotates the shapes and
 * records in indexList which path sample each shape landed on. The rotation checkbox reuses that
 * indexList without moving anything. The ribbon button is disabled while the form is open and
 * re-enabled when it closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MsoTriState = Microsoft.Office.Core.MsoTriState;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen
{
    public partial class FrmDisplayShape : DraggableForm
    {
        private PowerPoint.Application app;
        private readonly bool _isClose;
        /// <summary>
        /// _distances, _pathPoints and _slops are read with the same index, and the last distance
        /// is treated as the total path length.
        /// </summary>
        private readonly List<float> _distances;
        private readonly List<PointF> _pathPoints;
        private readonly List<float> _slops;
        private readonly List<PowerPoint.Shape> _shapes;
        private readonly List<PointF> _iniLefttops;
        private readonly List<float> _iniRotations;
        /// <summary>
        /// Holds the path sample index of each placed shape, in shape order, so entry k belongs to
        /// _shapes[k]; it is rebuilt by every Preview call.
        /// </summary>
        private List<int> indexList = new List<int>();
        private Microsoft.Office.Tools.Ribbon.RibbonButton ribbonBtn;

        public FrmDisplayShape(Microsoft.Office.Tools.Ribbon.RibbonButton button, PowerPoint.Application application, bool isClose,
            List<PowerPoint.Shape> shapes, List<float> distance, List<PointF> pathPoints, List<float> slopDegree,
            List<PointF> iniLefttops, List<float> iniRotations)
        {
            InitializeComponent();
            ribbonBtn = button;
            app = application;
            ribbonBtn.Enabled = false;
            _isClose = isClose;
            _distances = distance;
            _pathPoints = pathPoints;
            _slops = slopDegree;
            _shapes = shapes;
            _iniLefttops = iniLefttops;
            _iniRotations = iniRotations;
            // The start offset is capped at half the path length and the spacing at twice the even
            // share per shape; the space trackbar covers only two thirds of the spinner range,
            // with the handlers pinning it at its maximum beyond that.
            numStart.Maximum = (decimal)_distances.Last() / 2;
            barStart.Maximum = (int)_distances.Last() / 2;
            numSpace.Maximum = (decimal)(_distances.Last() * 2 / _shapes.Count);
            barSpace.Maximum = (int)(numSpace.Maximum / 1.5m);
        }


        private void FrmDisplayShape_Load(object sender, EventArgs e)
        {
            numSpace.Focus();
            if (_isClose)
            {
                // On a closed path the last shape needs a gap back to the first, so the length is
                // split by the shape count (300 and 4 shapes give 75); an open path splits by
                // count minus one (100). Setting the value fires numSpace_ValueChanged, which runs
                // the first Preview.
                numSpace.Value = (decimal)(_distances.Last() / _shapes.Count);
            }
            else
            {
                numSpace.Value = (int)(_distances.Last() / (_shapes.Count - 1));
            }
            // Clamped because the default spacing can exceed the trackbar maximum set in the
            // constructor.
            barSpace.Value = Math.Min((int)numSpace.Value, barSpace.Maximum);
        }
        private void FrmDisplayShape_FormClosing(object sender, FormClosingEventArgs e)
        {
            ribbonBtn.Enabled = true;
        }

        #region 滑块控制

        private void barStart_Scroll(object sender, EventArgs e)
        {
            numStart.Value = barStart.Value;
        }
        private void barSpace_Scroll(object sender, EventArgs e)
        {
            numSpace.Value = barSpace.Value;
        }
        private void barStep_Scroll(object sender, EventArgs e)
        {
            numStep.Value = barStep.Value;
        }
        private void numStart_ValueChanged(object sender, EventArgs e)
        {
            // The trackbar follows the spinner only when the user is typing in it; a value past
            // the trackbar range pins the trackbar at its maximum instead of throwing.
            if (numStart.Focused && numStart.Value <= barStart.Maximum)
            {
                barStart.Value = (int)numStart.Value;
            }
            else if (numStart.Value > barStart.Maximum)
            {
                barStart.Value = barStart.Maximum;
            }
            Preview();
        }
        private void numSpace_ValueChanged(object sender, EventArgs e)
        {
            if (numSpace.Focused && numSpace.Value <= barSpace.Maximum)
            {
                barSpace.Value = (int)numSpace.Value;
            }
            else if (numSpace.Value > barSpace.Maximum)
            {
                barSpace.Value = barSpace.Maximum;
            }
            Preview();
        }
        private void numStep_ValueChanged(object sender, EventArgs e)
        {
            if (numStep.Focused && numStep.Value <= barStep.Maximum)
            {
                barStep.Value = (int)numStep.Value;
            }
            else if (numStep.Value > barStep.Maximum)
            {
                barStep.Value = barStep.Maximum;
            }
            Preview();
        }

        #endregion

        /// <summary>
        /// Setting DialogResult on a modally shown form closes it, which runs FormClosing and
        /// re-enables the ribbon button.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Each shape is centred on the first sample whose cumulative distance reaches its target.
        /// Targets start at numStart and grow by space + step × (j−1), so with start 0, space 50
        /// and step 10 the targets are 0, 50, 110 and 180.
        /// </summary>
        private void Preview()
        {
            indexList.Clear();   // 留下所有正确的索引
            float preDistance = (float)numStart.Value;
            int i = 0;
            int j = 0;
            for (i = 0; i < _distances.Count; i++)
            {

                if (_distances[i] >= preDistance)
                {
                    _shapes[0].Left = _pathPoints[i].X - (_shapes[0].Width / 2);
                    _shapes[0].Top = _pathPoints[i].Y - (_shapes[0].Height / 2);
                    indexList.Add(i); // 图形位置正确，将数组号迭加
                    break;
                }
            }
            for (j = 1; j < _shapes.Count; j++)
            {
                preDistance += (float)(numSpace.Value + numStep.Value * (j - 1));
                // Searching resumes after the previous shape's sample, so each placed shape takes
                // a later sample than the one before it.
                i++;
                for (; i < _distances.Count; i++)
                {
                    if (_distances[i] >= preDistance)
                    {
                        _shapes[j].Left = _pathPoints[i].X - (_shapes[j].Width / 2);
                        _shapes[j].Top = _pathPoints[i].Y - (_shapes[j].Height / 2);
                        indexList.Add(i);// 图形位置正确，将数组号迭加
                        break;
                    }
                }
                // When the path runs out, j is stepped back here and forward again after the loop,
                // so the reset loop starts at the first shape that was not placed.
                if (i >= _distances.Count)
                {
                    j--;
                    break;
                }
            }

            j++;
            // Shapes that did not fit on the path go back to their original positions.
            for (; j < _shapes.Count; j++)
            {
                _shapes[j].Left = _iniLefttops[j].X;
                _shapes[j].Top = _iniLefttops[j].Y;
            }

            // When checked, each placed shape gets its original rotation plus the path slope at
            // its sample; the rest keep their original rotation. When unchecked, every shape gets
            // its original rotation back.
            if (cbStayIniRotation.Checked)
            {
                var i1 = 0;
                for (i1 = 0; i1 < indexList.Count; i1++)
                {
                    _shapes[i1].Rotation = _iniRotations[i1] + _slops[indexList[i1]];
                }
                for (var k = i1; k < _shapes.Count; k++)
                {
                    _shapes[k].Rotation = _iniRotations[k];
                }
            }
            else
            {
                var i2 = 0;
                for (i2 = 0; i2 < _shapes.Count; i2++)
                {
                    _shapes[i2].Rotation = _iniRotations[i2];
                }
                for (var k = 0; k < _shapes.Count; k++)
                {
                    _shapes[k].Rotation = _iniRotations[k];
                }

            }
        }

        /// <summary>
        /// Applies the same rotation rule as Preview but reads the indexList from the last Preview,
        /// so shapes are not moved.
        /// </summary>
        private void cbStayIniRotation_CheckedChanged(object sender, EventArgs e)
        {
            if (cbStayIniRotation.Checked)
            {
                var i = 0;
                for (i = 0; i < indexList.Count; i++)
                {
                    _shapes[i].Rotation = _iniRotations[i] + _slops[indexList[i]];
                }
                for (var k = i; k < _shapes.Count; k++)
                {
                    _shapes[k].Rotation = _iniRotations[k];
                }
            }
            else
            {
                var i = 0;
                for (i = 0; i < _shapes.Count; i++)
                {
                    _shapes[i].Rotation = _iniRotations[i];
                }
                for (var k = 0; k < _shapes.Count; k++)
                {
                    _shapes[k].Rotation = _iniRotations[k];
                }

            }
        }
    }
}
