using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LicenseWizard.Tests
{
    /// <summary>Drives the forms in-process, on one UI thread, under Xvfb.</summary>
    internal static class Ui
    {
        // Mono's WinForms delivers BeginInvoke from other threads only to the first thread that
        // showed a window, so all tests share one UI thread.
        private static readonly BlockingCollection<Action> s_work = new BlockingCollection<Action>();

        static Ui()
        {
            Thread thread = new Thread(() =>
            {
                foreach (Action work in s_work.GetConsumingEnumerable())
                    work();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // The windows are managed as on a desktop; without a window manager a page that is
            // hidden and shown again within one event stays on the screen whatever the order.
            Process.Start(new ProcessStartInfo("openbox") { UseShellExecute = false });
        }

        /// <summary>Runs the steps on the UI thread; fails if they take more than a minute.</summary>
        public static void Run(Action steps)
        {
            Exception failure = null;
            ManualResetEvent done = new ManualResetEvent(false);
            s_work.Add(() =>
            {
                try { steps(); }
                catch (Exception ex) { failure = ex; }
                finally
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        form.Dispose();
                    done.Set();
                }
            });
            Assert.True(done.WaitOne(TimeSpan.FromMinutes(1)), "the forms did not finish within a minute");
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }

        /// <summary>Pumps messages until the condition holds; fails after 15 seconds.</summary>
        public static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Gives the window manager half a second, then tells whether the X server shows the form's
        /// window; Visible can be true for a window that the window manager has taken off the screen.
        /// </summary>
        public static bool OnScreen(Form form)
        {
            for (DateTime end = DateTime.Now.AddSeconds(0.5); DateTime.Now < end; Thread.Sleep(10))
                Application.DoEvents();
            Process xwininfo = Process.Start(new ProcessStartInfo("xwininfo", "-id " + form.Handle) { UseShellExecute = false, RedirectStandardOutput = true });
            string info = xwininfo.StandardOutput.ReadToEnd();
            xwininfo.WaitForExit();
            return info.Contains("Map State: IsViewable");
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Click(Control parent, string button)
        {
            Find<Button>(parent, button).PerformClick();
        }
    }

    /// <summary>
    /// Answers the modal dialogs that open while it lives, each with the next of its answers, and
    /// keeps the text of each message box. Past its deadline it cancels every dialog, so none
    /// blocks a test.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly Queue<Func<Form, bool>> _answers;
        private readonly DateTime _deadline = DateTime.Now.AddSeconds(30);
        public readonly List<string> Texts = new List<string>();

        /// <summary>Answers message boxes, in order, by pressing the given buttons.</summary>
        public Dialogs(params DialogResult[] boxAnswers)
        {
            _answers = new Queue<Func<Form, bool>>(boxAnswers.Select(Box));
            _timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                {
                    if (DateTime.Now > _deadline)
                        form.DialogResult = DialogResult.Cancel;
                    else if (_answers.Count > 0 && _answers.Peek()(form))
                        _answers.Dequeue();
                }
            };
            _timer.Start();
        }

        public int Unanswered
        {
            get { return _answers.Count; }
        }

        /// <summary>Then answers a dialog of type T by pressing its button.</summary>
        public void Press<T>(string button) where T : Form
        {
            _answers.Enqueue(form =>
            {
                if (!(form is T))
                    return false;
                Ui.Click(form, button);
                return true;
            });
        }

        private Func<Form, bool> Box(DialogResult answer)
        {
            return form =>
            {
                if (form.GetType().Name != "MessageBoxForm")
                    return false;
                Texts.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)
                                       .GetValue(form));
                form.DialogResult = answer;
                return true;
            };
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
