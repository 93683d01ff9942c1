/*
 * Exercises the ribbon's node and line commands through a HostDriver, which selects shapes by
 * name, raises a ribbon control the way the host does and collects the messages and form titles
 * the commands show in Messages. Small helpers build straight polylines and one curved freeform,
 * read a shape's nodes as rounded "x,y" strings and list shape names in slide order. Form-based
 * commands are opened modeless, their controls are set by name and their buttons pressed, and then
 * the form is closed if the command left it open. Each test uses its own host in a using block,
 * and tests that change Settings.Default put the old values back in finally, because those
 * settings are shared by every test in the process.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MiriRen._01UI;
using MiriRen.Properties;
using PowerPointHost;
using Xunit;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MiriRen.Tests
{
    /// <summary>Jobs of tab 1, group Shapes, menus Nodes and Lines, raised as the host raises them.</summary>
    public class JobsNodesLinesTests
    {
        /// <summary>A polyline through the points (closed when the last point repeats the first).</summary>
        private static PowerPoint.Shape Poly(HostDriver host, string name, params float[] xy)
        {
            // The first pair is the start node and each later pair adds one straight corner
            // segment, so Square's five pairs give five nodes. The last node repeats the first,
            // which closes the outline.
            PowerPoint.FreeformBuilder b = host.Slide.Shapes.BuildFreeform(Office.MsoEditingType.msoEditingCorner, xy[0], xy[1]);
            // The loop steps two floats at a time from index 2, so Poly(host, "L", 0, 0, 100, 0,
            // 100, 50) runs for i = 2 and i = 4 and gives three nodes.
            for (int i = 2; i < xy.Length; i += 2)
                b.AddNodes(Office.MsoSegmentType.msoSegmentLine, Office.MsoEditingType.msoEditingCorner, xy[i], xy[i + 1]);
            PowerPoint.Shape s = b.ConvertToShape();
            s.Name = name;
            return s;
        }

        /// <summary>From (500,300) a curve to (600,300) through the controls (530,250), (570,250), then a line to (700,300).</summary>
        private static PowerPoint.Shape Curve(HostDriver host, string name)
        {
            // A curve segment adds three nodes (two controls and an end point), so the shape has
            // five nodes: 500,300; 530,250; 570,250; 600,300; 700,300. The marker and
            // curve-to-line tests count on that order.
            PowerPoint.FreeformBuilder b = host.Slide.Shapes.BuildFreeform(Office.MsoEditingType.msoEditingCorner, 500, 300);
            b.AddNodes(Office.MsoSegmentType.msoSegmentCurve, Office.MsoEditingType.msoEditingCorner, 530, 250, 570, 250, 600, 300);
            b.AddNodes(Office.MsoSegmentType.msoSegmentLine, Office.MsoEditingType.msoEditingCorner, 700, 300);
            PowerPoint.Shape s = b.ConvertToShape();
            s.Name = name;
            return s;
        }

        /// <summary>
        /// Four corners plus a fifth point equal to the first, so the polyline is closed with four
        /// vertices.
        /// </summary>
        private static readonly float[] Square = { 0, 0, 100, 0, 100, 100, 0, 100, 0, 0 };

        /// <summary>The nodes as "x,y", one a node.</summary>
        private static string[] Nodes(PowerPoint.Shape s) =>
            Enumerable.Range(1, s.Nodes.Count).Select(i => { dynamic p = s.Nodes[i].Points; return $"{(float)p[1, 1]:0.#},{(float)p[1, 2]:0.#}"; }).ToArray();

        /// <summary>
        /// Names come back in slide z-order, so the tests can check both which shapes remain and
        /// where a new shape landed.
        /// </summary>
        private static string[] Names(HostDriver host) => host.Slide.Shapes.Cast<PowerPoint.Shape>().Select(s => s.Name).ToArray();

        /// <summary>
        /// The highest index is the shape added last, which is where the commands put the shapes
        /// they create.
        /// </summary>
        private static PowerPoint.Shape Last(HostDriver host) => host.Slide.Shapes[host.Slide.Shapes.Count];

        /// <summary>Raises a control that shows a modeless form and gives the form back, still open.</summary>
        private static T Open<T>(HostDriver host, string control, params string[] select) where T : Form
        {
            // The form type's last open instance is taken, so a form still open from an earlier
            // call does not hide the new one.
            host.App.Select(select);
            Program.Raise(host.Control(control), null);
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>
        /// The search includes nested containers. Single throws when a name is missing or used
        /// twice, so a renamed control fails the test at once.
        /// </summary>
        private static T Get<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true).Single();

        /// <summary>
        /// PerformClick runs the button's Click handler as a user's click would.
        /// </summary>
        private static void Press(Form f, string button) => Get<Button>(f, button).PerformClick();

        /// <summary>Closes the form unless the host already answered it (a box the form showed lets the host act).</summary>
        private static void Done(Form f)
        {
            // A command can close its own form after a message box, so Close is only called on a
            // form that is still alive.
            if (!f.IsDisposed) f.Close();
        }

        [Fact]
        public void NodeCountFormCountsTheNodesAndNumbersTheVertices()
        {
            using (var host = new HostDriver())
            {
                host.Add("S", 0, 0, 100, 100);   // an auto shape: read through copies that leave the slide
                var form = Open<ShapeNodesCountAndMark>(host, "btnShapeNodeAndMark", "S");
                // Five nodes but only four marks: the closing node that repeats the first is
                // counted but not numbered.
                Assert.Equal("5", Get<Label>(form, "lbAllNodesCount").Text);
                Assert.Equal("闭合", Get<Label>(form, "lbIsShapeClosed").Text);
                Press(form, "btnMark");
                // Skip(1) passes over S, so only the mark shapes added after it are read.
                Assert.Equal(new[] { "1", "2", "3", "4" }, host.Slide.Shapes.Cast<PowerPoint.Shape>().Skip(1).Select(m => m.TextFrame2.TextRange.Text));
                Press(form, "btnClearMark");
                Assert.Equal(new[] { "S" }, Names(host));
                Done(form);
            }
        }

        [Fact]
        public void StartVertexFormRebuildsTheClosedShapeFromTheTypedVertex()
        {
            using (var host = new HostDriver())
            {
                Poly(host, "S", Square);
                var form = Open<ShapeNodesChange>(host, "button8", "S");
                Get<TextBox>(form, "textBox1").Text = "9";   // there are 4 vertices
                Press(form, "btnChange");
                // An out-of-range number only shows a message, so the slide still holds just S.
                Assert.Contains("输入的编号超出顶点数量", host.Messages);
                Assert.Equal(1, host.Slide.Shapes.Count);
                Get<TextBox>(form, "textBox1").Text = "3";
                Press(form, "btnChange");
                Done(form);
                // Vertex 3 of the square is (100,100). Shifted 110 pt (the width of S plus the gap
                // of 10), it becomes the first node, 210,100, and the rest follow in order.
                // Take(4) leaves out the closing node.
                Assert.Equal(new[] { "210,100", "110,100", "110,0", "210,0" }, Nodes(Last(host)).Take(4));   // from vertex 3, 10 pt right of S
                Assert.Contains("执行完毕", host.Messages);
            }
        }

        [Fact]
        public void ReverseNodesReplacesTheShapeByItsReversedPath()
        {
            using (var host = new HostDriver())
            {
                Poly(host, "L", 0, 0, 100, 0, 100, 50);
                // The result keeps the name L, and its nodes run from the old end back to the old
                // start.
                host.Click("btnReverseNodes", null, "L");
                Assert.Equal(new[] { "100,50", "100,0", "0,0" }, Nodes(host.Shape("L")).Take(3));
                Assert.Contains("完成", host.Messages);
            }
        }

        [Fact]
        public void AlignNodesFormTopAlignsTheNodesFromTheGivenOne()
        {
            using (var host = new HostDriver())
            {
                // From node 2 on, top alignment takes the smallest y among those nodes: 30 and 10
                // both become 10, while node 1 keeps y 0.
                Poly(host, "L", 0, 0, 50, 30, 100, 10);
                var form = Open<AlignShapeNodes>(host, "button80", "L");
                Get<NumericUpDown>(form, "numFrom").Value = 2;
                Press(form, "btnTop");
                Done(form);
                Assert.Equal(new[] { "0,0", "50,10", "100,10" }, Nodes(host.Shape("L")));
            }
        }

        [Fact]
        public void SnapNodesMovesNearNodesOntoTheFirstShapesNodes()
        {
            using (var host = new HostDriver())
            {
                // R's corners are (100,100), (300,100), (300,200) and (100,200). S's first two
                // nodes lie within a few points of the first two corners and snap onto them.
                // 400,400 is far from every corner and stays.
                host.Add("R", 100, 100, 200, 100);
                Poly(host, "S", 105, 95, 290, 110, 400, 400);
                host.Click("button78", null, "R", "S");
                Assert.Equal(new[] { "100,100", "300,100", "400,400" }, Nodes(host.Shape("S")));
                Assert.Equal(Office.MsoShapeType.msoAutoShape, host.Shape("R").Type);
            }
        }

        [Fact]
        public void EvenOutNodesRespacesEveryStraightRunTheLastOneToo()
        {
            using (var host = new HostDriver())
            {
                // The first run has 120 pt and four nodes, so it is respaced by 40. The second
                // run, from 120,0 to 120,200, has four nodes spaced 200/3 = 66.7. The corner 120,0
                // belongs to both runs.
                Poly(host, "U", 0, 0, 10, 0, 90, 0, 120, 0, 120, 50, 120, 100, 120, 200);
                host.Click("btnUniformLinenode", null, "U");
                Assert.Equal(new[] { "0,0", "40,0", "80,0", "120,0", "120,66.7", "120,133.3", "120,200" }, Nodes(host.Shape("U")));
            }
        }

        [Fact]
        public void AddNodesHalvesEachSegmentAndTheDialogMarksAndAddsToTheChosenSegment()
        {
            using (var host = new HostDriver())
            {
                // Halving adds one midpoint to each segment: 50,0 between 0,0 and 100,0, and
                // 100,50 between 100,0 and 100,100.
                Poly(host, "A", 0, 0, 100, 0, 100, 100);
                Poly(host, "B", 0, 200, 250, 200, 250, 350);
                Curve(host, "C");
                host.Click("btnNodesDouble", null, "A");
                Assert.Equal(new[] { "0,0", "50,0", "100,0", "100,50", "100,100" }, Nodes(host.Shape("A")));

                var form = Open<AddShapeNodes>(host, "button6", "C", "B");
                Get<RadioButton>(form, "rbSingle").Checked = true;   // shows the segment box and its mark buttons
                for (int i = 0; i < 2; i++)   // mark, delete the marks, and again
                {
                    Press(form, "btnMark");
                    // Seven shapes are A, B and C plus four marks.
                    Assert.Equal(7, host.Slide.Shapes.Count);
                    Press(form, "button3");
                    Assert.Equal(new[] { "A", "B", "C" }, Names(host));
                    // markList is a static field on the ribbon, so it has to be empty again after
                    // the marks are deleted, or the second round would see marks left from the
                    // first.
                    Assert.Empty(MiriRenRibbon.markList);
                }
                Get<ComboBox>(form, "comboBoxNodes").SelectedIndex = 1;   // the second segment: C's line after its curve
                Get<RadioButton>(form, "rbCount").Checked = true;
                Get<NumericUpDown>(form, "updownNumber").Value = 2;
                Press(form, "button1");
                Done(form);
                // A count of 2 puts two nodes into B's second segment: 250,200 to 250,350 is cut
                // into three 50 pt pieces.
                Assert.Equal(new[] { "0,200", "250,200", "250,250", "250,300", "250,350" }, Nodes(host.Shape("B")));
                // Skip(3) passes over C's start and its two control nodes. The line from 600 to
                // 700 gets thirds at 633.3 and 666.7.
                Assert.Equal(new[] { "600,300", "633.3,300", "666.7,300", "700,300" }, Nodes(host.Shape("C")).Skip(3));

                // The range and kind chosen in the dialog drive the preview, not those it opened
                // with, and every preview mark leaves with the dialog.
                Settings.Default.addShapeNodeRange = 0;   // Single
                Settings.Default.addShapeNodeType = 1;    // Percent
                // The stored range is Single and the kind Percent with a count of 1, which are the
                // values the dialog opens with and the test then overrides.
                Settings.Default.addShpaeNodeCount = 1;
                form = Open<AddShapeNodes>(host, "button6", "A");
                Get<RadioButton>(form, "rbAll").Checked = true;
                Get<RadioButton>(form, "rbCount").Checked = true;
                Get<CheckBox>(form, "cbPreview").Checked = true;
                Assert.Equal(3 + 8, host.Slide.Shapes.Count);   // a mark at the start and middle of each segment
                Get<RadioButton>(form, "rbSingle").Checked = true;
                Get<NumericUpDown>(form, "updownNumber").Value = 2;
                Get<NumericUpDown>(form, "updownNumber").Value = 3;
                Get<CheckBox>(form, "cbPreview").Checked = false;
                Get<RadioButton>(form, "rbAll").Checked = true;
                Get<NumericUpDown>(form, "updownNumber").Value = 1;
                // The count mode, the all-segments range and a count of 1 are the values chosen
                // last. A already has four 50 pt segments from the halving above, so each gains a
                // midpoint and the nodes fall every 25 pt.
                Press(form, "button1");
                Done(form);
                // No preview mark is left on the slide, although preview was turned on and off
                // while the settings changed.
                Assert.Equal(new[] { "A", "B", "C" }, Names(host));
                Assert.Equal(new[] { "0,0", "25,0", "50,0", "75,0", "100,0", "100,25", "100,50", "100,75", "100,100" }, Nodes(host.Shape("A")));

                form = Open<AddShapeNodes>(host, "button6");   // nothing selected: OK in single mode does nothing
                Get<RadioButton>(form, "rbSingle").Checked = true;
                Press(form, "button1");
                Done(form);
            }
        }

        [Fact]
        public void DeleteCollinearNodesQuickAndByTheDialog()
        {
            using (var host = new HostDriver())
            {
                // 20,0 and 150,0 lie on the straight run from 0,0 to 200,0, so both go, and the
                // message counts 2.
                Poly(host, "U", 0, 0, 20, 0, 150, 0, 200, 0, 300, 50);
                host.Click("button30", null, "U");
                // The result is a new shape at the end of the slide order, so Last is read instead
                // of U.
                Assert.Equal(new[] { "0,0", "200,0", "300,50" }, Nodes(Last(host)));
                Assert.Contains("共删除 2 个顶点", host.Messages);

                Poly(host, "V", 0, 100, 50, 100, 100, 100);
                var form = Open<ReduceNodes>(host, "button31", "V");
                Press(form, "btnOK");
                Assert.Equal(new[] { "0,100", "100,100" }, Nodes(Last(host)));
                // The dialog puts a new shape in place of V, so the name V is gone.
                Assert.DoesNotContain("V", Names(host));
            }
        }

        [Fact]
        public void DeleteTheFirstTheLastOrTheNumberedNode()
        {
            using (var host = new HostDriver())
            {
                Poly(host, "A", 0, 0, 100, 0, 200, 0);
                Poly(host, "B", 0, 100, 100, 100, 200, 100);
                Poly(host, "C", 0, 200, 100, 200, 200, 200);
                host.Click("btnDeleteFirstNode", null, "A");
                host.Click("btnDeleteLastNode", null, "B");
                var form = Open<DeleteCertainNode>(host, "btnDeleteCertainNode", "C");
                Get<NumericUpDown>(form, "numIndex").Value = 2;
                Press(form, "btnOK");
                Done(form);
                // A loses its first node and B its last. C loses node 2, the middle node.
                Assert.Equal(new[] { "100,0", "200,0" }, Nodes(host.Shape("A")));
                Assert.Equal(new[] { "0,100", "100,100" }, Nodes(host.Shape("B")));
                Assert.Equal(new[] { "0,200", "200,200" }, Nodes(host.Shape("C")));
            }
        }

        [Fact]
        public void LineLengthShowsOneLengthOrWritesATextBoxForSeveral()
        {
            using (var host = new HostDriver())
            {
                // A 300 by 400 run gives a length of 500 by the 3-4-5 triangle. L measures 100 +
                // 50 = 150.
                host.Slide.Shapes.AddLine(0, 0, 300, 400).Name = "Ln";
                Poly(host, "L", 0, 0, 100, 0, 100, 50);
                host.Click("button99", null, "Ln");
                Assert.Contains("所选形状线条的长度为：500", host.Messages);
                host.Click("button99", null, "Ln", "L");
                // With two shapes the result goes to a new text box: the header line, then
                // "name：\tlength" for each shape in selection order.
                Assert.Equal("所选线条长度\nLn：\t500\nL：\t150", Last(host).TextFrame.TextRange.Text);
            }
        }

        [Fact]
        public void BreakOutlineGivesOneShapePerSegmentAndHidesTheOriginal()
        {
            // The stored option is kept here and restored in finally, because it is a shared
            // setting that other tests read.
            int option = Settings.Default.breaklineBackupOption;
            try
            {
                Settings.Default.breaklineBackupOption = (int)BackupOption.Hide;
                using (var host = new HostDriver())
                {
                    // Three segments give three separate shapes, and the command leaves them
                    // selected.
                    Poly(host, "L", 0, 0, 100, 0, 100, 50, 200, 50);
                    host.Click("button39", null, "L");
                    Assert.Equal(3, host.App.ActiveWindow.Selection.ShapeRange.Count);
                    // Index 3 is the second segment, because L holds index 1.
                    Assert.Equal(new[] { "100,0", "100,50" }, Nodes(host.Slide.Shapes[3]));
                    // The Hide option keeps L on the slide but sets it invisible.
                    Assert.Equal(Office.MsoTriState.msoFalse, host.Shape("L").Visible);
                }
            }
            finally
            {
                Settings.Default.breaklineBackupOption = option;
            }
        }

        [Fact]
        public void SplitIntoNEqualPiecesWithOrWithoutItsDialog()
        {
            bool show = Settings.Default.splitCurveShowForm;
            int count = Settings.Default.splitLineEqualityCount;
            try
            {
                Settings.Default.splitCurveShowForm = false;
                // Two pieces of L's 200 pt path: the first is 0,0 to 100,0 and the second 100,0 to
                // 100,100.
                Settings.Default.splitLineEqualityCount = 2;
                using (var host = new HostDriver())
                {
                    Poly(host, "L", 0, 0, 100, 0, 100, 100);
                    Poly(host, "M", 0, 200, 300, 200);
                    host.Click("btnSplitCurveEquality", null, "L");
                    Assert.Equal(new[] { "0,0", "100,0" }, Nodes(host.Slide.Shapes[2]));
                    Assert.Equal(new[] { "100,0", "100,100" }, Nodes(host.Slide.Shapes[3]));

                    Settings.Default.splitCurveShowForm = true;   // the dialog's OK keeps the count 2
                    host.Click("btnSplitCurveEquality", null, "M");
                    Assert.Contains("[Form] 线条等分", host.Messages);
                    Assert.Equal("线条 2 等分", ((Microsoft.Office.Tools.Ribbon.RibbonButton)host.Control("btnSplitCurveEquality")).Label);
                    // M runs 300 pt along y 200, so its second half starts at 150,200.
                    Assert.Equal(new[] { "150,200", "300,200" }, Nodes(Last(host)));
                }
            }
            finally
            {
                Settings.Default.splitCurveShowForm = show;
                Settings.Default.splitLineEqualityCount = count;
                Settings.Default.Save();   // the dialog saved the settings
            }
        }

        [Fact]
        public void SplitSubPathsGivesOneDashedShapePerSubPath()
        {
            // The deck is written as JSON and loaded by HostDriver(deck). This lets the test give
            // S a node that starts a new sub-path, which BuildFreeform alone cannot make.
            string deck = Path.Combine(Path.GetTempPath(), "miriren-subpaths.json");
            string node = "{{\"X\":{0},\"Y\":{1},\"SegmentType\":\"msoSegmentLine\",\"EditingType\":\"msoEditingCorner\"{2}}}";
            // The "*" suffix sets NewPath on that node. The data is a closed triangle 0,0; 100,0;
            // 100,100; 0,0, then a new open path from 200,0 to 300,0.
            string nodes = string.Join(",", new[] { "0,0", "100,0", "100,100", "0,0", "200,0,*", "300,0" }
                .Select(p => p.Split(',')).Select(p => string.Format(node, p[0], p[1], p.Length > 2 ? ",\"NewPath\":true" : "")));
            File.WriteAllText(deck, "{\"Slides\":[{\"Shapes\":[{\"Name\":\"S\",\"Type\":\"msoFreeform\",\"Nodes\":[" + nodes + "]}]}]}");
            using (var host = new HostDriver(deck))
            {
                host.Click("button14", null, "S");
                // S stays, because the command draws from a copy and deletes the copy. Its two
                // sub-paths become two new freeforms.
                Assert.Equal(new[] { "S", "Freeform 2", "Freeform 3" }, Names(host));
                Assert.Equal(new[] { "0,0", "100,0", "100,100", "0,0" }, Nodes(host.Slide.Shapes[2]));
                Assert.Equal(new[] { "200,0", "300,0" }, Nodes(Last(host)).Take(2));
                // Every drawn sub-path gets the dashed blue outline the command applies at the
                // end.
                Assert.Equal(Office.MsoLineDashStyle.msoLineDash, Last(host).Line.DashStyle);
            }
        }

        [Fact]
        public void RemoveOverlappingLinesKeepsOneOfEachPair()
        {
            using (var host = new HostDriver())
            {
                host.Slide.Shapes.AddLine(0, 0, 200, 0).Name = "A";
                // B runs the opposite way and ends half a point off, and F is a freeform that
                // starts a fraction of a point away. Both count as overlapping A. D lies 100 pt
                // away and is kept.
                host.Slide.Shapes.AddLine(200, 0.5f, 0, 0).Name = "B";
                Poly(host, "F", 0.3f, 0.2f, 200, 0);
                host.Slide.Shapes.AddLine(0, 100, 200, 100).Name = "D";
                host.Click("button42", null, "A", "B", "F", "D");
                Assert.Equal(new[] { "A", "D" }, Names(host));
            }
        }

        [Fact]
        public void JoinLinesChainsThemFromTheFirstOnesStart()
        {
            using (var host = new HostDriver())
            {
                host.Slide.Shapes.AddLine(500, 300, 600, 300).Name = "G";
                host.Slide.Shapes.AddLine(100, 200, 200, 200).Name = "A";
                Poly(host, "B", 300, 100, 200, 200);
                host.Click("button81", null, "G", "A", "B");   // G touches neither: bridged to A, B walked backwards
                // G comes first with its own direction. A follows by a bridge from G's end. B is
                // walked from 200,200 to 300,100 so it joins A's end.
                Assert.Equal(new[] { "500,300", "600,300", "100,200", "200,200", "300,100" }, Nodes(Last(host)));
                // The source lines are removed, leaving only the joined shape.
                Assert.Single(Names(host));
                Assert.Equal(Office.MsoLineDashStyle.msoLineDash, Last(host).Line.DashStyle);
            }
        }

        [Fact]
        public void CombineShapesMakesOneShapeOfAllPaths()
        {
            using (var host = new HostDriver())
            {
                host.Add("R", 0, 0, 100, 50);
                Poly(host, "L", 200, 0, 300, 0, 300, 100);
                host.Click("btnShapeCombine", null, "R", "L");
                Assert.Single(Names(host));
                // The rectangle gives five nodes, counting its closing node, and L gives three, so
                // the combined path has eight.
                Assert.Equal(8, Last(host).Nodes.Count);
                Assert.Contains("完成", host.Messages);
            }
        }

        [Fact]
        public void ConnectCentresDrawsAPolylineThroughTheCentres()
        {
            using (var host = new HostDriver())
            {
                host.Add("A", 0, 0, 20, 20);
                host.Add("B", 100, 100, 40, 20);
                host.Click("btnAddConnectLine", null, "A", "B");
                // A is 20 by 20 at 0,0, so its centre is 10,10. B is 40 by 20 at 100,100, so its
                // centre is 120,110.
                Assert.Equal(new[] { "10,10", "120,110" }, Nodes(Last(host)));
                // The new polyline is the selected shape when the command ends.
                Assert.Equal(Last(host).Name, host.App.ActiveWindow.Selection.ShapeRange[1].Name);
            }
        }

        [Fact]
        public void PathThroughMarkersFollowsTheGuidesLineAndCurve()
        {
            using (var host = new HostDriver())
            {
                // A's centre is 500.5,300, half a point from G's first node at 500,300. B's centre
                // is 600,300 and C's 700,300.
                host.Add("A", 490.5f, 290, 20, 20, Office.MsoAutoShapeType.msoShapeOval);   // half a point off the node
                host.Add("B", 590, 290, 20, 20, Office.MsoAutoShapeType.msoShapeOval);
                host.Add("C", 695, 295, 10, 10, Office.MsoAutoShapeType.msoShapeOval);
                Curve(host, "G");
                host.Click("btnCreatShapeByNodes", null, "A", "B", "C", "G");
                // The path copies G between the markers, its curve control points included.
                Assert.Equal(new[] { "500,300", "530,250", "570,250", "600,300", "700,300" }, Nodes(Last(host)));
                Assert.Equal(490, host.Shape("A").Left);   // snapped onto the guide's node
            }
        }

        [Fact]
        public void CurvesToLinesStraightensEveryCurveSegment()
        {
            using (var host = new HostDriver())
            {
                // Straightening keeps each curve's start and end and drops its two control nodes.
                Curve(host, "C");
                host.Click("button17", null, "C");
                Assert.Equal(new[] { "500,300", "600,300", "700,300" }, Nodes(host.Shape("C")));
            }
        }

        [Fact]
        public void SmoothTakesEachShapesLevelFromItsOwnText()
        {
            using (var host = new HostDriver())
            {
                // S1 reads level 0.5 from its own text. S2 has no text and uses level 1.
                Poly(host, "S1", Square).TextFrame2.TextRange.Text = "0.5";
                Poly(host, "S2", 200, 0, 300, 0, 300, 100, 200, 100, 200, 0);
                host.Click("button12", null, "S1", "S2");
                Assert.Equal("13.8,-13.8", Nodes(host.Shape("S1"))[1]);
                Assert.Equal("227.6,-27.6", Nodes(host.Shape("S2"))[1]);   // level 1, not S1's
            }
        }

        [Fact]
        public void ClosePathAddsTheClosingNodeAndOpenPathReplacesTheShapesInPlace()
        {
            using (var host = new HostDriver())
            {
                Poly(host, "L", 0, 0, 100, 0, 100, 100);
                host.Click("button15", null, "L");
                // Closing adds a node at the start point 0,0.
                Assert.Equal(new[] { "0,0", "100,0", "100,100", "0,0" }, Nodes(host.Shape("L")));

                host.Add("R", 300, 0, 100, 50);
                // An animation effect on L checks that the shape put in its place keeps it.
                host.Slide.TimeLine.MainSequence.AddEffect(host.Shape("L"), PowerPoint.MsoAnimEffect.msoAnimEffectFade);
                host.Click("button16", null, "R", "L");   // selection order is not z-order
                Assert.Equal(new[] { "L", "R" }, Names(host).OrderBy(n => n));
                // Each replacement takes the old shape's position, and the names still match their
                // shapes, whatever the selection order.
                Assert.Equal(0, host.Shape("L").Left);
                Assert.Equal(300, host.Shape("R").Left);
                Assert.Equal("L", host.Slide.TimeLine.MainSequence[1].Shape.Name);
                Assert.Contains("完成", host.Messages);
            }
        }
    }
}
