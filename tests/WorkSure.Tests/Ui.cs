using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace WorkSure.Tests
{
    /// <summary>
    /// Runs the Windows Forms parts of the tests on one UI thread (the display is $DISPLAY),
    /// and answers the dialogs that they open.
    /// </summary>
    static class Ui
    {
        private static readonly BlockingCollection<Action> s_work = new BlockingCollection<Action>();
        private static readonly List<Exception> s_threadExceptions = new List<Exception>();

        static Ui()
        {
            Thread thread = new Thread(() =>
            {
                Application.ThreadException += (s, e) => s_threadExceptions.Add(e.Exception);
                foreach (Action action in s_work.GetConsumingEnumerable())
                    action();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Runs the action on the UI thread; an exception in it, or one that a window's event
        /// handler raised meanwhile, fails the test.
        /// </summary>
        public static void Run(Action action)
        {
            Exception error = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                s_work.Add(() =>
                {
                    s_threadExceptions.Clear();
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    error = error ?? s_threadExceptions.FirstOrDefault();
                    done.Set();
                });
                done.WaitOne();
            }
            if (error != null)
                throw new Exception("UI: " + error.Message, error);
        }

        /// <summary>
        /// Lets the UI thread handle its messages for a while.
        /// </summary>
        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs the action, which opens modal dialogs; each dialog that opens is handed to the
        /// answer (on the UI thread, with the dialog shown), then closed unless the answer closed
        /// it. Returns the dialogs in the order they opened.
        /// </summary>
        public static List<Form> WithDialogs(Action action, Action<Form> answer = null)
        {
            List<Form> opened = new List<Form>();
            HashSet<Form> before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (before.Contains(form) || opened.Contains(form) || !form.Visible)
                        continue;
                    opened.Add(form);
                    try
                    {
                        if (answer != null)
                            answer(form);
                    }
                    finally
                    {
                        if (!form.IsDisposed && form.Visible)
                            form.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return opened;
        }

        /// <summary>
        /// A private field of a form, such as a control of its designer.
        /// </summary>
        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>
        /// Calls a private method of a form, such as an event handler.
        /// </summary>
        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }
    }
}
