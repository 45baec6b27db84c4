using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DlsSamples.Tests
{
    /// <summary>
    /// Shows a real DlsForm and works it as a user does: through its own handlers and controls.
    /// The device is one stand-in shared by all tests, so it is freed first.
    /// </summary>
    public sealed class FormDriver : IDisposable
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        public readonly Form Form;

        public FormDriver(Form form, string cameras = null)
        {
            Environment.SetEnvironmentVariable("DLS_STUB_CAMERAS", cameras);
            Form = form;
            Form.Show();
            Click("buttonDlsFree_Click");
        }

        public T Get<T>(string field)
        {
            return (T)Form.GetType().GetField(field, Members).GetValue(Form);
        }

        public object Call(string method, params object[] args)
        {
            return Form.GetType().GetMethod(method, Members).Invoke(Form, args);
        }

        public void Click(string handler)
        {
            Call(handler, Form, EventArgs.Empty);
        }

        /// <summary>
        /// Runs a handler and closes the MessageBox it opens, so that the test goes on.
        /// </summary>
        public void ClickClosingMessageBox(string handler)
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                    if (open != Form) { open.Close(); timer.Stop(); break; }
            };
            timer.Start();
            Click(handler);
            timer.Dispose();
        }

        public string Status { get { return Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text; } }
        public string Status2 { get { return Get<ToolStripStatusLabel>("toolStripStatusLabel2").Text; } }
        public PictureBox Pane(string name) { return Get<PictureBox>(name); }
        public NumericUpDown UpDown(string name) { return Get<NumericUpDown>(name); }
        public CheckBox CheckBox(string name) { return Get<CheckBox>(name); }

        public static int Grey(Image image, int x, int y)
        {
            return ((Bitmap)image).GetPixel(x, y).R;
        }

        public void Dispose()
        {
            Click("buttonDlsFree_Click");
            Form.Dispose();
            Environment.SetEnvironmentVariable("DLS_STUB_CAMERAS", null);
        }
    }
}
