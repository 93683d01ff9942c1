// Stand-in for PowerPoint: the application, its presentations, the document window with its view,
// pane and selection, and the WindowSelectionChange event.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace PowerPointStandIn
{
    public partial class PpApplication : Application, _Application
    {
        internal readonly List<PpPresentation> presentations = new List<PpPresentation>();
        PpPresentation active;
        int created;
        /// <summary>What Shape.PickUp picked up, for Shape.Apply.</summary>
        internal PpShape pickedUp;

        /// <summary>PowerPoint with one presentation of one blank slide (960 x 540 points) in the active window;
        /// the user's custom theme colours folder is there, as Office's setup makes it.</summary>
        public PpApplication()
        {
            // PowerPoint started through automation has no presentation open; this stub starts
            // with one, and constructing it also creates the Theme Colors folder on disk under the
            // user's roaming application data.
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "Microsoft", "Templates", "Document Themes", "Theme Colors"));
            var p = NewPresentation(true);
            p.Slides.AddSlide(1, p.master.layouts[6]);
            Show(p);
        }

        public event EApplication_WindowSelectionChangeEventHandler WindowSelectionChange;

        public Presentations Presentations => new PpPresentations(this);
        /// <summary>
        /// With no active presentation, ActiveWindow and ActivePresentation give null here, whereas
        /// PowerPoint throws when no document window or presentation is open.
        /// </summary>
        public DocumentWindow ActiveWindow => active?.Window;
        public Presentation ActivePresentation => active;
        /// <summary>
        /// A fixed string in this stub; PowerPoint gives the version of the running application.
        /// </summary>
        public string Version => "16.0";
        /// <summary>
        /// Always 0 here, while PowerPoint returns the handle of its main window.
        /// </summary>
        public int HWND => 0;
        /// <summary>
        /// Does nothing in this stub; PowerPoint brings its window to the front.
        /// </summary>
        public void Activate() { }

        /// <summary>Loads a deck file into a new presentation shown in the active window.</summary>
        public void Open(string deckFile)
        {
            var p = PpPresentation.Load(deckFile);
            if (string.IsNullOrEmpty(p.Name)) p.Name = System.IO.Path.GetFileName(deckFile);
            p.Bind(this);
            presentations.Add(p);
            p.Window = new PpDocumentWindow(p);
            Show(p);
        }

        /// <summary>Writes the active presentation to a deck file.</summary>
        public void Save(string deckFile)
        {
            active.SaveTo(deckFile);
        }

        /// <summary>Selects the named shapes of the current slide as a user's click does (a name inside a
        /// group selects that group item); an empty list selects nothing. Raises WindowSelectionChange.</summary>
        public void Select(params string[] shapeNames)
        {
            var w = active.Window;
            var top = new List<PpShape>();
            var children = new List<PpShape>();
            foreach (var name in shapeNames ?? new string[0])
            {
                var s = w.current?.shapeList.FirstOrDefault(x => x.Name == name);
                if (s != null) { top.Add(s); continue; }
                var child = w.current?.shapeList.SelectMany(x => x.AllMembers()).FirstOrDefault(x => x.Name == name)
                    ?? throw Deck.Error("Item " + name + " not found in the Shapes collection.");
                if (!top.Contains(child.TopLevel)) top.Add(child.TopLevel);
                children.Add(child);
            }
            w.SetShapes(top, children);
        }

        /// <summary>Selects slides (1-based indexes) as a click in the thumbnail pane does (selection type slides).</summary>
        public void SelectSlides(params int[] slideIndexes)
        {
            var w = active.Window;
            w.Clear();
            w.slides = slideIndexes.Select(i => active.slideList[i - 1]).ToList();
            w.kind = w.slides.Count > 0 ? PpSelectionType.ppSelectionSlides : PpSelectionType.ppSelectionNone;
            w.Raise();
        }

        /// <summary>Selects characters of a shape's text (Start 1-based, Length -1 = to the end) as a drag over the text does (selection type text).</summary>
        public void SelectText(string shapeName, int start = 1, int length = -1)
        {
            var w = active.Window;
            var s = w.current.shapeList.SelectMany(x => new[] { x }.Concat(x.AllMembers())).FirstOrDefault(x => x.Name == shapeName)
                ?? throw Deck.Error("Item " + shapeName + " not found in the Shapes collection.");
            w.Clear();
            w.shapes.Add(s.TopLevel);
            if (s != s.TopLevel) w.children.Add(s);
            w.textShape = s;
            w.textStart = start - 1;
            w.textLength = length;
            w.kind = PpSelectionType.ppSelectionText;
            w.Raise();
        }

        internal PpPresentation NewPresentation(bool withWindow)
        {
            var p = new PpPresentation { Name = "Presentation" + (++created) };
            p.Bind(this);
            presentations.Add(p);
            if (withWindow) p.Window = new PpDocumentWindow(p);
            return p;
        }

        void Show(PpPresentation p)
        {
            active = p;
            var w = p.Window;
            if (w.current == null || !p.slideList.Contains(w.current)) w.current = p.slideList.FirstOrDefault();
        }

        internal void ClosePresentation(PpPresentation p)
        {
            presentations.Remove(p);
            if (active == p) active = presentations.LastOrDefault(x => x.Window != null);
        }

        internal void RaiseSelectionChange(PpDocumentWindow w)
        {
            WindowSelectionChange?.Invoke(w.Selection);
        }

        internal void Activate(PpPresentation p)
        {
            if (p.Window != null) Show(p);
        }
    }

    public partial class PpPresentations : Presentations
    {
        readonly PpApplication app;
        internal PpPresentations(PpApplication app) { this.app = app; }

        public int Count => app.presentations.Count;

        /// <summary>A new presentation without slides; with a window it becomes the active one.</summary>
        public Presentation Add(MsoTriState WithWindow = MsoTriState.msoTrue)
        {
            bool withWindow = WithWindow != MsoTriState.msoFalse;
            var p = app.NewPresentation(withWindow);
            if (withWindow) app.Activate(p);
            return p;
        }
    }

    public partial class PpDocumentWindow : DocumentWindow
    {
        internal readonly PpPresentation pres;
        /// <summary>The slide the view shows.</summary>
        internal PpSlide current;
        internal PpSelectionType kind = PpSelectionType.ppSelectionNone;
        /// <summary>Selected top-level shapes (for a selection inside a group: the group).</summary>
        internal List<PpShape> shapes = new List<PpShape>();
        /// <summary>Selected group items (Selection.ChildShapeRange).</summary>
        internal List<PpShape> children = new List<PpShape>();
        internal List<PpSlide> slides = new List<PpSlide>();
        internal PpShape textShape;
        internal int textStart, textLength = -1;
        readonly PpSelection selection;
        readonly PpView view;
        readonly PpPane pane = new PpPane();

        internal PpDocumentWindow(PpPresentation pres)
        {
            this.pres = pres;
            selection = new PpSelection(this);
            view = new PpView(this);
        }

        public Selection Selection => selection;
        public View View => view;
        public string Caption => pres.Name;
        public Pane ActivePane => pane;

        internal void Clear()
        {
            kind = PpSelectionType.ppSelectionNone;
            shapes = new List<PpShape>();
            children = new List<PpShape>();
            slides = new List<PpSlide>();
            textShape = null;
        }

        internal void SetShapes(IEnumerable<PpShape> top, IEnumerable<PpShape> kids)
        {
            Clear();
            shapes = top.Distinct().ToList();
            children = kids.Distinct().ToList();
            kind = shapes.Count > 0 ? PpSelectionType.ppSelectionShapes : PpSelectionType.ppSelectionNone;
            Raise();
        }

        /// <summary>Shape.Select: replace or add, a group item as a child of its group.</summary>
        internal void SelectShape(PpShape s, bool replace)
        {
            var top = s.TopLevel;
            if (kind != PpSelectionType.ppSelectionShapes) replace = true;
            var newTop = replace ? new List<PpShape>() : shapes.ToList();
            var newKids = replace ? new List<PpShape>() : children.ToList();
            if (s != top)
            {
                if (newTop.Any(x => x != top) && !replace) newKids.RemoveAll(k => k.TopLevel != top);
                if (!newTop.Contains(top)) newTop.Add(top);
                if (!newKids.Contains(s)) newKids.Add(s);
            }
            else
            {
                newKids.Clear();
                if (!newTop.Contains(s)) newTop.Add(s);
            }
            SetShapes(newTop, newKids);
        }

        /// <summary>A shape left the slide: it leaves the selection too.</summary>
        internal void Forget(PpShape s)
        {
            bool changed = shapes.Remove(s) | children.RemoveAll(c => c == s || c.TopLevel == s) > 0 | textShape == s;
            if (!changed) return;
            if (textShape == s) textShape = null;
            if (kind == PpSelectionType.ppSelectionText && textShape == null) kind = PpSelectionType.ppSelectionNone;
            if (shapes.Count == 0 && kind != PpSelectionType.ppSelectionSlides) kind = PpSelectionType.ppSelectionNone;
            Raise();
        }

        /// <summary>Group/Ungroup replaced shapes by others: the selection follows.</summary>
        internal void Replace(IList<PpShape> old, IList<PpShape> by)
        {
            if (kind != PpSelectionType.ppSelectionShapes || !old.Any(shapes.Contains)) return;
            var top = shapes.Where(s => !old.Contains(s)).Concat(by).ToList();
            SetShapes(top, new List<PpShape>());
        }

        internal void SlideDeleted(PpSlide s, int index)
        {
            slides.Remove(s);
            if (current == s)
            {
                current = pres.slideList.Count == 0 ? null : pres.slideList[Math.Min(index, pres.slideList.Count - 1)];
                Clear();
                Raise();
            }
        }

        internal void Goto(PpSlide s)
        {
            current = s;
            Clear();
            Raise();
        }

        internal void Raise() => pres.App?.RaiseSelectionChange(this);
    }

    public partial class PpView : View
    {
        readonly PpDocumentWindow window;
        internal PpView(PpDocumentWindow window) { this.window = window; }

        /// <summary>The slide shown in the window.</summary>
        public dynamic Slide => window.current;

        public void GotoSlide(int Index)
        {
            var list = window.pres.slideList;
            if (Index < 1 || Index > list.Count) throw Deck.Error("View.GotoSlide : Index out of range.");
            window.Goto(list[Index - 1]);
        }
    }

    public partial class PpPane : Pane
    {
        internal PpPane() { }
        /// <summary>
        /// Always the normal view here; PowerPoint reports the view the pane actually shows, such
        /// as slide sorter or notes page.
        /// </summary>
        public PpViewType ViewType => PpViewType.ppViewNormal;
    }

    /// <summary>The window's selection; it always reads what the window holds now.</summary>
    public partial class PpSelection : Selection
    {
        readonly PpDocumentWindow w;
        internal PpSelection(PpDocumentWindow w) { this.w = w; }

        public PpSelectionType Type => w.kind;

        public ShapeRange ShapeRange
        {
            get
            {
                if (w.kind == PpSelectionType.ppSelectionShapes || w.kind == PpSelectionType.ppSelectionText)
                    return new PpShapeRange(w.shapes.ToList());
                throw Nothing();
            }
        }

        public bool HasChildShapeRange => (w.kind == PpSelectionType.ppSelectionShapes || w.kind == PpSelectionType.ppSelectionText) && w.children.Count > 0;

        public ShapeRange ChildShapeRange
        {
            get
            {
                if (HasChildShapeRange) return new PpShapeRange(w.children.ToList());
                throw Nothing();
            }
        }

        public SlideRange SlideRange
        {
            get
            {
                if (w.kind == PpSelectionType.ppSelectionSlides) return new PpSlideRange(w.slides.ToList());
                if (w.current == null) throw Nothing();
                return new PpSlideRange(new List<PpSlide> { w.current });
            }
        }

        public TextRange2 TextRange2
        {
            get
            {
                if (w.kind == PpSelectionType.ppSelectionText && w.textShape != null)
                    return new PpTextRange2(w.textShape.TextStore, w.textStart, w.textLength);
                var s = w.children.FirstOrDefault() ?? w.shapes.FirstOrDefault();
                if (w.kind == PpSelectionType.ppSelectionShapes && s != null && s.HasTextFrame == MsoTriState.msoTrue)
                    return s.TextStore.TextRange;
                throw Nothing();
            }
        }

        public void Unselect()
        {
            w.Clear();
            w.Raise();
        }

        static Exception Nothing() => Deck.Error("Selection (unknown member) : Invalid request.  Nothing appropriate is currently selected.");
    }
}
