using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ElviTor.Tests.Jobs.Setting
{
    /// <summary>
    /// Drives a screen the way its buttons do (the handler the designer wires) and answers the
    /// modal dialogs it opens from inside their own message loop.
    /// </summary>
    static class ScreenDriver
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object o, string field)
        {
            return Ui.Get<T>(o, field);
        }

        public static void SetField(object o, string field, object value)
        {
            o.GetType().GetField(field, Any).SetValue(o, value);
        }

        public static object Call(object o, string method, params object[] args)
        {
            return Ui.Call(o, method, args);
        }

        public static void Click(object o, string handler)
        {
            Ui.Click(o, handler);
        }

        /// <summary>Answers the next visible modal form of type T.</summary>
        public static void Answer<T>(Action<T> act) where T : Form
        {
            Answer(f => f is T, f => act((T)f));
        }

        /// <summary>Takes the text of the next message box and closes it with OK.</summary>
        public static void AnswerMessage(Action<string> read)
        {
            AnswerMessage(read, DialogResult.OK);
        }

        public static void AnswerMessage(Action<string> read, DialogResult answer)
        {
            Answer(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                read((string)f.GetType().GetField("msgbox_text", Any).GetValue(f));
                f.DialogResult = answer;
            });
        }

        static void Answer(Func<Form, bool> match, Action<Form> act)
        {
            EventHandler idle = null;
            idle = delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (dialog != null)
                {
                    Application.Idle -= idle;
                    act(dialog);
                }
            };
            Application.Idle += idle;
        }
    }
}
