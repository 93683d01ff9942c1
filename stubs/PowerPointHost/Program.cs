// The host example: a stand-in for PowerPoint that does PowerPoint's part for the add-in and no more.
// It makes the in-memory PowerPoint (stubs/Office/PowerPoint), opens a deck file (or keeps the blank
// one-slide deck), makes and starts ThisAddIn, asks its ribbons and raises their Load, then either
//   window mode:  PowerPointHost.exe [--deck in.json] [--slide N] [--select "A,B"]
//                 shows the ribbon as WinForms controls over a list of the current slide's shapes, or
//   script mode:  PowerPointHost.exe --deck in.json [--slide N] [--select "A,B"] [--click controlName]
//                 [--text "value"] [--save out.json]
//                 raises the control's event, prints each message box or form that opens and answers it
//                 with its default button, prints the deck and saves it.
// Run under Mono with Xvfb: xvfb-run -a mono PowerPointHost.exe ...
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using MiriRen;
using PowerPointStandIn;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("MiriRen.Tests")]   // tests walk the ribbon and answer boxes as the host does

namespace PowerPointHost
{
    internal static class Program
    {
        private const string Usage = "usage: PowerPointHost.exe [--deck in.json] [--slide N] [--select \"Name1,Name2\"] " +
            "[--click controlName] [--text \"value\"] [--save out.json]";

        [STAThread]
        private static int Main(string[] args)
        {
            string deck = null, select = null, click = null, text = null, save = null;
            int slide = 0;
            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--deck": deck = value; break;
                    case "--slide": if (!int.TryParse(value, out slide)) return Fail(Usage); break;
                    case "--select": select = value; break;
                    case "--click": click = value; break;
                    case "--text": text = value; break;
                    case "--save": save = value; break;
                    default: return Fail(Usage);
                }
                if (value == null) return Fail(Usage);
                i++;
            }
            bool script = click != null || save != null;

            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (s, e) =>
            {
                if (script) Console.WriteLine("[Exception] " + e.Exception);
                else MessageBox.Show(e.Exception.ToString(), "Add-in error");
            };
            // Script mode answers boxes from here on: the add-in's startup and Load may show some too.
            ModalCatcher catcher = script ? new ModalCatcher(Console.Out) : null;

            // PowerPoint starts with a presentation, then loads the add-in and its ribbon.
            var app = new PpApplication();
            if (deck != null) app.Open(deck);
            if (slide > 0)
            {
                if (slide > app.ActivePresentation.Slides.Count) return Fail("No slide " + slide + " in the deck.");
                app.ActiveWindow.View.GotoSlide(slide);
            }
            var addIn = new ThisAddIn(new ApplicationFactory(), app);
            addIn.OnStartup();
            RibbonBase[] ribbons = addIn.GetRibbons().OfType<RibbonBase>().ToArray();
            foreach (RibbonBase ribbon in ribbons) ribbon.OnLoad();
            WaitForLoad();

            if (select != null)
            {
                string[] names = select.Split(',').Select(n => n.Trim()).Where(n => n.Length > 0).ToArray();
                try
                {
                    app.Select(names);   // names of the current slide's shapes or of their group items
                }
                catch (Exception e)
                {
                    return Fail("--select: " + e.Message);
                }
            }

            int code = 0;
            if (!script)
            {
                Application.EnableVisualStyles();
                Application.Run(new HostForm(app, ribbons));
            }
            else
            {
                if (click != null)
                {
                    RibbonComponent target = Host.Components(ribbons).FirstOrDefault(c => c.Name == click);
                    if (target is RibbonDialogLauncher) target = target.Parent;
                    if (target == null) return Fail("Unknown control: " + click);
                    if (!(target is RibbonButton || target is RibbonSplitButton || target is RibbonCheckBox ||
                          target is RibbonComboBox || target is RibbonGroup g && g.DialogLauncher != null))
                        return Fail("Control " + click + " (" + target.GetType().Name + ") raises no event.");
                    for (RibbonComponent c = target; c != null; c = c.Parent)
                        if (!c.Enabled || !c.Visible)
                            Console.Error.WriteLine("note: " + c.Name + " is " + (c.Visible ? "disabled" : "hidden") + " in the ribbon; raised anyway.");

                    Console.WriteLine("[Click] " + click);
                    try
                    {
                        Raise(target, text);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("[Exception] " + e.GetType().Name + ": " + e.Message);
                        Console.Error.WriteLine(e);
                        code = 1;
                    }
                }
                catcher.Settle();   // modeless forms and work posted back to the UI thread
                PrintDeck(app);
                if (save != null) app.Save(save);
            }
            catcher?.Dispose();
            addIn.OnShutdown();
            Console.Out.Flush();
            Environment.Exit(code);   // worker threads the add-in left running do not keep the process
            return code;
        }

        /// <summary>Waits, at most 10 s, until the work the ribbon's Load queued on the thread pool is done
        /// (the pool's busy threads are back to none), so it does not race the job or the window.</summary>
        internal static void WaitForLoad()
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < 10000)
            {
                System.Threading.ThreadPool.GetMaxThreads(out int max, out _);
                System.Threading.ThreadPool.GetAvailableThreads(out int available, out _);
                if (available == max) return;
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>Raises the control's event as Office does when the user acts on it.</summary>
        internal static void Raise(RibbonComponent target, string text)
        {
            switch (target)
            {
                case RibbonButton b: b.PerformClick(); break;
                case RibbonSplitButton sb: sb.PerformClick(); break;
                case RibbonCheckBox c: c.PerformClick(); break;
                case RibbonComboBox cb: if (text != null) cb.PerformTextChanged(text); else cb.PerformTextChanged(); break;
                case RibbonGroup g: g.PerformDialogLauncherClick(); break;
            }
        }

        private static void PrintDeck(PowerPoint.Application app)
        {
            PowerPoint.Slides slides = app.ActivePresentation.Slides;
            for (int i = 1; i <= slides.Count; i++)
            {
                Console.WriteLine("Slide " + i + ":");
                foreach (PowerPoint.Shape shape in slides[i].Shapes) Console.WriteLine("  " + Host.Describe(shape));
            }
        }

        private static int Fail(string message)
        {
            Console.Error.WriteLine(message);
            Environment.Exit(2);
            return 2;
        }
    }
}
