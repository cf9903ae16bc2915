using System;
using System.Threading;
using System.Windows.Forms;

namespace MultiBankExplorer.Tests
{
    /// <summary>
    /// One thread with a message loop for the windows of the tests, as the program's own UI thread:
    /// Invoke and BeginInvoke of other threads reach the windows made here.
    /// </summary>
    internal static class UiThread
    {
        private static readonly Form anchor;

        static UiThread()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            Form form = null;
            Thread thread = new Thread(() =>
            {
                form = new Form();
                form.CreateControl();
                form.Handle.ToString();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            anchor = form;
        }

        internal static T Run<T>(Func<T> action)
        {
            return (T)anchor.Invoke(action);
        }

        internal static void Run(Action action)
        {
            anchor.Invoke(action);
        }

        /// <summary>Starts the action on the UI thread without waiting for it, as a click that opens a modal window.</summary>
        internal static void Post(Action action)
        {
            anchor.BeginInvoke(action);
        }

        /// <summary>The open window of the type, once it is open.</summary>
        internal static T OpenForm<T>() where T : Form
        {
            T found = null;
            WaitFor(() =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is T)
                    {
                        found = (T)form;
                    }
                }
                return found != null;
            });
            return found;
        }

        /// <summary>Answers the message box the UI thread shows, once it is open; false when none opens.</summary>
        internal static bool Answer(DialogResult result)
        {
            Form box = null;
            if (!WaitFor(() =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        box = form;
                    }
                }
                return box != null;
            }))
            {
                return false;
            }
            Run(() => box.DialogResult = result);
            return true;
        }

        /// <summary>Waits until the condition, read on the UI thread, holds.</summary>
        internal static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100; i++)
            {
                if (Run(condition))
                {
                    return true;
                }
                Thread.Sleep(50);
            }
            return false;
        }
    }
}
