using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace WFPClient.Tests
{
    /// <summary>
    /// Runs UI code of the plug-in in a test: message boxes it shows are read and closed,
    /// so a modal dialog does not stop the test.
    /// </summary>
    public static class UiTestHelper
    {
        /// <summary>
        /// Runs the action with a timer that closes every message box shown meanwhile, and returns their texts.
        /// </summary>
        public static List<string> CloseMessageBoxes(Action action)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in new List<Form>(OpenForms()))
                {
                    if (form.GetType().Name != "MessageBoxForm") continue;
                    FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    texts.Add(field == null ? form.Text : (string)field.GetValue(form));
                    form.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        private static IEnumerable<Form> OpenForms()
        {
            foreach (Form form in Application.OpenForms) yield return form;
        }
    }
}
