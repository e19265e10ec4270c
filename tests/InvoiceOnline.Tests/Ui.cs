using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace InvoiceOnline.Tests
{
    /// <summary>
    /// Drives the program's windows the way a user does: forms built by Program.CreateForm,
    /// handlers called on them, and modal dialogs answered while they are open.
    /// </summary>
    public static class Ui
    {
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
        private static Thread uiThread;

        /// <summary>
        /// Runs body on the one STA thread all tests share (WinForms under Mono copes badly with
        /// several UI threads) and rethrows its failure. Its windows are disposed afterwards.
        /// </summary>
        public static void Run(Action body)
        {
            if (uiThread == null)
            {
                uiThread = new Thread(() => { foreach (Action action in Work.GetConsumingEnumerable()) action(); }) { IsBackground = true };
                uiThread.SetApartmentState(ApartmentState.STA);
                uiThread.Start();
            }
            Exception failure = null;
            var done = new ManualResetEventSlim();
            Work.Add(() =>
            {
                try { body(); }
                catch (Exception ex) { failure = ex; }
                finally
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
                    done.Set();
                }
            });
            done.Wait();
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }

        public static Form Open(string name)
        {
            Form form = Program.CreateForm(name);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Calls a (private) handler or method of the form, unwrapping its exception.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo info = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length);
            try { return info.Invoke(info.IsStatic ? null : target, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>Texts of the message boxes answered by the running Answering call.</summary>
        public static List<string> Messages = new List<string>();

        /// <summary>
        /// Runs body while a timer answers every modal window: message boxes get answer and their
        /// text is returned; other dialogs go to onDialog, or are closed after a moment.
        /// </summary>
        public static List<string> Answering(DialogResult answer, Action body, Action<Form> onDialog = null)
        {
            var messages = Messages = new List<string>();
            var handled = new HashSet<Form>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !handled.Contains(f)).ToList())
                {
                    handled.Add(form);
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        messages.Add(MessageText(form));
                        form.DialogResult = answer;
                    }
                    else if (onDialog != null)
                        onDialog(form);
                    else
                        CloseLater(form);
                }
            };
            timer.Start();
            try { body(); }
            finally { timer.Stop(); timer.Dispose(); }
            return messages;
        }

        /// <summary>
        /// Closes a dialog half a second after it opened: Mono's file dialog lists its folder on a
        /// worker thread that fails on a dialog closed at once.
        /// </summary>
        private static void CloseLater(Form dialog)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 500 };
            timer.Tick += (s, e) => { timer.Dispose(); dialog.Close(); };
            timer.Start();
        }

        /// <summary>
        /// Presses an open dialog's Open button on the file it names (FileName), half a second
        /// after it opened, for the same reason as CloseLater.
        /// </summary>
        public static void ChooseFile(Form dialog)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 500 };
            timer.Tick += (s, e) => { timer.Dispose(); dialog.AcceptButton.PerformClick(); };
            timer.Start();
        }

        /// <summary>Pumps the message loop until cond holds.</summary>
        public static void WaitFor(Func<bool> cond, int milliseconds = 60000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!cond())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("condition not reached");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static string MessageText(Form box)
        {
            return string.Join(" | ", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box) as string).Where(s => !string.IsNullOrEmpty(s)));
        }
    }
}
