using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MyLibrary.Tests
{
    /// <summary>The tests that make WinForms controls run one at a time.</summary>
    [CollectionDefinition("UI", DisableParallelization = true)]
    public class UiCollection { }

    /// <summary>Drives forms as a user would: their own handlers, and answers to the dialogs they open.</summary>
    static class Ui
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Call(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethods(All).First(x => x.Name == method && x.GetParameters().Length == args.Length);
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        public static T Get<T>(object target, string field)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(field, All);
                if (f != null) return (T)f.GetValue(target);
            }
            throw new MissingFieldException(field);
        }

        /// <summary>Answers the next modal dialog (a form other than those open now) once it shows.</summary>
        public static void Answer(Action<Form> answer)
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f) && f.Visible);
                if (dialog == null) return;
                timer.Stop();
                answer(dialog);
            };
            timer.Start();
        }

        /// <summary>The text of a message box, read from the form Mono shows it in.</summary>
        public static string MessageText(Form box)
        {
            return box.GetType().GetFields(All).Where(f => f.FieldType == typeof(string))
                .Select(f => (string)f.GetValue(box)).FirstOrDefault(v => v != null && v != box.Text) ?? box.Text;
        }

        public static void Type(Form dialog, string control, string text)
        {
            dialog.Controls.Find(control, true).Single().Text = text;
        }

        public static void Ok(Form dialog)
        {
            dialog.DialogResult = DialogResult.OK;
        }
    }
}
