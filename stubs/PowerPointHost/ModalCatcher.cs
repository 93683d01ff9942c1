// Host example (stand-in for PowerPoint), script mode: answers the message boxes and forms the add-in
// opens, as a person pressing the default button would. A WinForms Timer made on the UI thread keeps
// ticking inside the modal loops of MessageBox.Show and ShowDialog; each tick looks for forms not
// seen before, prints them and posts the answer (the answer runs outside the tick, so a box opened by
// the answer is caught by the next ticks).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace PowerPointHost
{
    internal sealed class ModalCatcher : IDisposable
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        private readonly TextWriter output;
        // Forms printed and answered, with the ticks since then; a form leaves when it is closed or hidden.
        private readonly Dictionary<Form, int> answered = new Dictionary<Form, int>();

        public ModalCatcher(TextWriter output)
        {
            this.output = output;
            timer.Tick += (s, e) => Check();
            timer.Start();
        }

        /// <summary>Prints and answers the visible forms not answered yet; closes those that stay open.</summary>
        public void Check()
        {
            foreach (Form f in answered.Keys.Where(f => f.IsDisposed || !f.Visible).ToList()) answered.Remove(f);
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f.IsDisposed || !f.Visible) continue;
                if (answered.TryGetValue(f, out int ticks))
                {
                    answered[f] = ++ticks;
                    if (ticks == 10) f.BeginInvoke((Action)f.Close);          // the default button left it open
                    if (ticks == 20) f.BeginInvoke((Action)f.Dispose);
                    continue;
                }
                answered[f] = 0;
                EventHandler gone = null;   // hidden or closed: a later showing is printed again
                gone = (s, e) => { if (f.IsDisposed || !f.Visible) { answered.Remove(f); f.VisibleChanged -= gone; } };
                f.VisibleChanged += gone;
                output.WriteLine(Describe(f));
                f.BeginInvoke((Action)(() => Answer(f)));
            }
        }

        /// <summary>Pumps messages until no form is open (at least 0.5 s, at most 10 s), answering as it goes.</summary>
        public void Settle()
        {
            var clock = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Check();
                bool open = Application.OpenForms.Cast<Form>().Any(f => !f.IsDisposed && f.Visible);
                if (!open && clock.ElapsedMilliseconds >= 500) break;
                Thread.Sleep(20);
            }
        }

        private static string Describe(Form f)
        {
            // Mono's MessageBox is a private form holding its text in the field msgbox_text.
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            if (text != null) return "[MessageBox] " + f.Text + ": " + text.GetValue(f);
            return "[Form] " + f.Text;
        }

        private static void Answer(Form f)
        {
            if (f.IsDisposed || !f.Visible) return;
            IButtonControl button = DefaultButton(f) ?? f.AcceptButton;
            if (button != null) button.PerformClick();
            else f.Close();
        }

        /// <summary>Mono's MessageBox: the button named by its MessageBoxDefaultButton (fields msgbox_default, buttons).</summary>
        private static IButtonControl DefaultButton(Form f)
        {
            const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
            object which = f.GetType().GetField("msgbox_default", Private)?.GetValue(f);
            var buttons = f.GetType().GetField("buttons", Private)?.GetValue(f) as Button[];
            if (which == null || buttons == null) return null;
            int index = (int)which / 256;   // Button1 = 0, Button2 = 256, Button3 = 512
            return index < buttons.Length ? buttons[index] : null;
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
