/*
 * A sample form that drives a DLS device through a button sequence and shows the projected pattern
 * and the captured camera frames. Alloc reads the device limits and the projector frame size,
 * builds a ring pattern in m_ImageData and draws it. Prepare sends the LED, gain and exposure
 * values, then passes that pattern to the device. Start, Get and Halt capture frames and turn them
 * into grey bitmaps, and Free releases the device. The handlers share m_ImageData,
 * m_ProjectorFrameInfo and m_SecondCamera and address the device as handle 1. Each handler reports
 * its last result in the status strip and stops at the first failed call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace Dls_Snapshot_Sample
{
    public partial class DlsForm : Form
    {
        /// <summary>
        /// Projector pattern with one byte per pixel, stored row by row as Width*Height bytes.
        /// Alloc creates it, InitCircle fills it, drawProjectorImage reads it and Prepare passes it
        /// to the device.
        /// </summary>
        byte[] m_ImageData;
        /// <summary>
        /// Projector width and height from Alloc; InitCircle and drawProjectorImage size their
        /// loops and offsets from these values.
        /// </summary>
        DlsImport.tDlsFrameInfo m_ProjectorFrameInfo;
        /// <summary>
        /// Set only when Alloc finds a second sensor online and cleared only by a successful Free;
        /// Get reads it to decide whether to inquire, size and draw the second image.
        /// </summary>
        bool m_SecondCamera;

        public DlsForm()
        {
            InitializeComponent();

            toolStripStatusLabel1.Text = "";
            toolStripStatusLabel2.Text = "";

            numericUpDownLed.Maximum          = 100;
            // The maximum is raised before Alloc assigns the device's minimum frame time to Value,
            // because NumericUpDown throws ArgumentOutOfRangeException for a value above Maximum.
            numericUpDownExposureTime.Maximum = 10000000;
            numericUpDownGain.Value = 0;
            numericUpDownLed.Value = 50;
            numericUpDownExposureTime.Value = 0;

            // Zoom fits bitmaps of device-defined size into the fixed boxes and keeps their aspect
            // ratio.
            pictureBoxProjector.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBoxCamera.SizeMode    = PictureBoxSizeMode.Zoom;
            pictureBoxCamera2.SizeMode   = PictureBoxSizeMode.Zoom;
        }

        /// <summary>
        /// Sets the wait cursor when constructed. The default cursor is set again only in the
        /// finalizer, so that depends on when the garbage collector finalizes the instance, not on
        /// the handler's scope ending.
        /// </summary>
        public class CWaitCursor
        {
            public CWaitCursor ()
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            ~CWaitCursor ()
            {
                Cursor.Current = Cursors.Default;
            }
        }


        /// <summary>
        /// Formats a result with its default string form; every status message goes through it.
        /// </summary>
        private string DlsErrorString(DlsImport.Result result)
        {
            return string.Format("{0}", result);
        }

        /// <summary>
        /// Starts the device, then reads minimum frame time, minimum exposure, maximum gain,
        /// projector size and the second-sensor size, in that order. Any failure shows the error,
        /// calls Free(1) and returns before controls, m_ImageData or the pattern change.
        /// </summary>
        private void buttonDlsAlloc_Click(object sender, EventArgs e)
        {
            CWaitCursor Waiter = new CWaitCursor();

            int              MinimumFrameTime  = 0;
            int              MinimumExposureTime = 0;
            int              MaximumSensorGain = 0;
            // Alloc fills this array, but later calls use the literal handle 1.
            uint[]           Handles = null;
            DlsImport.Result result = new DlsImport.Result();
            DlsImport.tDlsFrameInfo Camera2FrameInfo;

            // Initialise frame info before inquiring the second camera.
            Camera2FrameInfo.Height = 0;
            Camera2FrameInfo.Stride = 0;
            Camera2FrameInfo.Width  = 0;

            // Initialise the system and get all DLS Handles.
            result = DlsImport.Alloc(0, 0, ref Handles);
            // Free(1) runs here as well, even though Alloc itself did not succeed.
            if (DlsImport.Result.DLS_STATUS_OK != result)
            {
                toolStripStatusLabel1.Text = "DlsAlloc: " + DlsErrorString(result);
                DlsImport.Free(1);
                return;
            }

            // Get/set control values
            result = DlsImport.Inquire(1, DlsImport.DlsControlCodes.DLS_MINIMUM_FRAME_TIME, ref MinimumFrameTime);
            if (DlsImport.Result.DLS_STATUS_OK != result)
            {
                toolStripStatusLabel1.Text = "DlsInquire: " + DlsErrorString(result);
                DlsImport.Free(1);
                return;
            }

            result = DlsImport.Inquire(1, DlsImport.DlsControlCodes.DLS_MINIMUM_EXPOSURE_TIME, ref MinimumExposureTime);
            if (DlsImport.Result.DLS_STATUS_OK != result)
            {
                toolStripStatusLabel1.Text = "DlsInquire: " + DlsErrorString(result);
                DlsImport.Free(1);
                return;
            }

            result = DlsImport.Inquire(1, DlsImport.DlsControlCodes.DLS_MAXIMUM_SENSOR_GAIN, ref MaximumSensorGain);
            if (DlsImport.Result.DLS_STATUS_OK != result)
            {
                toolStripStatusLabel1.Text = "DlsInquire: " + DlsErrorString(result);
                DlsImport.Free(1);
                return;
            }

            // Get projection pattern dimensions
            result = DlsImport.Inquire_ProjectorImageInfo(1, ref m_ProjectorFrameInfo);
            if (DlsImport.Result.DLS_STATUS_OK != result)
            {
                toolStripStatusLabel1.Text = "DlsInquire: " + DlsErrorString(result);
                DlsImport.Free(1);
                return;
            }

            // Check for second camera
            result = DlsImport.Inquire_Sensor2ImageInfo(1, ref Camera2FrameInfo);
            if (DlsImport.Result.DLS_STATUS_OK != result)
            {
                // Only DLS_STATUS_NOT_ONLINE means the second sensor is absent; any other error
                // ends Alloc.
                if (DlsImport.Result.DLS_STATUS_NOT_ONLINE != result)
                {
                    toolStripStatusLabel1.Text = "DlsInquire: " + DlsErrorString(result);
                    DlsImport.Free(1);
                    return;
                }

                // Reset so the status line below shows OK for a one-camera setup.
                result = DlsImport.Result.DLS_STATUS_OK; // DLS_STATUS_NOT_ONLINE, no second camera detected
            }
            else
                m_SecondCamera = true;

            // Whichever branch ran, result is OK when this line is reached.
            toolStripStatusLabel1.Text = "DlsInquire: " + DlsErrorString(result);

            // The device limits replace the constructor's ranges, and the exposure field starts at
            // the minimum frame time.
            numericUpDownGain.Maximum          = MaximumSensorGain;
            numericUpDownExposureTime.Minimum  = MinimumExposureTime;
            numericUpDownExposureTime.Value    = MinimumFrameTime;

            if (m_SecondCamera)
                pictureBoxCamera2.Visible = true;
            else
                pictureBoxCamera2.Visible = false;

            // Allocate frame buffer memory
            m_ImageData = new byte[m_ProjectorFrameInfo.Width * m_ProjectorFrameInfo.Height];

                       // Initialise pattern and draw it
            InitCircle();
            // InitCircle needs m_ImageData and m_ProjectorFrameInfo set above, and
            // drawProjectorImage displays what InitCircle wrote, so the order of these calls
            // matters.
            drawProjectorImage();
        }

        private void buttonDlsFree_Click(object sender, EventArgs e)
        {
            CWaitCursor Waiter = new CWaitCursor();

            DlsImport.Result result = DlsImport.Free(1);
            toolStripStatusLabel1.Text = "DlsFree: " + DlsErrorString(result);
            // After a failed Free the second-camera flag stays set, so Get still handles both
            // sensors.
            if (DlsImport.Result.DLS_STATUS_OK == result)
                m_SecondCamera = false;
        }

        /// <summary>
        /// Sends LED, gain and exposure in that order and stops at the first rejection, so Prepare
        /// is reached only once all three are accepted. The decimal control values are cast to int.
        /// </summary>
        private void buttonDlsPrepare_Click(object sender, EventArgs e)
        {
            CWaitCursor Waiter = new CWaitCursor();

            DlsImport.Result result   = new DlsImport.Result();
            int              Gain     = (int)numericUpDownGain.Value;
            int              Led      = (int)numericUpDownLed.Value;
            int              Exposure = (int)numericUpDownExposureTime.Value;
            int              Continuous;

            // Set control values
            result = DlsImport.Control(1, DlsImport.DlsControlCodes.DLS_LED_BRIGHTNESS, ref Led);
            if (DlsImport.Result.DLS_STATUS_OK != result)
            {
                toolStripStatusLabel1.Text = "DlsControl: " + DlsErrorString(result);
                return;
            }

            // Gain and exposure must also be accepted before Prepare is reached.
            result = DlsImport.Control(1, DlsImport.DlsControlCodes.DLS_SENSOR_GAIN, ref Gain);
            if (DlsImport.Result.DLS_STATUS_OK != result)
            {
                toolStripStatusLabel1.Text = "DlsControl: " + DlsErrorString(result);
                return;
            }

            result = DlsImport.Control(1, DlsImport.DlsControlCodes.DLS_EXPOSURE_TIME, ref Exposure);
            if (DlsImport.Result.DLS_STATUS_OK != result)
            {
                toolStripStatusLabel1.Text = "DlsControl: " + DlsErrorString(result);
                return;
            }

            Continuous = checkBoxContinuous.Checked ? 1 : 0;
            // Passes the pattern that Alloc built and the continuous flag as 1 or 0.
            result     = DlsImport.Prepare(1, 1, ref m_ImageData, Continuous);

            // No early return is needed because Prepare is the last step.
            toolStripStatusLabel1.Text = "DlsPrepare: " + DlsErrorString(result);
        }

        private void buttonDlsStart_Click(object sender, EventArgs e)
        {
            CWaitCursor Waiter = new CWaitCursor();

            DlsImport.Result result = DlsImport.Start(1);
            toolStripStatusLabel1.Text = "DlsStart: " + DlsErrorString(result);
        }

        /// <summary>
        /// Reads the frame sizes and maximum pixel values, then fills one shared buffer with Get
        /// and converts each sensor's block into its own grey bitmap.
        /// </summary>
        private void buttonDlsGet_Click(object sender, EventArgs e)
        {
            CWaitCursor Waiter = new CWaitCursor();

            int MaxSensorPixelValue  = 0;
            int MaxSensor2PixelValue = 0;
            ushort[]             CameraFrames = null;
            uint                 FrameNumber = 0;
            DlsImport.tDlsFrameInfo CameraFrameInfo;
            // Zero-initialised, so without a second camera the second term of the buffer size is
            // 0.
            DlsImport.tDlsFrameInfo Camera2FrameInfo = new DlsImport.tDlsFrameInfo();
            DlsImport.Result     result;
            Bitmap           CamImageBmp;

            // Get information about camera frame size and stride
            CameraFrameInfo.Height = 0;
            CameraFrameInfo.Stride = 0;
            CameraFrameInfo.Width = 0;
            result = DlsImport.Inquire_SensorImageInfo(1, ref CameraFrameInfo);
            if (DlsImport.Result.DLS_STATUS_OK != result)
            {
                toolStripStatusLabel1.Text = "DlsInquire: " + DlsErrorString(result);
                return;
            }

            // Example: a 640x480 first sensor alone needs 307200 values. With a second sensor of
            // stride 640 and height 480 the buffer holds 614400 values, and the second image
            // starts at index 307200.
            if (m_SecondCamera)
            {
                result = DlsImport.Inquire_Sensor2ImageInfo(1, ref Camera2FrameInfo);
                if (DlsImport.Result.DLS_STATUS_OK != result)
                {
                    // This failure is written to the second status label.
                    toolStripStatusLabel2.Text = "DlsInquire: " + DlsErrorString(result);
                    return;
                }
            }
     
            // Allocate memory to keep captured frames
            CameraFrames = new ushort[CameraFrameInfo.Width * CameraFrameInfo.Height + Camera2FrameInfo.Stride * Camera2FrameInfo.Height];

            // Get available pixel value
            result = DlsImport.Inquire(1, DlsImport.DlsControlCodes.DLS_MAXIMUM_SENSOR_PIXEL_VALUE, ref MaxSensorPixelValue);
            if (DlsImport.Result.DLS_STATUS_OK != result)
            {
                toolStripStatusLabel1.Text = "DlsInquire: " + DlsErrorString(result);
                return;
            }

            if (m_SecondCamera)
            {
                result = DlsImport.Inquire(1, DlsImport.DlsControlCodes.DLS_MAXIMUM_SENSOR2_PIXEL_VALUE, ref MaxSensor2PixelValue);
                if (DlsImport.Result.DLS_STATUS_OK != result)
                {
                    toolStripStatusLabel1.Text = "DlsInquire: " + DlsErrorString(result);
                    return;
                }
            }
            
            // Get Frame
            result = DlsImport.Get(1, ref CameraFrames, ref FrameNumber);
            toolStripStatusLabel1.Text = "DlsGet: " + DlsErrorString(result);
            // The frame number is shown whatever Get returned.
            toolStripStatusLabel2.Text = "FrameNumber: " + string.Format("{0}", FrameNumber);

            // Convert Sensor 1 camera pixel values to bitmap if frame was received
            if (DlsImport.Result.DLS_STATUS_OK == result)
            {
                CamImageBmp = new Bitmap(CameraFrameInfo.Width, CameraFrameInfo.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                // Offset 0 because the first sensor's pixels start the buffer.
                convertCameraImages(CameraFrameInfo, MaxSensorPixelValue, 0, CameraFrames, ref CamImageBmp);
                // The bitmap of the previous Get is released before it is replaced.
                pictureBoxCamera.Image?.Dispose();
                // This bitmap stays owned by the picture box until the next Get disposes it.
                pictureBoxCamera.Image = CamImageBmp;
            }

            // Convert Sensor 2 camera pixel values to bitmap if frame was received and second camera is present
            if (DlsImport.Result.DLS_STATUS_OK == result && m_SecondCamera)
            {
                CamImageBmp = new Bitmap(Camera2FrameInfo.Width, Camera2FrameInfo.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                // The second image starts where the first sensor's Width*Height block ends.
                convertCameraImages(Camera2FrameInfo, MaxSensor2PixelValue, CameraFrameInfo.Width * CameraFrameInfo.Height, CameraFrames, ref CamImageBmp);
                pictureBoxCamera2.Image?.Dispose();
                pictureBoxCamera2.Image = CamImageBmp;
            }
        }

        /// <summary>
        /// Writes one grey 24bpp pixel for each 16-bit sensor value into an existing bitmap of the
        /// same size. Source rows are packed at FrameInfo.Width values from CameraFramesOffset,
        /// while bitmap rows advance by the bitmap stride.
        /// </summary>
        unsafe private void convertCameraImages(DlsImport.tDlsFrameInfo FrameInfo, int MaxSensorPixelValue, int CameraFramesOffset, ushort[] CameraFrames, ref Bitmap CamImageBmp)
        {
            byte* CamImageRGBData;
            System.Drawing.Imaging.BitmapData CamImgBmpDta;
            // Maps 0..Max onto 0..255. With Max 4095 the factor is 256/4096 = 0.0625, so 4095
            // becomes 255.9375, floored to 255, and 100 becomes 6.
            double BytexMaxSensorPixelValue = (double)(256) / (MaxSensorPixelValue + 1);

            // Lock camera image
            CamImgBmpDta = CamImageBmp.LockBits(new Rectangle(0, 0, CamImageBmp.Width, CamImageBmp.Height), System.Drawing.Imaging.ImageLockMode.WriteOnly, CamImageBmp.PixelFormat);
            // Scan0 points at the first byte of the top row.
            CamImageRGBData = (byte*)(void*)CamImgBmpDta.Scan0;

            // Convert sensor pixel values
            for (ushort i = 0; i < FrameInfo.Height; i++)
            {
                for (ushort j = 0; j < FrameInfo.Width; j++)
                {
                    // Index = offset + row*Width + column into the shared buffer; Math.Floor then
                    // a byte cast truncates the scaled value.
                    byte R = (byte)Math.Floor(CameraFrames[CameraFramesOffset + i * FrameInfo.Width + j] * BytexMaxSensorPixelValue);
                    // Equal channels give grey. In 24bpp memory the byte order is B, G, R.
                    byte G = R;
                    byte B = G;

                    *(CamImageRGBData + 3 * j)        = B;
                    *(CamImageRGBData + (3 * j + 1)) = G;
                    *(CamImageRGBData + (3 * j + 2)) = R;
                }

                // Stride can exceed 3*Width because GDI+ pads each row to a multiple of 4 bytes;
                // width 641 gives 1923 bytes of pixels in a 1924-byte row.
                CamImageRGBData = CamImageRGBData + CamImgBmpDta.Stride;
            }

            // The writes are committed only after UnlockBits, which must run before the bitmap is
            // shown.
            CamImageBmp.UnlockBits(CamImgBmpDta);
        }

        private void buttonDlsHalt_Click(object sender, EventArgs e)
        {
            CWaitCursor Waiter = new CWaitCursor();
            
            DlsImport.Result result = DlsImport.Halt(1);
            toolStripStatusLabel1.Text = "DlsHalt: " + DlsErrorString(result);
            // Clears the frame number shown by Get.
            toolStripStatusLabel2.Text = "";
        }

        /// <summary>
        /// Fills m_ImageData with concentric cosine rings around the frame centre. It computes the
        /// lower half, writing each value to the right of the centre and mirroring it to the left,
        /// then copies row H-1-i onto row i for the top half, for example row 479 onto row 0 when
        /// the height is 480.
        /// </summary>
        private void InitCircle()
        {
            // Two cosine periods fit in half the height, and amplitude 127.5 makes 127.5*(1-cos)
            // range from 0 to 255.
            double fFrequency       = 2;
            double fAmplitudeFactor = 127.5;
            double fStepCount       = 1;
            // For height 480 the step is 4π/240, about 0.0524 radians per pixel of distance.
            double fStep            = 2 * Math.PI * fFrequency / (m_ProjectorFrameInfo.Height / 2);
            double fDistance;
            double fAngle;
            // With one step the offset is 2π, a whole period, so the cosine is unchanged.
            double fAngle_Offset    = 2 * Math.PI / fStepCount;
            int    i;
            int    j;

            // Fill bottom half of frame
            int DestOffset = m_ProjectorFrameInfo.Width / 2;

            for (i = 0; i < m_ProjectorFrameInfo.Height / 2; i++)
            {
                // Index of the centre column in row i + H/2. For 640x480 with i = 0 this is 320 +
                // 640*240 = 153920.
                int LineOffset = DestOffset + m_ProjectorFrameInfo.Width * (i + m_ProjectorFrameInfo.Height / 2);

                for (j = 0; j < m_ProjectorFrameInfo.Width / 2; j++)
                {
                    // i and j are the vertical and horizontal distances from the centre, so this
                    // is the radial distance in pixels.
                    fDistance = Math.Sqrt(j * j + i * i);
                    fAngle    = fStep * fDistance + fAngle_Offset;

                    // Distance 0 gives 0 (black). For height 480, distance 60 gives an angle of π
                    // and the value 255.
                    byte Val = (byte)(fAmplitudeFactor * (1 - Math.Cos(fAngle)));

                    m_ImageData[LineOffset + j]     = Val;
                    // The mirror column left of centre: for width 640, column 320+j pairs with
                    // 319-j.
                    m_ImageData[LineOffset - j - 1] = Val;
                }
            }

            // Mirror bottom half to top half
            for (i = 0; i < m_ProjectorFrameInfo.Height / 2; i++)
                System.Array.Copy(m_ImageData, (m_ProjectorFrameInfo.Height - 1 - i) * m_ProjectorFrameInfo.Width, m_ImageData, i * m_ProjectorFrameInfo.Width, m_ProjectorFrameInfo.Width);
        }

        unsafe private void drawProjectorImage()
        {
            // Builds a new 24bpp bitmap of projector size and copies each pattern byte into all
            // three channels, giving a grey image.
            Bitmap tempImageBitmap = new Bitmap(this.m_ProjectorFrameInfo.Width, this.m_ProjectorFrameInfo.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            System.Drawing.Imaging.BitmapData projectorImageBmpDta = tempImageBitmap.LockBits(new Rectangle(0, 0, tempImageBitmap.Width, tempImageBitmap.Height), System.Drawing.Imaging.ImageLockMode.WriteOnly, tempImageBitmap.PixelFormat);
            byte* projectorImageData = (byte*)(void*)projectorImageBmpDta.Scan0;

            for (ushort i = 0; i < this.m_ProjectorFrameInfo.Height; i++)
            {
                for (ushort j = 0; j < this.m_ProjectorFrameInfo.Width; j++)
                {
                    *(projectorImageData + 3 * j)       = this.m_ImageData[i * this.m_ProjectorFrameInfo.Width + j];
                    *(projectorImageData + (3 * j + 1)) = this.m_ImageData[i * this.m_ProjectorFrameInfo.Width + j];
                    *(projectorImageData + (3 * j + 2)) = this.m_ImageData[i * this.m_ProjectorFrameInfo.Width + j];
                }

                // Moves by the padded stride, not 3*Width, to reach the next bitmap row.
                projectorImageData = projectorImageData + projectorImageBmpDta.Stride;
            }

            tempImageBitmap.UnlockBits(projectorImageBmpDta);
            // The bitmap is unlocked first, so the picture box gets the finished pixels.
            this.pictureBoxProjector.Image = tempImageBitmap;
        }
    }
}
