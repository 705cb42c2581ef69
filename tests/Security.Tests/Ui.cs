/*
 * Lets tests operate WinForms windows without a user, through reflection. Field, SetField and Call
 * look up a member by name from the object's runtime type up through its base types, so private
 * members of a form and its ancestors can be reached. Answering starts a 50 ms WinForms timer and
 * then runs the action. While the action blocks in a modal ShowDialog, that dialog's message loop
 * keeps firing the timer. The timer finds each newly shown modal form, records it with Describe,
 * and answers it. ChoosingFile uses Answering to fill in and confirm a file dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Security.Tests
{
    /// <summary>
    /// Drives forms as a user would: reads their controls, calls their event handlers, and answers
    /// the modal windows they open.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Covers public and non-public, instance and static members. Combined with DeclaredOnly,
        /// each type in the chain is searched only for its own members.
        /// </summary>
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Field<T>(object target, string name)
        {
            // The first match going up the chain wins, so a derived class's field hides a base
            // field of the same name. If no type has the field, MissingFieldException names the
            // runtime type.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, All | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    // The cast throws InvalidCastException when T does not match the field's
                    // value.
                    return (T)field.GetValue(target);
                }
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static void SetField(object target, string name, object value)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                // The same lookup as Field. The value must be assignable to the field's type, or
                // SetValue throws ArgumentException.
                FieldInfo field = type.GetField(name, All | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    field.SetValue(target, value);
                    return;
                }
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        /// <summary>Calls an event handler, or another method, by name.</summary>
        public static object Call(object target, string name, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                // A method matches when its parameter count equals the argument count. It also
                // matches when no arguments are given and it takes two parameters, as an event
                // handler does. The first match is used, so overloads with the same count are not
                // told apart.
                MethodInfo method = type.GetMethods(All | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name
                    && (m.GetParameters().Length == args.Length || (args.Length == 0 && m.GetParameters().Length == 2)));
                if (method != null)
                {
                    // A handler called with no arguments receives a null sender and
                    // EventArgs.Empty, e.g. x_Click(null, EventArgs.Empty).
                    object[] actual = args.Length == 0 && method.GetParameters().Length == 2 ? new object[] { null, EventArgs.Empty } : args;
                    try
                    {
                        return method.Invoke(method.IsStatic ? null : target, actual);
                    }
                    catch (TargetInvocationException ex)
                    {
                        // Rethrows the handler's own exception with its original stack, so tests
                        // see its real type rather than TargetInvocationException.
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                        throw;
                    }
                }
            }
            throw new MissingMethodException(target.GetType().Name, name);
        }

        /// <summary>
        /// Runs the action and answers each modal window it opens with the given result, returning
        /// what each showed: the window's type, caption and texts.
        /// </summary>
        public static List<string> Answering(DialogResult answer, Action action)
        {
            // Setting DialogResult on a modal form closes it and makes ShowDialog return that
            // value.
            return Answering(form => form.DialogResult = answer, action);
        }

        /// <summary>Runs the action and chooses the path in the file dialog it opens.</summary>
        public static List<string> ChoosingFile(FileDialog dialog, string path, Action action)
        {
            return Answering(form =>
            {
                // Ignores the form passed in and works on the given dialog: types the path into
                // its file name box and clicks its open/save button.
                Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Field<Button>(dialog, "openSaveButton").PerformClick();
            }, action);
        }

        public static List<string> Answering(Action<Form> answer, Action action)
        {
            var shown = new List<string>();
            // Only windows opened during the action get answered. Each handled form is added to
            // this set, so it is answered only once while the timer keeps ticking.
            var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            // Keeps the first failure. Every later window is cancelled.
            Exception failed = null;
            // Disposing the timer once the action returns stops the ticks, so windows opened after
            // that are not answered.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Copies the list, because answering a form closes it and changes OpenForms
                    // during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Skips modeless windows, such as a main form, and forms not yet shown.
                        if (!before.Contains(form) && form.Modal && form.Visible)
                        {
                            before.Add(form);
                            shown.Add(Describe(form));
                            // A failure while answering closes the window and fails the test, rather than leaving it open.
                            try { if (failed == null) answer(form); else form.DialogResult = DialogResult.Cancel; }
                            catch (Exception ex) { failed = failed ?? ex; form.DialogResult = DialogResult.Cancel; }
                        }
                    }
                };
                timer.Start();
                // Ticks run only while messages are pumped, as ShowDialog does. An action that
                // opens no modal window returns an empty list.
                action();
            }
            // Rethrown after the timer is gone, with the original stack kept.
            if (failed != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failed).Throw();
            return shown;
        }

        private static string Describe(Form form)
        {
            // Without DeclaredOnly this takes the form type's own fields plus inherited public and
            // protected ones, keeping only non-empty strings.
            var texts = form.GetType().GetFields(All).Where(f => f.FieldType == typeof(string))
                .Select(f => (string)f.GetValue(form)).Where(v => !string.IsNullOrEmpty(v)).ToList();
            // An explicit stack walks every nested control without recursion. The order is not the
            // on-screen order, so tests search the result with Contains or StartsWith.
            var controls = new Stack<Control>(form.Controls.Cast<Control>());
            while (controls.Count > 0)
            {
                Control control = controls.Pop();
                if (!string.IsNullOrEmpty(control.Text)) texts.Add(control.Text);
                foreach (Control child in control.Controls) controls.Push(child);
            }
            // Gives "Type|Caption|text|text…", e.g. a string starting "AskUnprotected|", which
            // tests match by prefix.
            return string.Format("{0}|{1}|{2}", form.GetType().Name, form.Text, string.Join("|", texts));
        }
    }
}
