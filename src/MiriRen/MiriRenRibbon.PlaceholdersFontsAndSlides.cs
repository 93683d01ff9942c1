/*
 * Ribbon handlers and helpers for a PowerPoint add-in, all working through the shared app field on
 * the active window's selection or presentation. The two helpers that turn a text box or picture
 * into a layout placeholder follow the same order. They pick a layout that no other slide shares,
 * add the placeholder to it and record the slide's shape count. Then they delete the source,
 * reassign the layout and trim the extra shapes PowerPoint adds. The reverse helpers rebuild a
 * placeholder as a plain text box or picture directly above it in z-order. The other handlers move
 * a shape to the slide origin, copy or flatten slides into new presentations, export long
 * pictures, and keep cmboxFavFonts in step with the selection's font in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using System.Drawing;
namespace MiriRen
{
    public partial class MiriRenRibbon
    {

        /// <summary>
        /// 将文本框转换为占位符
        /// </summary>
        /// <param name="slide"></param>
        /// <param name="textbox"></param>
        private void ConvertTextboxToPlaceholder(Slide slide, Microsoft.Office.Interop.PowerPoint.Shape textbox)
        {

            // 此幻灯片所使用的版式是否被其他幻灯片使用，如果是，则复制后另外使用，即使此幻灯片内容修改和图层关系没有关系

            bool lyoutSameWithOtherSlide = false;
            // Another slide counts as sharing the layout only when both its design index and its
            // layout index match; the slide itself is skipped by comparing SlideIndex.
            foreach (Microsoft.Office.Interop.PowerPoint.Slide s in app.ActivePresentation.Slides)
            {
                if (s.SlideIndex != slide.SlideIndex && s.CustomLayout.Design.Index == slide.CustomLayout.Design.Index
                    && s.CustomLayout.Index == slide.CustomLayout.Index)
                {
                    lyoutSameWithOtherSlide = true;
                    break;
                }
            }
            // Editing a layout affects every slide that uses it, so a shared layout is duplicated
            // and only this slide is switched to the copy.
            CustomLayout layout = lyoutSameWithOtherSlide ? slide.CustomLayout.Duplicate() : slide.CustomLayout;

            // Only msoTextOrientationVertical gives a vertical body placeholder; every other
            // orientation, such as horizontal or rotated text, gets an ordinary body placeholder.
            PpPlaceholderType placeHolderType = textbox.TextFrame.Orientation == Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationVertical ? PpPlaceholderType.ppPlaceholderVerticalBody : PpPlaceholderType.ppPlaceholderBody;
            // The placeholder goes onto the layout, not the slide, so the slide only shows it once
            // the layout is reassigned further down.
            Microsoft.Office.Interop.PowerPoint.Shape pTextbox = layout.Shapes.AddPlaceholder(placeHolderType, -1, -1, -1, -1);

            // The existing shape is passed first and the new one second, the same order
            // ConvertPlaceholderTextToNormal uses in the other direction.
            MiriRen._02BLL.MyMethod.EnSameTextBoxFormat(textbox, pTextbox);

            // The count is taken while the text box is still on the slide, so it includes the
            // shape about to be deleted.
            int shapesCountBeforeInsertPlaceholder = slide.Shapes.Count;

            textbox.Delete();


            // Reassigning the layout can make PowerPoint add the layout's placeholders to the
            // slide as new shapes at the end of the shape list.
            slide.CustomLayout = layout;

            // Trims the slide back to its recorded count by deleting from the end. Example: 3
            // shapes recorded, 2 after the delete, 4 after the layout change; one shape is removed
            // and 3 remain. So only the first newly added shape is kept, in place of the deleted
            // text box.
            while (slide.Shapes.Count > shapesCountBeforeInsertPlaceholder)
            {
                slide.Shapes[slide.Shapes.Count].Delete();
            }
        }

        /// <summary>
        /// 将图片转换为占位符
        /// </summary>
        /// <param name="slide"></param>
        /// <param name="pic"></param>
        private void ConvertPictureToPlaceholder(Slide slide, Microsoft.Office.Interop.PowerPoint.Shape pic)
        {
            // Same shared-layout test as in ConvertTextboxToPlaceholder.
            bool lyoutSameWithOtherSlide = false;
            foreach (Microsoft.Office.Interop.PowerPoint.Slide s in app.ActivePresentation.Slides)
            {
                if (s.SlideIndex != slide.SlideIndex && s.CustomLayout.Design.Index == slide.CustomLayout.Design.Index
                    && s.CustomLayout.Index == slide.CustomLayout.Index)
                {
                    lyoutSameWithOtherSlide = true;
                    break;
                }
            }
            CustomLayout layout = lyoutSameWithOtherSlide ? slide.CustomLayout.Duplicate() : slide.CustomLayout;

            // Unlike the text placeholder, the picture placeholder is given the picture's exact
            // position and size.
            Microsoft.Office.Interop.PowerPoint.Shape pt = layout.Shapes.AddPlaceholder(PpPlaceholderType.ppPlaceholderPicture, pic.Left, pic.Top, pic.Width, pic.Height);
            // PickUp copies the picture's formatting and Apply pastes it onto the new placeholder;
            // the two calls must stay in this order.
            pic.PickUp();
            pt.Apply();
            // Recorded before the picture is deleted, so the trim loop below keeps one new shape
            // from the layout in its place, as in ConvertTextboxToPlaceholder.
            int shapesCountBeforeInsertPlaceholder = slide.Shapes.Count;
            pic.Delete();
            slide.CustomLayout = layout;
            while (slide.Shapes.Count > shapesCountBeforeInsertPlaceholder)
            {
                slide.Shapes[slide.Shapes.Count].Delete();
            }
        }

        /// <summary>
        /// 将占位符转换为文本框
        /// </summary>
        /// <param name="slide"></param>
        /// <param name="layout"></param>
        /// <param name="pTextbox"></param>
        private void ConvertPlaceholderTextToNormal(Slide slide, CustomLayout layout, Microsoft.Office.Interop.PowerPoint.Shape pTextbox, bool deleteSource = true)
        {
            // The text box is built on the slide with the placeholder's orientation and bounding
            // box.
            Microsoft.Office.Interop.PowerPoint.Shape textbox = slide.Shapes.AddTextbox(pTextbox.TextFrame.Orientation, pTextbox.Left, pTextbox.Top, pTextbox.Width, pTextbox.Height);
            MiriRen._02BLL.MyMethod.EnSameTextBoxFormat(pTextbox, textbox);
            // Sends the new shape back one step at a time until its position is exactly one above
            // the placeholder. Example: placeholder at 2 and new text box at 5, which takes two
            // steps back to reach 3.
            while (textbox.ZOrderPosition - 1 > pTextbox.ZOrderPosition)
            {
                textbox.ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoSendBackward);
            }
            if (deleteSource) pTextbox.Delete();
            // When the new text box received text, the last shape on the slide is deleted as well.
            // This is the same step ConvertPlaceholderPictureToNormal takes after deleting a
            // filled placeholder.
            if (textbox.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                slide.Shapes[slide.Shapes.Count].Delete();
            }


        }

        /// <summary>
        /// 将占位符图片转换为普通图片
        /// </summary>
        /// <param name="pPicture"></param>
        /// <param name="toSlide"></param>
        private void ConvertPlaceholderPictureToNormal(Microsoft.Office.Interop.PowerPoint.Shape pPicture, Slide toSlide, bool deleteSource = true)
        {
            // An empty picture placeholder holds no picture to keep.
            if (pPicture.PlaceholderFormat.ContainedType != Microsoft.Office.Core.MsoShapeType.msoPicture) return;
            // The placeholder is exported as it looks and inserted as a picture in its box, as
            // ExportSlideContainedGradentShape does for gradient shapes.
            string path = System.IO.Path.GetTempPath() + Guid.NewGuid().ToString() + ".png";
            // The export is positioned relative to the slide, and the file name uses a fresh GUID
            // so repeated calls never collide in the temp folder.
            pPicture.Export(path, PpShapeFormat.ppShapeFormatPNG, 0, 0, PpExportMode.ppRelativeToSlide);
            // LinkToFile is false and SaveWithDocument is true, so the picture is embedded and the
            // temp file can be removed immediately after.
            Microsoft.Office.Interop.PowerPoint.Shape picture = toSlide.Shapes.AddPicture(path, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, pPicture.Left, pPicture.Top, pPicture.Width, pPicture.Height);
            System.IO.File.Delete(path);
            // Like the text box in ConvertPlaceholderTextToNormal, the picture goes directly above
            // the source placeholder.
            while (picture.ZOrderPosition - 1 > pPicture.ZOrderPosition)
            {
                picture.ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoSendBackward);
            }
            if (deleteSource)
            {
                pPicture.Delete();
                // Deleting a placeholder that holds a picture leaves it empty, last on the slide.
                toSlide.Shapes[toSlide.Shapes.Count].Delete();
            }
        }

        /// <summary>
        /// Moves the single selected shape so that its center lands on the slide's top-left corner.
        /// </summary>
        private void button26_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes)
            {
                System.Windows.Forms.MessageBox.Show("错误1：请选择对象");
                return;
            }
            if (sel.ShapeRange.Count != 1)
            {
                System.Windows.Forms.MessageBox.Show("错误2：只支持选择矢量图形的数量为 1 个");
                return;
            }
            Microsoft.Office.Interop.PowerPoint.Shape sp = sel.ShapeRange[1];
            float middleX, middleY;
            // Example: Left 100 and Width 50 give middleX 125, so Left becomes -25 and the center
            // sits at x = 0.
            middleX = sp.Left + sp.Width / 2;
            middleY = sp.Top + sp.Height / 2;
            sp.Left -= middleX;
            sp.Top -= middleY;
        }





        /// <summary>
        /// Moves the single selected autoshape or freeform so that its first outline node lands on
        /// the slide's top-left corner.
        /// </summary>
        private void button27_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes)
            {
                System.Windows.Forms.MessageBox.Show("错误1：请选择一个矢量图形");
                return;
            }
            if (sel.ShapeRange.Count != 1)
            {
                System.Windows.Forms.MessageBox.Show("错误2：只支持选择矢量图形的数量为 1 个");
                return;
            }
            if (sel.ShapeRange[1].Type != Microsoft.Office.Core.MsoShapeType.msoAutoShape
                && sel.ShapeRange[1].Type != Microsoft.Office.Core.MsoShapeType.msoFreeform)
            {
                System.Windows.Forms.MessageBox.Show("错误3：选择的对象要为 矢量图形");
                return;
            }
            Microsoft.Office.Interop.PowerPoint.Shape sp = sel.ShapeRange[1];
            if (sp.Type != Microsoft.Office.Core.MsoShapeType.msoFreeform)
            {
                // Inserting a node after node 1 and then deleting it, as node 2, leaves the
                // outline unchanged, but it exposes the autoshape's path as nodes that the lines
                // below can read.
                sp.Nodes.Insert(1, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                sp.Nodes.Delete(2);
            }
            // Points[1, 1] and Points[1, 2] are the x and y of the first node. Example: a node at
            // (120, 80) moves the shape 120 left and 80 up, placing the node at (0, 0).
            float refrenceX = sp.Nodes[1].Points[1, 1];
            float refrenceY = sp.Nodes[1].Points[1, 2];
            sp.Left -= refrenceX;
            sp.Top -= refrenceY;
        }

        /// <summary>
        /// Copies the current slide, the selected slides or the selected shapes into a new
        /// presentation with the same slide size.
        /// </summary>
        private void button28_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
            Microsoft.Office.Interop.PowerPoint.Slide s = null;
            List<Slide> l = new List<Slide>();
            List<Microsoft.Office.Interop.PowerPoint.Shape> li = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            if (sel.Type == PpSelectionType.ppSelectionText)
            {
                System.Windows.Forms.MessageBox.Show("请勿在选中文本内容的时候使用此命令");
                return;
            }

            // The first switch collects the source objects and fills the clipboard; the second
            // switch pastes after the new presentation exists, so the same selection type drives
            // both.
            switch (sel.Type)
            {
                case PpSelectionType.ppSelectionNone:
                    s = app.ActiveWindow.View.Slide;
                    s.Copy();
                    break;
                case PpSelectionType.ppSelectionShapes:
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in sel.ShapeRange)
                    {
                        li.Add(shape);
                    }
                    sel.Copy();
                    break;
                case PpSelectionType.ppSelectionSlides:
                    foreach (Slide slide in sel.SlideRange)
                    {
                        l.Add(slide);
                    }
                    sel.SlideRange.Copy();
                    break;
                case PpSelectionType.ppSelectionText:
                    System.Windows.Forms.MessageBox.Show("请勿在选中文本内容的时候使用此命令");
                    return;
                // For any other selection type nothing is copied, but an empty new presentation is
                // still created below.
                default:
                    break;
            }

            Microsoft.Office.Interop.PowerPoint.Presentation presentation = app.ActivePresentation;
            float width = presentation.PageSetup.SlideWidth;
            float height = presentation.PageSetup.SlideHeight;

            Microsoft.Office.Interop.PowerPoint._Application application = Globals.ThisAddIn.Application;

            // The new presentation opens in a window and receives the source's slide width and
            // height before anything is pasted into it.
            Microsoft.Office.Interop.PowerPoint.Presentation newPresentation = application.Presentations.Add(Microsoft.Office.Core.MsoTriState.msoTrue);
            newPresentation.PageSetup.SlideWidth = width;
            newPresentation.PageSetup.SlideHeight = height;

            switch (sel.Type)
            {
                case PpSelectionType.ppSelectionNone:
                    Slide rangePaste = newPresentation.Slides.Paste()[1];
                    // With no selection, the active slide is pasted and its background is copied
                    // to the pasted slide.
                    MiriRen._02BLL.MyMethod.EnSameSlideBackground(s, rangePaste);
                    break;
                case PpSelectionType.ppSelectionSlides:
                    SlideRange sR = newPresentation.Slides.Paste();

                    // SlideRange is 1-based and the list l is 0-based, so source slide i pairs
                    // with l[i - 1]. Each pasted slide is given its source slide's design before
                    // its background is copied.
                    for (int i = 1; i <= sel.SlideRange.Count; i++)
                    {
                        sR[i].Design = sel.SlideRange[i].Design;

                        MiriRen._02BLL.MyMethod.EnSameSlideBackground(l[i - 1], sR[i]);
                    }

                    break;
                case PpSelectionType.ppSelectionShapes:
                    // Shapes need a slide to land on, so one is added from the master's first
                    // custom layout and then switched to the blank layout.
                    Slide blankSlide = newPresentation.Slides.AddSlide(1, newPresentation.SlideMaster.CustomLayouts[1]);
                    blankSlide.Layout = PpSlideLayout.ppLayoutBlank;

                    sel.ShapeRange.Copy();
                    blankSlide.Shapes.Paste();
                    break;
            }
        }




        /// <summary>
        /// Builds a new presentation in which each source slide becomes a slide whose background is
        /// an image exported from that slide.
        /// </summary>
        private void button24_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection sele = app.ActiveWindow.Selection;
            List<Slide> ls = new List<Slide>();
            Microsoft.Office.Interop.PowerPoint._Application application = app;
            Microsoft.Office.Interop.PowerPoint.Presentation oldPresentation = app.ActivePresentation;


            // The selection is used only when it holds two or more slides. A single selected
            // slide, or any other selection, exports every slide in the presentation.
            if (sele.Type == PpSelectionType.ppSelectionSlides && sele.SlideRange.Count >= 2)
            {
                SlideRange slides = app.ActiveWindow.Selection.SlideRange;
                foreach (Slide s in slides)
                {
                    ls.Add(s);
                }
            }
            else
            {
                foreach (Slide s in oldPresentation.Slides)
                    ls.Add(s);
            }

            Microsoft.Office.Interop.PowerPoint.Presentation newPresentation = application.Presentations.Add(Microsoft.Office.Core.MsoTriState.msoTrue);
            newPresentation.PageSetup.SlideWidth = oldPresentation.PageSetup.SlideWidth;
            newPresentation.PageSetup.SlideHeight = oldPresentation.PageSetup.SlideHeight;



            // Every new slide uses the custom layout at index 7 of the new presentation's master.
            CustomLayout cl = newPresentation.SlideMaster.CustomLayouts[7];
            for (int i = 0; i < ls.Count; i++)
            {
                Microsoft.Office.Interop.PowerPoint.Slide curSlide = ls[i];
                // Each exported image is used as the slide background and is then deleted from
                // disk, so every slide leaves no temp file behind.
                string imgPath = ExportSlideContainedGradentShape(curSlide);
                Microsoft.Office.Interop.PowerPoint.Slide sle = newPresentation.Slides.AddSlide(newPresentation.Slides.Count + 1, cl);
                // The master background is turned off first so the slide's own picture fill is
                // shown.
                sle.FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
                sle.Background.Fill.UserPicture(imgPath);
                System.IO.File.Delete(imgPath);
            }
            System.Windows.Forms.MessageBox.Show("完成");
        }

        private void button54_Click(object sender, RibbonControlEventArgs e)
        {
            // frm is a local that starts as null on every call, so each click opens a new
            // FontsExport window; the clicked button is then disabled.
            MiriRen._01UI.FontsExport frm = null;
            if (frm == null || frm.IsDisposed)
            {
                frm = new MiriRen._01UI.FontsExport();
                IWin32Window wind = MyAssembly.OwnerWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
                frm.Show(wind);
                ((RibbonButton)sender).Enabled = false;
            }
        }


        /// <summary>
        /// Opens the favourite-fonts dialog modally, owned by the PowerPoint process's main window.
        /// </summary>
        private void grpFont_DialogLauncherClick(object sender, RibbonControlEventArgs e)
        {
            MiriRen._01UI.FontsFavourite frm = new MiriRen._01UI.FontsFavourite();
            IWin32Window wind = MyAssembly.OwnerWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
            frm.ShowDialog(wind);
        }

        private void btnConvertFont2Vector_Click(object sender, RibbonControlEventArgs e)
        {
            ConvertShapeWithCertainFont2Vector.OnClick(Globals.ThisAddIn.Application.ActiveWindow.Selection);
        }



        /// <summary>
        /// Shows the selection's font in cmboxFavFonts, but only when that font's name matches a
        /// favourites label; otherwise the box stays empty.
        /// </summary>
        private void ShowSelFontInFav(Microsoft.Office.Interop.PowerPoint.Selection sel)
        {
            cmboxFavFonts.Text = "";
            switch (sel.Type)
            {
                case PpSelectionType.ppSelectionNone:
                    break;
                case PpSelectionType.ppSelectionShapes:
                    ShapeRange sr = sel.ShapeRange;
                    // When shapes inside a group are selected, those child shapes are read instead
                    // of the whole group.
                    if (sel.HasChildShapeRange) sr = sel.ChildShapeRange;
                    try
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in sr)
                        {
                            if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                if (shape.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                                {
                                    string curFont = shape.TextFrame2.TextRange.Font.Name;

                                    cmboxFavFonts.Text = "";
                                    foreach (RibbonDropDownItem item in cmboxFavFonts.Items)
                                    {
                                        if (item.Label == curFont)
                                        {
                                            cmboxFavFonts.Text = item.Label;

                                            break;
                                        }
                                    }
                                    // Stops at the first shape with text, so only that shape's
                                    // font is shown even when several shapes are selected.
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        cmboxFavFonts.Text = "";

                    }
                    break;
                case PpSelectionType.ppSelectionSlides:
                    break;
                case PpSelectionType.ppSelectionText:
                    string curF = sel.TextRange2.Font.Name;
                    foreach (RibbonDropDownItem item in cmboxFavFonts.Items)
                    {
                        if (item.Label == curF)
                        {
                            cmboxFavFonts.Text = item.Label;
                            break;
                        }
                    }
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Applies the font typed or picked in cmboxFavFonts to the current selection. Text that
        /// matches no favourites label is rejected and cleared.
        /// </summary>
        private void comboBox1_TextChanged(object sender, RibbonControlEventArgs e)
        {
            List<string> selFonts = cmboxFavFonts.Items.Where(i => i.Label == cmboxFavFonts.Text).Select(i => i.ToString()).ToList();
            if (selFonts.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("收藏夹中未找到此字体");
                cmboxFavFonts.Text = "";
                return;
            }
            Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
            switch (sel.Type)
            {
                case PpSelectionType.ppSelectionNone:
                    cmboxFavFonts.Text = "";
                    break;
                case PpSelectionType.ppSelectionShapes:
                    ShapeRange sr = sel.ShapeRange;
                    if (sel.HasChildShapeRange) sr = sel.ChildShapeRange;
                    // A group applies the font to each of its text-bearing items; any other shape
                    // applies it only when it has a text frame. Shapes without text are passed
                    // over.
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in sr)
                    {
                        if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape si in shape.GroupItems)
                            {
                                if (si.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                                {
                                    // The far-east, other and default font names are all set, so
                                    // each script in the text uses the chosen font.
                                    si.TextFrame2.TextRange.Font.NameFarEast = cmboxFavFonts.Text;
                                    si.TextFrame2.TextRange.Font.NameOther = cmboxFavFonts.Text;
                                    si.TextFrame2.TextRange.Font.Name = cmboxFavFonts.Text;
                                }
                            }
                        }
                        else if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            shape.TextFrame2.TextRange.Font.NameFarEast = cmboxFavFonts.Text;
                            shape.TextFrame2.TextRange.Font.NameOther = cmboxFavFonts.Text;
                            shape.TextFrame2.TextRange.Font.Name = cmboxFavFonts.Text;
                        }
                    }

                    break;
                case PpSelectionType.ppSelectionSlides:
                    cmboxFavFonts.Text = "";
                    break;
                // Errors while setting the font on a text selection are swallowed, leaving
                // whatever fonts were already set.
                case PpSelectionType.ppSelectionText:
                    try
                    {
                        sel.TextRange2.Font.Name = cmboxFavFonts.Text;
                        sel.TextRange2.Font.NameFarEast = cmboxFavFonts.Text;
                        sel.TextRange2.Font.NameOther = cmboxFavFonts.Text;
                    }
                    catch { }
                    break;
                default:
                    break;
            }
        }



        /// <summary>
        /// Exports all slides of the active presentation as one long picture, then opens Explorer
        /// with the file selected.
        /// </summary>
        private void button60_Click(object sender, RibbonControlEventArgs e)
        {
            List<Slide> ls = new List<Slide>();
            foreach (Slide s in app.ActivePresentation.Slides)
            {
                ls.Add(s);
            }
            string path = ShapeMethod.ExportLongPictureBySlides(app.ActivePresentation, ls);
            // The message asks the user to undo one step by hand after the export.
            MessageBox.Show("成功，请手动进行撤销一部操作");
            // The /e,/select, arguments open an Explorer window with the quoted path highlighted.
            System.Diagnostics.Process.Start("Explorer.exe", "/e,/select,\"" + path + "\"");
        }

        private void btnExportLongPictureBySelection_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection sel = app.ActiveWindow.Selection;
            List<Slide> ls = new List<Slide>();

            //获取按照顺序排序的幻灯片集合
            if (sel.Type == PpSelectionType.ppSelectionSlides)
            {
                foreach (Slide s in sel.SlideRange)
                {
                    ls.Add(s);
                }
                // Sorts by section index, then by slide index, so slides in the same section keep
                // their presentation order.
                ls = ls.OrderBy(s => s.sectionIndex).ThenBy(s => s.SlideIndex).ToList();
            }
            else
                ls.Add(app.ActiveWindow.View.Slide);


            // Without a slide selection, only the slide in the active view is exported.
            string path = ShapeMethod.ExportLongPictureBySlides(app.ActivePresentation, ls);
            MessageBox.Show("成功，请手动进行撤销一部操作");

            System.Diagnostics.Process.Start("Explorer.exe", "/e,/select,\"" + path + "\"");

        }

        /// <summary>
        /// As with button54_Click, a new JoinSlides2Pic window opens on each click; it receives the
        /// clicked button.
        /// </summary>
        private void button61_Click(object sender, RibbonControlEventArgs e)
        {
            MiriRen._01UI.JoinSlides2Pic frm = null;
            if (frm == null || frm.IsDisposed)
            {
                frm = new MiriRen._01UI.JoinSlides2Pic((RibbonButton)sender);
                IWin32Window wind = MyAssembly.OwnerWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
                frm.Show(wind);
            }
        }

        /// <summary>
        /// The two alignment checkboxes are kept opposite: clicking either sets the other to its
        /// inverse, so exactly one stays checked. Example: unchecking History checks Selection.
        /// </summary>
        private void cbAlignByHistory_Click(object sender, RibbonControlEventArgs e)
        {
            cbAlignBySelection.Checked = !cbAlignByHistory.Checked;
        }

        private void cbAlignBySelection_Click(object sender, RibbonControlEventArgs e)
        {
            cbAlignByHistory.Checked = !cbAlignBySelection.Checked;
        }


    }
}
