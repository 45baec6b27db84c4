/*
 * A form that drives a DLS device through DlsImport calls on handle 1, in the order DlsAlloc,
 * DlsPrepare, DlsStart, DlsGet, DlsHalt and DlsFree, each started by its own button. Frames
 * dropped on the projector pane are appended to a set of lists kept index for index: projector
 * images, their names, the camera images of each camera and the camera image names, with the
 * 1-based frame number control as their shared cursor. DlsAlloc must succeed first, since it fills
 * the projector frame size that DlsPrepare uses to scale each frame to 8-bit grey and pack the
 * frames into one buffer. DlsPrepare records which frames it sent, and DlsGet turns the returned
 * sensor values back into grey bitmaps for those frames that are still listed, skipping any
 * deleted since.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace Dls_Sequence_Sample
{
    public partial class DlsForm : Form
    {
        /// <summary>
        /// Projector pixels for DlsPrepare, one byte per pixel, with frame i starting at i × Width
        /// × Height; sized in the DlsPrepare handler and filled by convertImage.
        /// </summary>
        private byte[] m_ImageData;
        /// <summary>
        /// Projector frame size from DlsAlloc; its Width and Height size the buffer and set the
        /// scaling target in convertImage.
        /// </summary>
        private DlsImport.tDlsFrameInfo m_ProjectorFrameInfo;
        /// <summary>
        /// Projector frames in display order; the frame number control is a 1-based index into this
        /// list.
        /// </summary>
        private List<Image> m_Image;

        /// <summary>
        /// The number of frames in the last prepared sequence that are still listed. Frames with a
        /// 1-based number at or below it have camera images.
        /// </summary>
        private int m_CamImageCount;
        /// <summary>
        /// The frames of the last prepared sequence, deleted ones included: the device sends a
        /// camera image for each of them.
        /// </summary>
        private List<Image> m_PreparedImages;
        /// <summary>
        /// File names without extension, one per entry of m_Image; copied into m_CamImageNames by
        /// DlsGet.
        /// </summary>
        private List<String> m_ImageNames;
        /// <summary>
        /// Set to true only by DlsAlloc when the second sensor answers its inquiry, and cleared
        /// only by a successful DlsFree; it gates every second-camera call and display.
        /// </summary>
        private bool m_SecondCamera;
        /// <summary>
        /// Camera 1 bitmaps by frame index: after a drop the new entries share one white
        /// placeholder, and after DlsGet there is one per prepared frame that is still listed.
        /// </summary>
        private List<Image> m_CamImages;
        private List<Image> m_Cam2Images;
        private List<String> m_CamImageNames;
        /// <summary>
        /// Name of the frame shown in the camera panes; it names the temporary PNG written when a
        /// pane is dragged, and while it is null or empty no drag starts.
        /// </summary>
        private String m_CamImageName;

        /// <summary>
        /// Dispose resources
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The standard designer pattern: components are released only on an explicit Dispose,
            // not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public DlsForm()
        {
            InitializeComponent();
            toolStripStatusLabel1.Text = "";
            toolStripStatusLabel2.Text = "";
            // These set starting ranges and values before any device is allocated; DlsAlloc later
            // replaces the gain maximum (480 from the designer) and the exposure minimum with
            // values read from the device.
            numericUpDownLed.Maximum = 100;
            numericUpDownExposureTime.Maximum = 10000000;
            numericUpDownGain.Value = 0;
            numericUpDownLed.Value = 50;
            numericUpDownExposureTime.Value = 0;
            // Dropping files on the projector pane is the only way the shown code loads frames.
            pictureBoxProjector.AllowDrop = true;
            pictureBoxProjector.DragEnter += new DragEventHandler(PictureBoxProjector_DragEnter);
            pictureBoxProjector.DragDrop += new DragEventHandler(PictureBoxProjector_DragDrop);
            pictureBoxProjector.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBoxCamera.MouseDown += new MouseEventHandler(pictureBoxCamera_MouseDown);
            pictureBoxCamera.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBoxCamera2.MouseDown += new MouseEventHandler(pictureBoxCamera2_MouseDown);
            pictureBoxCamera2.SizeMode = PictureBoxSizeMode.Zoom;
            m_Image = new List<Image>();
            m_ImageNames = new List<String>();
            m_CamImages = new List<Image>();
            m_Cam2Images = new List<Image>();
            m_CamImageNames = new List<String>();
            m_PreparedImages = new List<Image>();
        }


        private void PictureBoxProjector_DragEnter(object sender, DragEventArgs e)
        {
            // Copy is offered only for a file list whose source allows copying; anything else is
            // refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop) &&
                (e.AllowedEffect & DragDropEffects.Copy) != 0)
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void PictureBoxProjector_DragDrop(object sender, DragEventArgs e)
        {
            var cwc = new CWaitCursor();
            string[] files;
            PictureBox pb = (PictureBox)sender;
            files = (string[])e.Data.GetData(DataFormats.FileDrop, true);
            // One white 1920×1200 bitmap is made per drop and the same instance is added to both
            // camera lists for every new frame, so those slots have something to show until DlsGet
            // replaces them.
            int w = 1920;
            int h = 1200;
            Image placeholder = new Bitmap(w, h, PixelFormat.Format24bppRgb);
            Graphics graph = Graphics.FromImage(placeholder);
            graph.FillRectangle(Brushes.White, 0, 0, w, h);
            graph.Dispose();
            pb.Load(files[0]);

            // New frames are appended after those already listed, and empty names keep
            // m_CamImageNames aligned with m_Image.
            for (int i = 0; i < files.Count(); i++)
            {
                m_Image.Add(Image.FromFile(files[i]));
                m_ImageNames.Add(Path.GetFileNameWithoutExtension(files[i]));
                m_CamImages.Add(placeholder);
                m_Cam2Images.Add(placeholder);
                m_CamImageNames.Add("");
            }
            pictureBoxProjector.Image = m_Image.Last();
            pictureBoxCamera.Image = m_CamImages.Last();
            pictureBoxCamera2.Image = m_Cam2Images.Last();

            // The range becomes 1..count and the last frame is selected; a changed Value raises
            // ValueChanged, which refreshes the panes.
            numericUpDownFrameNumber.Minimum = 1;
            numericUpDownFrameNumber.Maximum = m_Image.Count;
            numericUpDownFrameNumber.Value = numericUpDownFrameNumber.Maximum;
        }

        // Handle mouse down on on the camera picture boxes
        private void pictureBoxCamera_MouseDown(object sender, MouseEventArgs e)
        {
            // Writes the displayed image, rotated if so shown, to the temp folder as a PNG named
            // from the frame name, then starts a copy drag of that file so it can be dropped
            // outside the form.
            if (m_CamImageName != null && ("" != m_CamImageName))
            {
                PictureBox pb = pictureBoxCamera;
                DataObject dataObject = new DataObject();
                if (pb.Image != null)
                {
                    String temp_image_file_name = Path.GetTempPath() + m_CamImageName + "_Camera1_Out.png";
                    pb.Image.Save(temp_image_file_name);
                    StringCollection droplist = new StringCollection();
                    droplist.Add(temp_image_file_name);
                    dataObject.SetFileDropList(droplist);
                    Control c = new Control();
                    c.DoDragDrop(dataObject, DragDropEffects.Copy);
                }
            }
        }

        /// <summary>
        /// Same as the camera 1 handler, but for the second pane, with a "_Camera2_Out" file name.
        /// </summary>
        private void pictureBoxCamera2_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_CamImageName != null && ("" != m_CamImageName))
            {
                PictureBox pb = pictureBoxCamera2;
                DataObject dataObject = new DataObject();
                if (pb.Image != null)
                {
                    String temp_image_file_name = Path.GetTempPath() + m_CamImageName + "_Camera2_Out.png";
                    pb.Image.Save(temp_image_file_name);
                    StringCollection droplist = new StringCollection();
                    droplist.Add(temp_image_file_name);
                    dataObject.SetFileDropList(droplist);
                    Control c = new Control();
                    c.DoDragDrop(dataObject, DragDropEffects.Copy);
                }
            }
        }


        /// <summary>
        /// Get error message from result values
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        private string DlsErrorString(DlsImport.Result result)
        {
            // Formatting an enum value yields its member name, or its number when the value has no
            // name.
            return string.Format("{0}", result);
        }

        /// <summary>
        /// Handle click on the DlsAlloc button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDlsAlloc_Click(object sender, EventArgs e)
        {
            // Allocates the device, reads its limits, frame sizes and whether a second sensor
            // answers, then fits the controls to them; every failure calls DlsFree(1) and returns,
            // leaving the controls unchanged.
            var cwc = new CWaitCursor();
            int min_frame_time = 0;
            int min_exposure = 0;
            int max_gain = 0;
            uint[] handles = null;
            DlsImport.Result result = DlsImport.Result.DLS_STATUS_OK;
            DlsImport.tDlsFrameInfo frameInfo2 = new DlsImport.tDlsFrameInfo();

            // The handles array is passed by reference, and each later call in this form uses
            // handle 1.
            result = DlsImport.Alloc(0, 0, ref handles);
            if (result != DlsImport.Result.DLS_STATUS_OK)
            {
                toolStripStatusLabel1.Text = "DlsAlloc: " + DlsErrorString(result);
                DlsImport.Free(1);
                return;
            }

            result = DlsImport.Inquire(1, DlsImport.DlsControlCodes.DLS_MINIMUM_FRAME_TIME, ref min_frame_time);
            if (result != DlsImport.Result.DLS_STATUS_OK)
            {
                toolStripStatusLabel1.Text = "DlsInquire: " + DlsErrorString(result);
                DlsImport.Free(1);
                return;
            }

            result = DlsImport.Inquire(1, DlsImport.DlsControlCodes.DLS_MINIMUM_EXPOSURE_TIME, ref min_exposure);
            if (result != DlsImport.Result.DLS_STATUS_OK)
            {
                toolStripStatusLabel1.Text = "DlsInquire: " + DlsErrorString(result);
                DlsImport.Free(1);
                return;
            }

            result = DlsImport.Inquire(1, DlsImport.DlsControlCodes.DLS_MAXIMUM_SENSOR_GAIN, ref max_gain);
            if (result != DlsImport.Result.DLS_STATUS_OK)
            {
                toolStripStatusLabel1.Text = "DlsInquire: " + DlsErrorString(result);
                DlsImport.Free(1);
                return;
            }

            // The projector frame size read here is kept for DlsPrepare and convertImage.
            result = DlsImport.Inquire_ProjectorImageInfo(1, ref m_ProjectorFrameInfo);
            if (result != DlsImport.Result.DLS_STATUS_OK)
            {
                toolStripStatusLabel1.Text = "DlsInquire: " + DlsErrorString(result);
                DlsImport.Free(1);
                return;
            }

            result = DlsImport.Inquire_Sensor2ImageInfo(1, ref frameInfo2);
            if (result != DlsImport.Result.DLS_STATUS_OK)
            {
                // DLS_STATUS_NOT_ONLINE for the second sensor means there is no second camera, so
                // it is not an error; any other failure aborts.
                if (DlsImport.Result.DLS_STATUS_NOT_ONLINE != result)
                {
                    toolStripStatusLabel1.Text = "DlsInquire: " + DlsErrorString(result);
                    DlsImport.Free(1);
                    return;
                }
                else
                {
                    // Reset so the status label reports OK rather than the not-online code.
                    result = DlsImport.Result.DLS_STATUS_OK;
                }
            }
            else
            {
                m_SecondCamera = true;
            }

            toolStripStatusLabel1.Text = "DlsInquire: " + DlsErrorString(result);
            // NumericUpDown keeps Value within Minimum..Maximum, so Minimum is set before Value
            // and the minimum frame time is checked against the new range.
            numericUpDownGain.Maximum = max_gain;
            numericUpDownExposureTime.Minimum = min_exposure;
            numericUpDownExposureTime.Value = min_frame_time;

            // Shows or hides the second pane and its rotate box to match the inquiry result.
            if (m_SecondCamera)
            {
                pictureBoxCamera2.Visible = true;
                checkBox2Rotate180.Enabled = true;
            }
            else
            {
                pictureBoxCamera2.Visible = false;
                checkBox2Rotate180.Enabled = false;
            }

            return;
        }

        /// <summary>
        /// Handle click on the DlsFree button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDlsFree_Click(object sender, EventArgs e)
            {
            var cwc = new CWaitCursor();
            DlsImport.Result status;

            // On success the second-camera flag is cleared; the second pane and its checkbox stay
            // as DlsAlloc left them.
            status = DlsImport.Free(1);
            toolStripStatusLabel1.Text = "DlsFree: " + DlsErrorString(status);
            if (status == DlsImport.Result.DLS_STATUS_OK)
            {
                m_SecondCamera = false;
            }
            return;
        }


        /// <summary>
        /// Handle click on the DlsPrepare button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDlsConvert_Click(object sender, EventArgs e)
        {
            // Sends LED, gain and exposure to the device, converts all listed frames into
            // m_ImageData and calls DlsPrepare; the settings are read from the controls once, and
            // any failed Control call returns before the buffer is built.
            var cwc = new CWaitCursor();
            DlsImport.Result status;
            int continuous;
            int gainValue = (int)numericUpDownGain.Value;
            int ledValue = (int)numericUpDownLed.Value;
            int exposureValue = (int)numericUpDownExposureTime.Value;

            if (m_Image == null || m_Image.Count == 0) 
            {
                MessageBox.Show("No image loaded.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                toolStripStatusLabel1.Text = "No image loaded.";
                return;
            }

            status = DlsImport.Control(1, DlsImport.DlsControlCodes.DLS_LED_BRIGHTNESS, ref ledValue);
            if (status != DlsImport.Result.DLS_STATUS_OK)
            {
                toolStripStatusLabel1.Text = "DlsControl: " + DlsErrorString(status);
                return;
            }

            status = DlsImport.Control(1, DlsImport.DlsControlCodes.DLS_SENSOR_GAIN, ref gainValue);
            if (status != DlsImport.Result.DLS_STATUS_OK)
            {
                toolStripStatusLabel1.Text = "DlsControl: " + DlsErrorString(status);
                return;
            }
            // The second sensor gets the same gain value as the first.
            if (m_SecondCamera)
            {
                status = DlsImport.Control(1, DlsImport.DlsControlCodes.DLS_SENSOR2_GAIN, ref gainValue);
                if (status != DlsImport.Result.DLS_STATUS_OK)
                {
                    toolStripStatusLabel1.Text = "DlsControl: " + DlsErrorString(status);
                    return;
                }
            }


            status = DlsImport.Control(1, DlsImport.DlsControlCodes.DLS_EXPOSURE_TIME, ref exposureValue);
            if (status != DlsImport.Result.DLS_STATUS_OK)
            {
                toolStripStatusLabel1.Text = "DlsControl: " + DlsErrorString(status);
                return;
            }

            //allocate buffer for images
            try
            {
                // One byte per projector pixel per frame: for example 3 frames at 1280×800 need
                // 3,072,000 bytes. An allocation that fails, including one whose int size wraps to
                // a negative number, is reported and stops before DlsPrepare.
                m_ImageData = new byte[m_Image.Count * m_ProjectorFrameInfo.Width * m_ProjectorFrameInfo.Height];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                toolStripStatusLabel1.Text = ex.Message;
                return;
            }

            convertImage();

            // The checkbox is passed to DlsPrepare as 1 or 0.
            if (checkBoxContinuous.Checked)
            {
                continuous = 1;
            }
            else
            {
                continuous = 0;
            }

            status = DlsImport.Prepare(1, m_Image.Count, ref m_ImageData, continuous);
            toolStripStatusLabel1.Text = "DlsPrepare: " + DlsErrorString(status);

            // These set how many frames Get expects and which frames have camera images. They
            // are set whatever status Prepare returned.
            m_CamImageCount = m_Image.Count;
            // A new list holding the same Image references, so later deletions from m_Image leave
            // it unchanged and convertCameraImages can tell by reference which prepared frames are
            // gone.
            m_PreparedImages = new List<Image>(m_Image);
            return;
        }

        // Convert, scale and copy image to buffer
        private unsafe void convertImage()
        {
            // Converts every entry of m_Image into grey bytes in m_ImageData, using two work
            // bitmaps of projector size that are reused for all frames.
            int pixelValue;
            double h_factor, v_factor, scale_factor;
            int newImWidth, newImHeight;
            int xShift, yShift;
            Bitmap originalImage = new Bitmap(m_ProjectorFrameInfo.Width, m_ProjectorFrameInfo.Height, PixelFormat.Format32bppRgb);
            Bitmap convertedImage = new Bitmap(m_ProjectorFrameInfo.Width, m_ProjectorFrameInfo.Height, PixelFormat.Format8bppIndexed);

            for (int iterator = 0; iterator < m_Image.Count; iterator++)
            {
                // A frame that already has the projector size is only converted to 32-bit pixels,
                // and the work bitmap is replaced by a copy of it.
                if (m_Image.ElementAt(iterator).Width == originalImage.Width && m_Image.ElementAt(iterator).Height == originalImage.Height)
                {
                    Rectangle cloneRect = new Rectangle(0, 0, m_ProjectorFrameInfo.Width, m_ProjectorFrameInfo.Height);
                    using (Bitmap clone = ((Bitmap)m_Image.ElementAt(iterator)).Clone(cloneRect, PixelFormat.Format32bppRgb))
                    {
                        originalImage.Dispose();
                        originalImage = new Bitmap(clone);
                    }
                }
                else
                {
                    // Otherwise the smaller of the two ratios keeps the aspect, and the frame is
                    // centred on black. Example: a 1920×1080 frame on a 1280×800 projector gives h
                    // 0.667 and v 0.741, so the scale is 0.667, the size 1280×720 and the shifts 0
                    // and 40.
                    h_factor = (double)m_ProjectorFrameInfo.Width / m_Image.ElementAt(iterator).Width;
                    v_factor = (double)m_ProjectorFrameInfo.Height / m_Image.ElementAt(iterator).Height;
                    scale_factor = (h_factor < v_factor) ? h_factor : v_factor;
                    newImWidth = Convert.ToInt32(m_Image.ElementAt(iterator).Width * scale_factor);
                    newImHeight = Convert.ToInt32(m_Image.ElementAt(iterator).Height * scale_factor);
                    xShift = Convert.ToInt32((m_ProjectorFrameInfo.Width - (m_Image.ElementAt(iterator).Width * scale_factor)) / 2);
                    yShift = Convert.ToInt32((m_ProjectorFrameInfo.Height - (m_Image.ElementAt(iterator).Height * scale_factor)) / 2);
                    Graphics g = Graphics.FromImage(originalImage);
                    // Clearing to black hides the previous frame and fills the borders left by the
                    // letterbox.
                    g.Clear(Color.Black);
                    // Draw the scaled image onto the canvas.
                    g.DrawImage(m_Image.ElementAt(iterator), xShift, yShift, newImWidth, newImHeight);
                    g.Dispose();
                }
                // Both bitmaps are read through their locked pixel memory, with the format each
                // bitmap already has; both formats read here use 4 bytes per pixel.
                BitmapData originalData = originalImage.LockBits(new Rectangle(0, 0, originalImage.Width, originalImage.Height), ImageLockMode.ReadOnly, originalImage.PixelFormat);
                BitmapData convertedData = convertedImage.LockBits(new Rectangle(0, 0, convertedImage.Width, convertedImage.Height), ImageLockMode.ReadWrite, convertedImage.PixelFormat);

                byte* imgOrgPtr = (byte*)originalData.Scan0.ToPointer();
                byte* imgConPtr = (byte*)convertedData.Scan0.ToPointer();

                for (int iRow = 0; iRow < m_ProjectorFrameInfo.Height; iRow++)
                {
                    for (int iCol = 0; iCol < m_ProjectorFrameInfo.Width; iCol++)
                    {
                        // Grey is the integer mean of the first three bytes of each 4-byte pixel,
                        // so (30, 60, 90) gives 60 and (10, 10, 11) gives 10; the fourth byte is
                        // ignored and the result never exceeds 255.
                        pixelValue = (imgOrgPtr[(4 * iCol) + 0] + imgOrgPtr[(4 * iCol) + 1] + imgOrgPtr[(4 * iCol) + 2]) / 3;
                        imgConPtr[iCol] = Convert.ToByte(pixelValue);
                    }
                    // Rows advance by Stride, not Width, because GDI+ rows can carry padding.
                    imgOrgPtr += originalData.Stride;
                    imgConPtr += convertedData.Stride;
                }

                imgConPtr = (byte*)convertedData.Scan0.ToPointer();
                // Frame i is copied to offset i × Width × Height, so frames sit back to back in
                // the order of m_Image.
                Marshal.Copy((IntPtr)imgConPtr, m_ImageData, iterator * m_ProjectorFrameInfo.Height * m_ProjectorFrameInfo.Width, m_ProjectorFrameInfo.Width * m_ProjectorFrameInfo.Height);

                originalImage.UnlockBits(originalData);
                convertedImage.UnlockBits(convertedData);
            }
            originalImage.Dispose();
            convertedImage.Dispose();
        }


        /// <summary>
        /// Handle click on the DlsStart button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDlsStart_Click(object sender, EventArgs e)
        {
            var cwc = new CWaitCursor();
            DlsImport.Result status;

            // Only reports the status; no form state changes.
            status = DlsImport.Start(1);
            toolStripStatusLabel1.Text = "DlsStart: " + DlsErrorString(status);
            return;
        }


        /// <summary>
        /// Handle click on the DlsGet button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDlsGet_Click(object sender, EventArgs e)
        {
            // Reads the camera images for the prepared sequence and rebuilds the camera lists from
            // them; frames deleted since DlsPrepare are skipped, so the lists line up with the
            // current m_Image.
            var cwc = new CWaitCursor();
            DlsImport.Result status;
            int maxSensorPixelValue = 0;
            int max2SensorPixelValue = 0;
            uint frameNumber = 0;
            UInt16[] camImageData;
            int imageOffset = 0;
            DlsImport.tDlsFrameInfo frameInfo = new DlsImport.tDlsFrameInfo();
            DlsImport.tDlsFrameInfo frameInfo2 = new DlsImport.tDlsFrameInfo();


            status = DlsImport.Inquire_SensorImageInfo(1, ref frameInfo);
            if (status != DlsImport.Result.DLS_STATUS_OK)
            {
                toolStripStatusLabel1.Text = "DlsInquire: " + DlsErrorString(status);
                return;
            }
            if (m_SecondCamera)
            {
                status = DlsImport.Inquire_Sensor2ImageInfo(1, ref frameInfo2);
                if (status != DlsImport.Result.DLS_STATUS_OK)
                {
                    toolStripStatusLabel2.Text = "DlsInquire: " + DlsErrorString(status);
                    return;
                }
            }
            // The buffer holds camera 1 data for every prepared frame first, then the camera 2
            // data; it is sized from m_PreparedImages, not m_Image, because the device returns an
            // image for every frame sent, deleted ones included.
            camImageData = new UInt16[m_PreparedImages.Count * ((frameInfo.Width * frameInfo.Height) + (frameInfo2.Stride * frameInfo2.Height))];
            // The maximum sensor value sets the scale used to map raw values to 0..255.
            status = DlsImport.Inquire(1, DlsImport.DlsControlCodes.DLS_MAXIMUM_SENSOR_PIXEL_VALUE, ref maxSensorPixelValue);
            if (status != DlsImport.Result.DLS_STATUS_OK)
            {
                toolStripStatusLabel1.Text = "DlsInquire: " + DlsErrorString(status);
                return;
            }
            if (m_SecondCamera)
            {
                status = DlsImport.Inquire(1, DlsImport.DlsControlCodes.DLS_MAXIMUM_SENSOR2_PIXEL_VALUE, ref max2SensorPixelValue);
                if (status != DlsImport.Result.DLS_STATUS_OK)
                {
                    toolStripStatusLabel1.Text = "DlsInquire: " + DlsErrorString(status);
                    return;
                }
            }

            // Status and frame number are shown even if the call failed.
            status = DlsImport.Get(1, ref camImageData, ref frameNumber);
            toolStripStatusLabel1.Text = "DlsGet: " + DlsErrorString(status);
            toolStripStatusLabel2.Text = "FrameNumber: " + string.Format("{0}", frameNumber);

            // Just return if error, don't display image
            if (status != DlsImport.Result.DLS_STATUS_OK)
            {
                return;
            }

            // The drop placeholder stands in both lists and may be on a pane, so it is kept.
            foreach (Image image in m_CamImages.Except(m_Cam2Images).Except(new[] { pictureBoxCamera.Image, pictureBoxCamera2.Image }))
            {
                image.Dispose();
            }
            // Refilled in prepared order with one bitmap per prepared frame that is still listed.
            m_CamImages.Clear();
            convertCameraImages(frameInfo, maxSensorPixelValue, imageOffset, camImageData, ref m_CamImages);

            if (m_SecondCamera)
            {
                foreach (Image image in m_Cam2Images.Except(m_CamImages).Except(new[] { pictureBoxCamera.Image, pictureBoxCamera2.Image }))
                {
                    image.Dispose();
                }
                m_Cam2Images.Clear();
                // Camera 2 data begins after all camera 1 frames: with 3 prepared frames of
                // 640×480 it starts at 921,600.
                imageOffset = m_PreparedImages.Count * (frameInfo.Width * frameInfo.Height);
                convertCameraImages(frameInfo2, max2SensorPixelValue, imageOffset, camImageData, ref m_Cam2Images);
            }

            // Names come from the current frames, which now match the rebuilt camera lists index
            // for index.
            m_CamImageNames = new List<String>(m_ImageNames);

            // Adjust frame name
            m_CamImageName = m_CamImageNames.ElementAt((int)numericUpDownFrameNumber.Value - 1);

            // Show last frame in picturebox, if we have an image
            if (m_CamImageCount >= (int)numericUpDownFrameNumber.Value)
            {
                pictureBoxCamera.Image = (Image)m_CamImages.ElementAt((int)numericUpDownFrameNumber.Value - 1).Clone();
                if (checkBoxRotate180.Checked)
                {
                    pictureBoxCamera.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                }

                if (m_SecondCamera)
                {
                    pictureBoxCamera2.Image = (Image)m_Cam2Images.ElementAt((int)numericUpDownFrameNumber.Value - 1).Clone();
                    if (checkBox2Rotate180.Checked)
                    {
                        pictureBoxCamera2.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    }
                }
            }
        }

        // Convert the camera pixel values of each captured frame to a grey bitmap
        private unsafe void convertCameraImages(DlsImport.tDlsFrameInfo frameInfo, int maxSensorPixelValue, int imageOffset, UInt16[] camImageData, ref List<Image> camImages)
        {
            // Maps 0..maxSensorPixelValue onto 0..255, as in the snapshot sample.
            double byteFactor = (double)256 / (maxSensorPixelValue + 1);

            // The index runs over prepared frames so raw data is read from each frame's original
            // slot. Example: with A, B and C prepared and B deleted, B is skipped, and C is read
            // from imageOffset + 2 × W × H and added second, matching its place in m_Image.
            for (int iterator = 0; iterator < m_PreparedImages.Count; iterator++)
            {
                // A frame deleted since Prepare is still sent, but gets no camera image.
                if (!m_Image.Contains(m_PreparedImages[iterator]))
                {
                    continue;
                }
                // Each grey value is written to all three bytes of a 24-bit pixel; rows advance by
                // Stride.
                Bitmap camImage = new Bitmap(frameInfo.Width, frameInfo.Height, PixelFormat.Format24bppRgb);
                BitmapData camData = camImage.LockBits(new Rectangle(0, 0, camImage.Width, camImage.Height), ImageLockMode.WriteOnly, camImage.PixelFormat);
                byte* camPtr = (byte*)camData.Scan0.ToPointer();
                int frameOffset = imageOffset + iterator * frameInfo.Width * frameInfo.Height;

                for (int iRow = 0; iRow < frameInfo.Height; iRow++)
                {
                    for (int iCol = 0; iCol < frameInfo.Width; iCol++)
                    {
                        // With a maximum of 4095 the factor is 0.0625, so 4095 becomes 255 and
                        // 2048 becomes 128.
                        byte grey = (byte)Math.Floor(camImageData[frameOffset + iRow * frameInfo.Width + iCol] * byteFactor);
                        camPtr[(3 * iCol) + 0] = grey;
                        camPtr[(3 * iCol) + 1] = grey;
                        camPtr[(3 * iCol) + 2] = grey;
                    }
                    camPtr += camData.Stride;
                }

                camImage.UnlockBits(camData);
                camImages.Add(camImage);
            }
        }


        /// <summary>
        /// Handle click on the DlsHalt button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDlsHalt_Click(object sender, EventArgs e)
        {
            var cwc = new CWaitCursor();
            DlsImport.Result status;

            // The frame number label is cleared along with the halt.
            status = DlsImport.Halt(1);
            toolStripStatusLabel1.Text = "DlsHalt: " + DlsErrorString(status);
            toolStripStatusLabel2.Text = "";
            return;
        }


        private void numericUpDownFrameNumber_ValueChanged(object sender, EventArgs e)
        {
            var cwc = new CWaitCursor();

            // Values outside 1..count, such as 0 once every frame is deleted, change nothing.
            if ((int)numericUpDownFrameNumber.Value <= m_Image.Count && (int)numericUpDownFrameNumber.Value > 0)
            {
                // Show frame in projector picturebox
                pictureBoxProjector.Image = m_Image.ElementAt((int)numericUpDownFrameNumber.Value - 1);

                // Show frame in camera picturebox if camera image is available
                if ((int)numericUpDownFrameNumber.Value <= m_CamImageCount)
                {
                    m_CamImageName = m_CamImageNames.ElementAt((int)numericUpDownFrameNumber.Value - 1);
                    pictureBoxCamera.Image = (Image)m_CamImages.ElementAt((int)numericUpDownFrameNumber.Value - 1).Clone();
                    if (checkBoxRotate180.Checked)
                    {
                        pictureBoxCamera.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    }
                    if (m_SecondCamera)
                    {
                        pictureBoxCamera2.Image = (Image)m_Cam2Images.ElementAt((int)numericUpDownFrameNumber.Value - 1).Clone();
                        if (checkBox2Rotate180.Checked)
                        {
                            pictureBoxCamera2.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                        }
                    }
                }
                else
                {
                    pictureBoxCamera.Image = null;
                    if (m_SecondCamera)
                    {
                        pictureBoxCamera2.Image = null;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the current frame from every aligned list, and from the camera lists only if it
        /// has a camera image, then refreshes the panes for the frame now at that number.
        /// </summary>
        private void buttonFrameDelete_Click(object sender, EventArgs e)
        {
            var cwc = new CWaitCursor();

            if (m_Image.Count == 0)
            {
                return;
            }
            // The reference is kept so the image is disposed only after the pane has moved to
            // another frame; m_PreparedImages still holds it, but convertCameraImages only
            // compares it.
            Image removed = m_Image.ElementAt((int)numericUpDownFrameNumber.Value - 1);
            m_Image.RemoveAt((int)numericUpDownFrameNumber.Value - 1);
            m_ImageNames.RemoveAt((int)numericUpDownFrameNumber.Value - 1);
            // Camera entries exist only up to m_CamImageCount. Example: with 3 frames all imaged,
            // deleting frame 2 moves frame 3's entries to index 1 and the count becomes 2.
            if ((int)numericUpDownFrameNumber.Value <= m_CamImageCount)
            {
                m_CamImages.RemoveAt((int)numericUpDownFrameNumber.Value - 1);
                if (m_SecondCamera)
                {
                    m_Cam2Images.RemoveAt((int)numericUpDownFrameNumber.Value - 1);
                }
                m_CamImageNames.RemoveAt((int)numericUpDownFrameNumber.Value - 1);
                m_CamImageCount--;
            }
            // Lowering Maximum can clamp Value and raise ValueChanged first; the code below sets
            // the panes for the frame now current either way.
            numericUpDownFrameNumber.Maximum = m_Image.Count;

            if (m_Image.Count == 0)
            {
                // A minimum of 0 lets the control stand at 0 when no frames remain.
                numericUpDownFrameNumber.Minimum = 0;
                pictureBoxProjector.Image = null;
                pictureBoxCamera.Image = null;
                pictureBoxCamera2.Image = null;
            }
            else
            {
                // The same number now selects the next frame, or the new last frame if Value was
                // clamped.
                pictureBoxProjector.Image = m_Image.ElementAt((int)numericUpDownFrameNumber.Value - 1);
                if ((int)numericUpDownFrameNumber.Value <= m_CamImageCount)
                {
                    pictureBoxCamera.Image = (Image)m_CamImages.ElementAt((int)numericUpDownFrameNumber.Value - 1).Clone();
                    m_CamImageName = m_CamImageNames.ElementAt((int)numericUpDownFrameNumber.Value - 1);
                    if (checkBoxRotate180.Checked)
                    {
                        pictureBoxCamera.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    }
                    if (m_SecondCamera)
                    {
                        pictureBoxCamera2.Image = (Image)m_Cam2Images.ElementAt((int)numericUpDownFrameNumber.Value - 1).Clone();
                        if (checkBox2Rotate180.Checked)
                        {
                            pictureBoxCamera2.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                        }
                    }
                }
                else
                {
                    // The frame that took the deleted one's place has no camera image yet.
                    pictureBoxCamera.Image = null;
                    if (m_SecondCamera)
                    {
                        pictureBoxCamera2.Image = null;
                    }
                }
            }
            // Disposing the frame releases the file that Image.FromFile keeps locked.
            removed.Dispose();
        }


        private void checkBoxRotate180_CheckedChanged(object sender, EventArgs e)
        {
            // Each toggle starts from the stored, unrotated bitmap, so rotations never add up and
            // clearing the box shows the original.
            if ((int)numericUpDownFrameNumber.Value <= m_CamImageCount && (int)numericUpDownFrameNumber.Value > 0)
            {
                pictureBoxCamera.Image = (Image)m_CamImages.ElementAt((int)numericUpDownFrameNumber.Value - 1).Clone();
                if (checkBoxRotate180.Checked)
                {
                    pictureBoxCamera.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                }
            }
            return;
        }

        private void checkBox2Rotate180_CheckedChanged(object sender, EventArgs e)
        {
            // Same as the camera 1 handler, but only while a second camera is active.
            if ((int)numericUpDownFrameNumber.Value <= m_CamImageCount && (int)numericUpDownFrameNumber.Value > 0 && m_SecondCamera)
            {
                pictureBoxCamera2.Image = (Image)m_Cam2Images.ElementAt((int)numericUpDownFrameNumber.Value - 1).Clone();
                if (checkBox2Rotate180.Checked)
                {
                    pictureBoxCamera2.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                }
            }
            return;
        }

        /// <summary>
        /// Sets the wait cursor when it is created at the start of each handler; the default is set
        /// back only in the finalizer, which runs when the garbage collector collects the object,
        /// not when the handler returns.
        /// </summary>
        public class CWaitCursor
        {
            public CWaitCursor()
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            ~CWaitCursor()
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
