using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Drives the main window as a user would: private controls and handlers through reflection,
    /// message boxes answered by a timer on the window's thread.
    /// </summary>
    internal static class Ui
    {
        private static Timer timer;

        public static T Get<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        public static void Click(object form, string button) => Get<Button>(form, button).PerformClick();

        public static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

        /// <summary>
        /// Answers each message box with the answer (OK where it has no such button) and records its text.
        /// </summary>
        public static List<string> Answer(DialogResult answer)
        {
            var texts = new List<string>();
            timer?.Dispose();
            timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType() == typeof(Form) && f.Visible).ToList())
                {
                    texts.Add(box.Controls.OfType<Label>().First().Text);
                    var buttons = box.Controls.OfType<Button>().Select(b => b.DialogResult).ToList();
                    box.DialogResult = buttons.Contains(answer) ? answer : DialogResult.OK;
                }
            };
            timer.Start();
            return texts;
        }

        public static void PumpUntil(Func<bool> done, int seconds = 90)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed.TotalSeconds < seconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(done(), "timed out");
        }
    }
}
