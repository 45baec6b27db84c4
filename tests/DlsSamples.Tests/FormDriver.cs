using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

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

        /// <summary>
        /// Checks that a camera image is the projected one as the stand-in's camera sees it: the
        /// nearest projector pixel, mapped to 0..max at LED 50, then shown as value * 256 / (max + 1).
        /// </summary>
        public static void AssertSeen(Image projector, Image camera, Size size, int max)
        {
            Assert.Equal(size, camera.Size);
            for (int y = 0; y < size.Height; y += 7)
                for (int x = 0; x < size.Width; x += 5)
                {
                    int value = Grey(projector, x * projector.Width / size.Width, y * projector.Height / size.Height) * max * 50 / 25500;
                    Assert.Equal(value * 256 / (max + 1), Grey(camera, x, y));
                }
        }

        /// <summary>
        /// DlsAlloc, as both programs do it: the device's limits reach the up-downs.
        /// </summary>
        public void AssertAllocInquires(bool camera2)
        {
            Click("buttonDlsAlloc_Click");
            Assert.Equal("DlsInquire: DLS_STATUS_OK", Status);
            Assert.Equal(33333, UpDown("numericUpDownExposureTime").Value);
            Assert.Equal(480, UpDown("numericUpDownGain").Maximum);
            Assert.Equal(camera2, Pane("pictureBoxCamera2").Visible);
        }

        public void AssertSecondFreeFails()
        {
            Click("buttonDlsAlloc_Click");
            Click("buttonDlsFree_Click");
            Assert.Equal("DlsFree: DLS_STATUS_OK", Status);
            Click("buttonDlsFree_Click");
            Assert.NotEqual("DlsFree: DLS_STATUS_OK", Status);
        }

        public void Dispose()
        {
            Click("buttonDlsFree_Click");
            Form.Dispose();
            Environment.SetEnvironmentVariable("DLS_STUB_CAMERAS", null);
        }
    }
}
