using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DlDesigner.Views;
using System.Windows.Forms;

// The tests share the program's settings file and its static state, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DlDesigner.Tests
{
    /// <summary>
    /// Helpers shared by the tests.
    /// </summary>
    internal static class TestUtil
    {
        private const BindingFlags ANY = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        }

        /// <summary>
        /// A private field (or property) of a form or control, as the program's handlers see it.
        /// </summary>
        public static T Field<T>(object target, string name)
        {
            FieldInfo field = target.GetType().GetField(name, ANY);
            return (T)(field != null ? field.GetValue(target) : target.GetType().GetProperty(name, ANY).GetValue(target));
        }

        /// <summary>
        /// Calls a private method (an event handler takes sender and EventArgs).
        /// </summary>
        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethods(ANY).First(m => m.Name == name && m.GetParameters().Length == args.Length);
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public static void Click(object target, string handler)
        {
            Call(target, handler, target, EventArgs.Empty);
        }

        /// <summary>
        /// Runs the action and answers every modal dialog it opens (message boxes included) with
        /// the given result, after letting fill work on it; a dialog that fill closes keeps its
        /// own result. The transfer's progress dialog closes itself and is left alone. Returns the
        /// text of each message box and the class of each other dialog.
        /// </summary>
        public static List<string> AnswerDialogs(Action action, DialogResult answer = DialogResult.OK, Action<Form> fill = null)
        {
            List<string> shown = new List<string>();
            HashSet<Form> handled = new HashSet<Form>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !handled.Contains(f) && !(f is FormProgress)).ToList())
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", ANY);
                        shown.Add(text != null ? (string)text.GetValue(form) : form.GetType().Name);
                        handled.Add(form);
                        // Posted, so that a message box the dialog opens meanwhile is answered by
                        // the next tick.
                        form.BeginInvoke((Action)(() =>
                        {
                            if (text == null && fill != null)
                            {
                                fill(form);
                            }
                            if (form.Visible && form.DialogResult == DialogResult.None)
                            {
                                form.DialogResult = answer;
                            }
                        }));
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }
    }
}
