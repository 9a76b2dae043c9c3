using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;
using QUADATIA.UI.Controls;
using ElviTor.Tests.Receiver;

namespace ElviTor.Tests.Jobs
{
    /// <summary>
    /// Reaches a screen's controls and handlers, and answers the dialogs it shows, as the
    /// Screens tests do; Use puts a receiver where the program keeps its own.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object o, string field)
        {
            Type t = o.GetType();
            while (t.GetField(field, Any | BindingFlags.DeclaredOnly) == null)
                t = t.BaseType;
            return (T)t.GetField(field, Any | BindingFlags.DeclaredOnly).GetValue(o);
        }

        public static object Call(object o, string method, params object[] args)
        {
            Type t = o.GetType();
            while (t.GetMethod(method, Any | BindingFlags.DeclaredOnly) == null)
                t = t.BaseType;
            return t.GetMethod(method, Any | BindingFlags.DeclaredOnly).Invoke(o, args);
        }

        public static void Click(object o, string handler)
        {
            Call(o, handler, null, EventArgs.Empty);
        }

        public static void Box(object o, string field, double value)
        {
            Get<QUADATIATextBox>(o, field).data = value;
        }

        /// <summary>
        /// Runs act; each message box it shows is answered with box, each other dialog by answer.
        /// Returns the texts of the message boxes.
        /// </summary>
        public static List<string> Dialogs(Action act, DialogResult box = DialogResult.OK, Action<Form> answer = null)
        {
            List<string> boxes = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            EventHandler idle = delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (!f.Visible || !f.Modal || !seen.Add(f))
                        continue;
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        boxes.Add((string)f.GetType().GetField("msgbox_text", Any).GetValue(f));
                        f.DialogResult = box;
                    }
                    else if (answer != null)
                        answer(f);
                }
            };
            Application.Idle += idle;
            try
            {
                act();
            }
            finally
            {
                Application.Idle -= idle;
            }
            return boxes;
        }

        /// <summary>
        /// Asks the receiver from another thread while this one goes on serving the screens'
        /// updates, which the receiver's reading waits for.
        /// </summary>
        public static T Ask<T>(Func<T> question)
        {
            T answer = default(T);
            System.Threading.Thread t = new System.Threading.Thread(() => answer = question());
            t.Start();
            while (t.IsAlive)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return answer;
        }

        /// <summary>
        /// Connects to the stand-in as the program's receiver until disposed, and asks for the
        /// logs the connect menu asks for. The registration check (Program.GetTime) is not
        /// subscribed: this is the state it leaves for a receiver still registered.
        /// </summary>
        public static IDisposable Use(StandIn receiver, bool overTcp = false)
        {
            DallaRia old = Document.EnvironmentSet.Gps;
            DallaRia gps = receiver.Connect(overTcp);
            Document.EnvironmentSet.Gps = gps;
            gps.DataAnalyzer.MixLog(new[]
            {
                new RequestLog(LogData.Version, LogType.OnChanged, 1, false),
                new RequestLog(LogData.RtkPosition, LogType.OnChanged, 1, false),
                new RequestLog(LogData.TrackSat, LogType.OnTime, 1, false)
            });
            return new Restore(() =>
            {
                Document.EnvironmentSet.Gps = old;
                gps.Close();
            });
        }

        class Restore : IDisposable
        {
            readonly Action undo;

            public Restore(Action undo)
            {
                this.undo = undo;
            }

            public void Dispose()
            {
                undo();
            }
        }
    }
}
