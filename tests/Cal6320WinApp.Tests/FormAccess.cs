using System;
using System.Reflection;
using System.Windows.Forms;

namespace Cal6320WinApp.Tests
{
    /// <summary>
    /// Reaches a form's private controls and handlers, and answers the message boxes it shows; runs
    /// an action under a culture with a decimal comma.
    /// </summary>
    static class FormAccess
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null) return (T)f.GetValue(owner);
                PropertyInfo p = t.GetProperty(name, Any);
                if (p != null) return (T)p.GetValue(owner, null);
            }
            throw new MissingMemberException(owner.GetType().Name, name);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, Any).Invoke(owner, args);
        }

        public static void Invoke(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, Any).Invoke(owner, new object[] { owner, EventArgs.Empty });
        }

        /// <summary>
        /// Runs the action with the thread's culture set to one whose decimal separator is a comma.
        /// </summary>
        public static void UnderCommaCulture(Action action)
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try { action(); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        }

        /// <summary>
        /// Runs the action; every message box it opens is closed at once, and its texts are returned.
        /// Every other dialog it shows is handed to `dialog` until the dialog closes or hides.
        /// </summary>
        public static string AnsweringMessageBoxes(Action action, Action<Form> dialog = null)
        {
            string shown = "";
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Name.Contains("MessageBox"))
                    {
                        // Mono draws the message itself; it keeps the text in a field.
                        foreach (FieldInfo field in f.GetType().GetFields(Any))
                            if (field.FieldType == typeof(string)) shown += field.GetValue(f) + "\n";
                        f.Close();
                        return;
                    }
                }
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Modal && f.Visible && dialog != null)
                    {
                        dialog(f);
                        return;
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return shown;
        }
    }
}
