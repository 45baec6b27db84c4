/*
 * Drives the snapshot sample's DlsForm, which projects one ring pattern drawn at alloc and needs
 * no dropped files. The tests check that the calls succeed in the order Alloc, Prepare, Start,
 * Halt, Free; that Prepare before Alloc and a second Free fail; and that the projector pane holds
 * a 1280 x 800 ring image. They also check that each camera pane matches FormDriver.AssertSeen's
 * mapping of that image, and that a failed get leaves the panes unchanged.
 */
using System;
using System.Drawing;
using Xunit;
using Dls_Snapshot_Sample;

namespace DlsSamples.Tests
{
    public class SnapshotTests
    {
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
                // Unlike the sequence sample, the Prepare button reports its own name, so each
                // step uses one word.
                foreach (var step in new[] { "Prepare", "Start", "Halt", "Free" })
                {
                    d.Click("buttonDls" + step + "_Click");
                    Assert.Equal("Dls" + step + ": DLS_STATUS_OK", d.Status);
                }
            }
        }

        [Fact]
        public void PrepareBeforeAllocAndASecondFreeShowAnErrorStatus()
        {
            using (var d = new FormDriver(new DlsForm()))
            {
                // Without an alloc, Prepare fails at its first device call, DlsControl.
                d.Click("buttonDlsPrepare_Click");
                Assert.StartsWith("DlsControl: ", d.Status);
                Assert.NotEqual("DlsControl: DLS_STATUS_OK", d.Status);
                d.AssertSecondFreeFails();
            }
        }

        [Fact]
        public void AllocDrawsTheRingPattern()
        {
            using (var d = new FormDriver(new DlsForm()))
            {
                d.Click("buttonDlsAlloc_Click");
                Image projector = d.Pane("pictureBoxProjector").Image;
                Assert.Equal(new Size(1280, 800), projector.Size);
                // Two periods over 400 rows: bright at distance 100, dark at 0 and 200; row 299 mirrors 500.
                Assert.Equal(0, FormDriver.Grey(projector, 640, 400));
                Assert.Equal(255, FormDriver.Grey(projector, 740, 400));
                Assert.Equal(255, FormDriver.Grey(projector, 640, 299));
                // The point (440, 400) is 200 pixels from the centre, one full period, so it is
                // dark again.
                Assert.Equal(0, FormDriver.Grey(projector, 440, 400));
            }
        }

        [Theory]
        [InlineData(null)]
        [InlineData("2")]
        public void GetShowsTheRingsAsEachCameraSeesThem(string cameras)
        {
            using (var d = new FormDriver(new DlsForm(), cameras))
            {
                d.Click("buttonDlsAlloc_Click");
                d.Click("buttonDlsPrepare_Click");
                d.Click("buttonDlsStart_Click");
                d.Click("buttonDlsGet_Click");
                Assert.Equal("DlsGet: DLS_STATUS_OK", d.Status);
                // A snapshot captures one frame per get.
                Assert.Equal("FrameNumber: 1", d.Status2);

                // A bright ring at projector (740, 400): 255 becomes 511 of 1023 at LED 50, shown as 127.
                Assert.Equal(127, FormDriver.Grey(d.Pane("pictureBoxCamera").Image, 370, 256));
                // The same projector image is used as the reference for both cameras, sampled at
                // every fifth column and seventh row.
                Image projector = d.Pane("pictureBoxProjector").Image;
                FormDriver.AssertSeen(projector, d.Pane("pictureBoxCamera").Image, new Size(640, 512), 1023);
                if (cameras == "2")
                    FormDriver.AssertSeen(projector, d.Pane("pictureBoxCamera2").Image, new Size(480, 360), 4095);
            }
        }

        [Fact]
        public void GetBeforeStartOrAfterHaltShowsAnErrorAndKeepsThePanes()
        {
            using (var d = new FormDriver(new DlsForm()))
            {
                d.Click("buttonDlsAlloc_Click");
                d.Click("buttonDlsPrepare_Click");
                // Start has not been called, so the get must fail and leave the camera pane null.
                d.Click("buttonDlsGet_Click");
                Assert.StartsWith("DlsGet: ", d.Status);
                Assert.NotEqual("DlsGet: DLS_STATUS_OK", d.Status);
                Assert.Null(d.Pane("pictureBoxCamera").Image);

                d.Click("buttonDlsStart_Click");
                d.Click("buttonDlsGet_Click");
                Image captured = d.Pane("pictureBoxCamera").Image;
                d.Click("buttonDlsHalt_Click");
                // Halt clears the frame-number label.
                Assert.Equal("", d.Status2);
                d.Click("buttonDlsGet_Click");
                Assert.NotEqual("DlsGet: DLS_STATUS_OK", d.Status);
                // The failed get after halt must keep the same Image object, not replace or clear
                // it.
                Assert.Same(captured, d.Pane("pictureBoxCamera").Image);
            }
        }
    }
}
