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
                d.Click("buttonDlsAlloc_Click");
                Assert.Equal("DlsInquire: DLS_STATUS_OK", d.Status);
                Assert.Equal(33333, d.UpDown("numericUpDownExposureTime").Value);
                Assert.Equal(480, d.UpDown("numericUpDownGain").Maximum);
                Assert.Equal(camera2, d.Pane("pictureBoxCamera2").Visible);
            }
        }
    }
}
