using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace r_shipNo1.Tests
{
    /// <summary>
    /// Answers the program's dialogs as a user would: each time another modal dialog comes to the
    /// front, the next step is done on it from a timer. Returns the text of every dialog seen (the
    /// message of a message box, else the title).
    /// </summary>
    static class Ui
    {
        public static List<string> Run(Action start, params Action<Form>[] steps)
        {
            var seen = new List<string>();
            var queue = new Queue<Action<Form>>(steps);
            DateTime end = DateTime.Now.AddSeconds(60);
            Form top = null;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(o => o.Modal && o.Visible);
                if (f != null && (f != top || DateTime.Now > end))
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (f != top) seen.Add(text != null ? (string)text.GetValue(f) : f.Text);
                    // A dialog that no step expects, or that its step can't answer, is closed, so
                    // that the test ends and fails.
                    Action<Form> step = queue.Count > 0 && DateTime.Now < end ? queue.Dequeue() : o => o.Close();
                    f.BeginInvoke((MethodInvoker)delegate { try { step(f); } catch (Exception) { f.Close(); } });
                }
                top = f;
            };
            timer.Start();
            start();
            while (queue.Count > 0 && DateTime.Now < end)
                Pump(10);
            Pump(300);
            timer.Dispose();
            return seen;
        }

        public static void Pump(int milliseconds)
        {
            for (DateTime until = DateTime.Now.AddMilliseconds(milliseconds); DateTime.Now < until; Thread.Sleep(5))
                Application.DoEvents();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static Action<Form> Press(string text)
        {
            return f => All(f).OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        /// <summary>Types the path into a file dialog's file name box and opens it.</summary>
        public static Action<Form> Open(string path)
        {
            return f =>
            {
                All(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                ((Button)f.AcceptButton).PerformClick();
            };
        }

        public static void Menu(Form form, string text)
        {
            var items = new Stack<ToolStripItem>(form.MainMenuStrip.Items.Cast<ToolStripItem>());
            while (items.Count > 0)
            {
                var item = (ToolStripMenuItem)items.Pop();
                if (item.Text == text) { item.PerformClick(); return; }
                foreach (ToolStripItem sub in item.DropDownItems) items.Push(sub);
            }
            throw new ArgumentException(text);
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }
    }
}
