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
            // A Windows Forms timer ticks on this thread's message loop, so it runs while a
            // message box's modal loop pumps messages.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // Copied first, because closing a form removes it from Application.OpenForms
                // during the loop.
                foreach (Form form in new List<Form>(OpenForms()))
                {
                    if (form.GetType().Name != "MessageBoxForm") continue;
                    // msgbox_text is a private field of the box class. When it is absent, the form
                    // caption is recorded instead.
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

        /// <summary>A toolbar item (also one of a drop-down button) of the form.</summary>
        public static ToolStripItem FindToolItem(Control Root, string Name)
        {
            // A ToolStrip is searched through its items. Any other control is searched through its
            // children, depth first. The first match wins, and null means none.
            ToolStrip strip = Root as ToolStrip;
            if (strip != null) return FindToolItem(strip.Items, Name);
            foreach (Control child in Root.Controls)
            {
                ToolStripItem item = FindToolItem(child, Name);
                if (item != null) return item;
            }
            return null;
        }

        private static ToolStripItem FindToolItem(ToolStripItemCollection Items, string Name)
        {
            foreach (ToolStripItem item in Items)
            {
                ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
                ToolStripItem found = item.Name == Name ? item : dropDown == null ? null : FindToolItem(dropDown.DropDownItems, Name);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Runs the action once on the first open form of that class, from a timer (so also within a modal dialog's loop);
        /// a failing action closes the form, so that the test goes on to its checks.</summary>
        public static Timer WhenShown(string FormClass, Action<Form> Act)
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in OpenForms())
                {
                    if (form.GetType().Name != FormClass || !form.Visible) continue;
                    // Stopped before Act, so a later tick cannot run Act again while Act itself
                    // waits in a modal loop.
                    timer.Stop();
                    try { Act(form); }
                    catch (Exception) { form.Close(); }
                    // Returning here stops the enumeration, which Act may have changed by closing
                    // or opening forms.
                    return;
                }
            };
            timer.Start();
            return timer;
        }

        private static IEnumerable<Form> OpenForms()
        {
            foreach (Form form in Application.OpenForms) yield return form;
        }
    }
}
