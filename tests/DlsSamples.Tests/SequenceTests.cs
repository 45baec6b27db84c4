/*
 * Drives the sequence sample's DlsForm through its button, drag-drop and mouse handlers, then
 * checks what it sends to the device and what it shows. Most tests call Capture, which allocates,
 * drops frame files, converts, starts and gets, in that order. They then read private lists such
 * as m_Image, m_ImageNames, m_CamImages and m_Cam2Images through FormDriver, and compare pane
 * pixels with values worked out by Seen. The frame-number up-down chooses which frame's projector
 * and camera images the panes show, and delete keeps every per-frame list in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Dls_Sequence_Sample;

namespace DlsSamples.Tests
{
    public class SequenceTests
    {
        /// <summary>
        /// Writes a PNG of one colour, with its left half white where split is set.
        /// </summary>
        static string MakeImage(string name, int width, int height, Color color, bool split = false)
        {
            // The file name is name plus ".png" in the temp folder, so a test that calls this
            // again with the same name overwrites the earlier file.
            string path = Path.Combine(Path.GetTempPath(), name + ".png");
            // The 24-bit RGB format has no alpha channel, so the file holds only the colour.
            using (var image = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            using (var g = Graphics.FromImage(image))
            {
                g.Clear(color);
                // The white strip covers columns 0 to width / 2 - 1, which is 0 to 639 for a width
                // of 1280; the right half keeps the clear colour.
                if (split)
                    g.FillRectangle(Brushes.White, 0, 0, width / 2, height);
                image.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>
        /// Calls the private drop handler directly with the projector pane as sender, without a
        /// real drag; the args allow Copy, and the key state and position are 0.
        /// </summary>
        static void Drop(FormDriver d, params string[] files)
        {
            var data = new DataObject(DataFormats.FileDrop, files);
            d.Call("PictureBoxProjector_DragDrop", d.Pane("pictureBoxProjector"), new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None));
        }

        /// <summary>
        /// The shown value of a projected grey level, as the stand-in's camera with this maximum
        /// sees it at LED 50.
        /// </summary>
        static int Seen(int grey, int max)
        {
            // Integer division truncates at each step. For grey 60 and max 1023: 60 * 1023 * 50 /
            // 25500 = 120, then 120 * 256 / 1024 = 30. For grey 150: 300, shown as 75.
            return (grey * max * 50 / 25500) * 256 / (max + 1);
        }

        // Greys 60, 100 and 150: (30, 60, 90) and (100, 100, 100) at projector size, (200, 150, 100) at 640 x 200.
        static string[] ThreeFrames()
        {
            // Each colour's channel mean equals its grey, for example (30 + 60 + 90) / 3 = 60. The
            // third image has a different aspect ratio (3.2 instead of 1.6), which tests the
            // scaling and padding.
            return new[] {
                MakeImage("seqA", 1280, 800, Color.FromArgb(30, 60, 90)),
                MakeImage("seqB", 1280, 800, Color.FromArgb(100, 100, 100)),
                MakeImage("seqC", 640, 200, Color.FromArgb(200, 150, 100)) };
        }

        /// <summary>
        /// The order matters: a convert before alloc stops at DlsControl, and a get before start
        /// fails, so Capture follows the device's own sequence.
        /// </summary>
        static void Capture(FormDriver d, params string[] files)
        {
            d.Click("buttonDlsAlloc_Click");
            Drop(d, files);
            d.Click("buttonDlsConvert_Click");
            d.Click("buttonDlsStart_Click");
            d.Click("buttonDlsGet_Click");
        }

        /// <summary>
        /// With null, the second camera is not enabled and its pane must stay hidden; with "2" it
        /// is shown.
        /// </summary>
        [Theory]
        [InlineData(null, false)]
        [InlineData("2", true)]
        public void AllocInquiresTheDeviceAndShowsCamera2OnlyWhenOnline(string cameras, bool camera2)
        {
            using (var d = new FormDriver(new DlsForm(), cameras))
            {
                d.AssertAllocInquires(camera2);
            }
        }

        [Fact]
        public void PrepareStartHaltAndFreeSucceedInTurn()
        {
            using (var d = new FormDriver(new DlsForm()))
            {
                d.Click("buttonDlsAlloc_Click");
                Drop(d, ThreeFrames());
                // Each pair is button:function, because the Convert button reports its result as
                // DlsPrepare and not as DlsConvert.
                foreach (var step in new[] { "Convert:Prepare", "Start:Start", "Halt:Halt", "Free:Free" })
                {
                    d.Click("buttonDls" + step.Split(':')[0] + "_Click");
                    // The status label keeps only the last call, so it is checked after every
                    // click.
                    Assert.Equal("Dls" + step.Split(':')[1] + ": DLS_STATUS_OK", d.Status);
                }
            }
        }

        [Fact]
        public void PrepareBeforeAllocAndASecondFreeShowAnErrorStatus()
        {
            using (var d = new FormDriver(new DlsForm()))
            {
                // No alloc comes first, so the convert fails at its first device call, DlsControl,
                // before it reaches DlsPrepare.
                Drop(d, ThreeFrames());
                d.Click("buttonDlsConvert_Click");
                Assert.StartsWith("DlsControl: ", d.Status);
                Assert.NotEqual("DlsControl: DLS_STATUS_OK", d.Status);
                // This allocates and frees once, then expects the second free to report a status
                // other than OK.
                d.AssertSecondFreeFails();
            }
        }

        [Fact]
        public void DropListsTheFilesAndShowsTheLast()
        {
            using (var d = new FormDriver(new DlsForm()))
            {
                var pane = d.Pane("pictureBoxProjector");
                // The source allows Copy and Move, but the handler is expected to choose Copy
                // only.
                var enter = new DragEventArgs(new DataObject(DataFormats.FileDrop, ThreeFrames()), 0, 0, 0, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None);
                d.Call("PictureBoxProjector_DragEnter", pane, enter);
                Assert.Equal(DragDropEffects.Copy, enter.Effect);
                // Text data carries no file-drop format, so the effect must stay None.
                enter = new DragEventArgs(new DataObject(DataFormats.Text, "text"), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
                d.Call("PictureBoxProjector_DragEnter", pane, enter);
                Assert.Equal(DragDropEffects.None, enter.Effect);

                // Two drops in a row append to the list: first two files, then one, giving three
                // frames in drop order.
                Drop(d, ThreeFrames().Take(2).ToArray());
                Drop(d, ThreeFrames()[2]);
                var frames = d.Get<List<Image>>("m_Image");
                Assert.Equal(3, frames.Count);
                // Names are the file names without folder or extension.
                Assert.Equal(new[] { "seqA", "seqB", "seqC" }, d.Get<List<String>>("m_ImageNames"));
                Assert.Same(frames[2], pane.Image);
                // After a drop, the up-down moves to the last frame, here number 3, and the pane
                // shows that frame.
                Assert.Equal(3, d.UpDown("numericUpDownFrameNumber").Value);
            }
        }

        [Fact]
        public void PrepareSendsEachFrameAtProjectorSizeInGrey()
        {
            using (var d = new FormDriver(new DlsForm()))
            {
                d.Click("buttonDlsAlloc_Click");
                Drop(d, ThreeFrames());
                d.Click("buttonDlsConvert_Click");
                Assert.Equal("DlsPrepare: DLS_STATUS_OK", d.Status);
                byte[] sent = d.Get<byte[]>("m_ImageData");
                const int size = 1280 * 800;
                // Three frames of 1280 * 800 = 1,024,000 bytes each, one grey byte per pixel, make
                // 3,072,000 bytes.
                Assert.Equal(3 * size, sent.Length);
                // Index size / 2 = 512,000 is row 400, column 0 of the first frame, which is grey
                // 60.
                Assert.Equal(60, sent[size / 2]);
                // Adding one size steps into the second frame; the same row and column is grey
                // 100.
                Assert.Equal(100, sent[size + size / 2]);
                // 640 x 200 is scaled to 1280 x 400 and centred: rows 200 to 599, black around it.
                Assert.Equal(0, sent[2 * size + 100 * 1280 + 640]);
                // Offset 2 * size is the third frame; row 400, column 640 lies inside the band and
                // holds the image's grey, 150.
                Assert.Equal(150, sent[2 * size + 400 * 1280 + 640]);
                Assert.Equal(0, sent[2 * size + 700 * 1280 + 640]);
            }
        }

        [Fact]
        public void PrepareWithNoFrameSaysNoImageLoaded()
        {
            using (var d = new FormDriver(new DlsForm()))
            {
                d.Click("buttonDlsAlloc_Click");
                // No frame was dropped, so the convert opens a message box, which the driver
                // closes so the test can go on.
                d.ClickClosingMessageBox("buttonDlsConvert_Click");
                Assert.Equal("No image loaded.", d.Status);
            }
        }

        [Theory]
        [InlineData(null)]
        [InlineData("2")]
        public void GetCapturesOneCameraImagePerFrame(string cameras)
        {
            using (var d = new FormDriver(new DlsForm(), cameras))
            {
                Capture(d, ThreeFrames());
                Assert.Equal("DlsGet: DLS_STATUS_OK", d.Status);
                Assert.Equal("FrameNumber: 3", d.Status2);
                var lists = new[] { d.Get<List<Image>>("m_CamImages"), d.Get<List<Image>>("m_Cam2Images") };
                // Camera 1 has a maximum of 1023 at 640 x 512; camera 2 has a maximum of 4095 at
                // 480 x 360. Both show grey 60 as 30, because the larger maximum is scaled back
                // down by its own max + 1.
                var maxima = new[] { 1023, 4095 };
                var sizes = new[] { new Size(640, 512), new Size(480, 360) };
                // Only the first list is checked unless the second camera is enabled.
                for (int camera = 0; camera < (cameras == "2" ? 2 : 1); camera++)
                {
                    var images = lists[camera];
                    Assert.Equal(3, images.Count);
                    Assert.All(images, image => Assert.Equal(sizes[camera], image.Size));
                    // The centre pixel maps into the centre of the projector, which for the third
                    // frame lies inside the scaled band.
                    int x = sizes[camera].Width / 2, y = sizes[camera].Height / 2;
                    Assert.Equal(Seen(60, maxima[camera]), FormDriver.Grey(images[0], x, y));
                    Assert.Equal(Seen(100, maxima[camera]), FormDriver.Grey(images[1], x, y));
                    Assert.Equal(Seen(150, maxima[camera]), FormDriver.Grey(images[2], x, y));
                    // Camera row 0 maps to projector row 0, in the black border above the third
                    // frame's band, so it reads 0.
                    Assert.Equal(0, FormDriver.Grey(images[2], x, 0));
                }
                // After the get, the camera pane shows the last frame: Seen(150, 1023) = 75.
                Assert.Equal(Seen(150, 1023), FormDriver.Grey(d.Pane("pictureBoxCamera").Image, 320, 256));
            }
        }

        [Fact]
        public void ContinuousGetCountsMoreFrames()
        {
            using (var d = new FormDriver(new DlsForm()))
            {
                // With continuous set, the frame number keeps counting across gets instead of
                // starting again.
                d.CheckBox("checkBoxContinuous").Checked = true;
                Capture(d, ThreeFrames());
                Assert.Equal("FrameNumber: 3", d.Status2);
                d.Click("buttonDlsGet_Click");
                // The second get adds three more frames to the first three, making 6.
                Assert.Equal("FrameNumber: 6", d.Status2);
            }
        }

        [Fact]
        public void FrameNumberShowsThatFramesImages()
        {
            using (var d = new FormDriver(new DlsForm(), "2"))
            {
                // Only two frames are captured; the third is dropped afterwards, so it has no
                // camera images.
                Capture(d, ThreeFrames().Take(2).ToArray());
                Drop(d, ThreeFrames()[2]);
                var frameNumber = d.UpDown("numericUpDownFrameNumber");
                // Setting the up-down value runs the form's change handling, which switches all
                // three panes to frame 1.
                frameNumber.Value = 1;
                Assert.Same(d.Get<List<Image>>("m_Image")[0], d.Pane("pictureBoxProjector").Image);
                // The centre (320, 256) of camera 1 sees frame 1's grey 60, shown as 30.
                Assert.Equal(Seen(60, 1023), FormDriver.Grey(d.Pane("pictureBoxCamera").Image, 320, 256));
                Assert.Equal(Seen(60, 4095), FormDriver.Grey(d.Pane("pictureBoxCamera2").Image, 240, 180));
                // Frame 3 was dropped after the last DlsPrepare.
                frameNumber.Value = 3;
                Assert.Same(d.Get<List<Image>>("m_Image")[2], d.Pane("pictureBoxProjector").Image);
                // Frame 3 was never captured, so both camera panes are cleared rather than left on
                // the previous frame.
                Assert.Null(d.Pane("pictureBoxCamera").Image);
                Assert.Null(d.Pane("pictureBoxCamera2").Image);
            }
        }

        [Fact]
        public void DeleteRemovesTheCurrentFrameEverywhere()
        {
            using (var d = new FormDriver(new DlsForm(), "2"))
            {
                Capture(d, ThreeFrames());
                var frameNumber = d.UpDown("numericUpDownFrameNumber");
                // Frame 2, seqB, is the one deleted.
                frameNumber.Value = 2;
                d.Click("buttonFrameDelete_Click");
                // The name, camera and count lists all lose the same index.
                Assert.Equal(new[] { "seqA", "seqC" }, d.Get<List<String>>("m_ImageNames"));
                Assert.Equal(2, d.Get<List<Image>>("m_CamImages").Count);
                Assert.Equal(2, d.Get<List<Image>>("m_Cam2Images").Count);
                Assert.Equal(2, d.Get<int>("m_CamImageCount"));
                // After deleting index 1, the next frame, seqC, moves into index 1 and is shown:
                // Seen(150, 1023) = 75 on camera 1, and Seen(150, 4095) = 75 on camera 2.
                Assert.Same(d.Get<List<Image>>("m_Image")[1], d.Pane("pictureBoxProjector").Image);
                Assert.Equal(Seen(150, 1023), FormDriver.Grey(d.Pane("pictureBoxCamera").Image, 320, 256));
                Assert.Equal(Seen(150, 4095), FormDriver.Grey(d.Pane("pictureBoxCamera2").Image, 240, 180));

                // The device still sends three frames; the deleted one's images are left out.
                d.Click("buttonDlsGet_Click");
                // The device was prepared with three frames and returns three, but the lists stay
                // at two entries.
                Assert.Equal("DlsGet: DLS_STATUS_OK", d.Status);
                Assert.Equal(2, d.Get<List<Image>>("m_CamImages").Count);
                Assert.Equal(Seen(150, 1023), FormDriver.Grey(d.Pane("pictureBoxCamera").Image, 320, 256));
                Assert.Equal(Seen(150, 4095), FormDriver.Grey(d.Pane("pictureBoxCamera2").Image, 240, 180));

                // Three deletes on two frames: the third runs on an empty list and must not throw,
                // leaving every pane empty.
                d.Click("buttonFrameDelete_Click");
                d.Click("buttonFrameDelete_Click");
                d.Click("buttonFrameDelete_Click");
                Assert.Empty(d.Get<List<Image>>("m_Image"));
                Assert.Null(d.Pane("pictureBoxProjector").Image);
                Assert.Null(d.Pane("pictureBoxCamera").Image);
                Assert.Null(d.Pane("pictureBoxCamera2").Image);
            }
        }

        [Fact]
        public void DeleteShowsNoCameraImageForAFrameNotCapturedYet()
        {
            using (var d = new FormDriver(new DlsForm()))
            {
                // Frame 3 is dropped after the capture, so only frames 1 and 2 have camera images.
                Capture(d, ThreeFrames().Take(2).ToArray());
                Drop(d, ThreeFrames()[2]);
                d.UpDown("numericUpDownFrameNumber").Value = 2;
                d.Click("buttonFrameDelete_Click");
                Assert.Same(d.Get<List<Image>>("m_Image")[1], d.Pane("pictureBoxProjector").Image);
                // After frame 2 is deleted, index 1 holds the uncaptured frame 3, so the camera
                // pane is empty.
                Assert.Null(d.Pane("pictureBoxCamera").Image);
            }
        }

        [Fact]
        public void RotateTurnsEachCameraPaneAndUncheckingRestoresIt()
        {
            using (var d = new FormDriver(new DlsForm(), "2"))
            {
                // The left half is white and the right half black, so the top-left camera pixel is
                // bright and the top-right one is dark.
                Capture(d, MakeImage("seqSplit", 1280, 800, Color.Black, true));
                // "" and "2" build the names pictureBoxCamera, checkBoxRotate180,
                // pictureBoxCamera2 and checkBox2Rotate180.
                foreach (var camera in new[] { "", "2" })
                {
                    var pane = d.Pane("pictureBoxCamera" + camera);
                    var rotate = d.CheckBox("checkBox" + camera + "Rotate180");
                    Assert.NotEqual(0, FormDriver.Grey(pane.Image, 0, 0));
                    rotate.Checked = true;
                    // After a 180-degree turn, the dark right side moves to the left, so (0, 0)
                    // reads 0 and the top-right corner is bright.
                    Assert.Equal(0, FormDriver.Grey(pane.Image, 0, 0));
                    Assert.NotEqual(0, FormDriver.Grey(pane.Image, pane.Image.Width - 1, 0));
                    rotate.Checked = false;
                    // Unchecking shows the unrotated image again, with a bright top-left pixel.
                    Assert.NotEqual(0, FormDriver.Grey(pane.Image, 0, 0));
                }
            }
        }

        [Fact]
        public void MouseDownOnACameraPaneWritesItsImageOut()
        {
            using (var d = new FormDriver(new DlsForm(), "2"))
            {
                Capture(d, ThreeFrames());
                foreach (var camera in new[] { "1", "2" })
                {
                    // The expected file is the current frame's name, seqC, plus the camera number
                    // and _Out.png. It is deleted first, so an old file cannot make the test pass.
                    string file = Path.Combine(Path.GetTempPath(), "seqC_Camera" + camera + "_Out.png");
                    File.Delete(file);
                    var pane = d.Pane(camera == "1" ? "pictureBoxCamera" : "pictureBoxCamera2");
                    // The handler name comes from the pane's own Name, as in
                    // pictureBoxCamera_MouseDown.
                    d.Call(pane.Name + "_MouseDown", pane, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                    // The using block disposes the Bitmap, which releases its lock on the file
                    // before the next run deletes it.
                    using (var written = new Bitmap(file))
                    {
                        Assert.Equal(pane.Image.Size, written.Size);
                        Assert.Equal(FormDriver.Grey(pane.Image, 100, 100), FormDriver.Grey(written, 100, 100));
                    }
                }
            }
        }
    }
}
