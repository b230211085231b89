using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Altetro.Tests
{
    /// <summary>
    /// Base of every test class: hr-HR culture, typing into a control and answering a message box.
    /// </summary>
    public abstract class Pomoc
    {
        protected Pomoc()
        {
            var hr = new CultureInfo("hr-HR");
            CultureInfo.DefaultThreadCurrentCulture = hr;
            Thread.CurrentThread.CurrentCulture = hr;
        }

        static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        protected static void Send(Control c, int msg, int wParam)
        {
            var m = Message.Create(c.Handle, msg, (IntPtr)wParam, IntPtr.Zero);
            wndProc.Invoke(c, new object[] { m });
        }

        /// <summary>Types each character, Backspace as "\b", as a user would: key down, character, key up.</summary>
        protected static void Type(Control c, string text)
        {
            foreach (char ch in text)
            {
                int key = char.IsLetter(ch) ? char.ToUpperInvariant(ch) : ch == ',' ? (int)Keys.Oemcomma : ch == '-' ? (int)Keys.OemMinus : ch;
                Send(c, 0x100, key);
                Send(c, 0x102, ch);
                Send(c, 0x101, key);
            }
        }

        /// <summary>Answers every message box with the given result until the returned count is read.</summary>
        protected static Func<int> Answer(DialogResult result)
        {
            int answered = 0;
            var t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal)
                    {
                        answered++;
                        f.DialogResult = result;
                        return;
                    }
            };
            t.Start();
            return () => { t.Stop(); return answered; };
        }
    }
}
