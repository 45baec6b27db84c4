namespace Dls_Sequence_Sample
{
    partial class DlsForm
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDownLed = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDownGain = new System.Windows.Forms.NumericUpDown();
            this.buttonDlsConvert = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxCamera = new System.Windows.Forms.PictureBox();
            this.pictureBoxProjector = new System.Windows.Forms.PictureBox();
            this.pictureBoxCamera2 = new System.Windows.Forms.PictureBox();
            this.buttonDlsGet = new System.Windows.Forms.Button();
            this.numericUpDownExposureTime = new System.Windows.Forms.NumericUpDown();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.buttonDlsFree = new System.Windows.Forms.Button();
            this.buttonDlsAlloc = new System.Windows.Forms.Button();
            this.buttonFrameDelete = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownFrameNumber = new System.Windows.Forms.NumericUpDown();
            this.buttonDlsStart = new System.Windows.Forms.Button();
            this.checkBoxContinuous = new System.Windows.Forms.CheckBox();
            this.buttonDlsHalt = new System.Windows.Forms.Button();
            this.checkBoxRotate180 = new System.Windows.Forms.CheckBox();
            this.checkBox2Rotate180 = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGain)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCamera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProjector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCamera2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExposureTime)).BeginInit();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrameNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.AccessibleDescription = "";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(916, 56);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "E&xposure Time";
            // 
            // label5
            // 
            this.label5.AccessibleDescription = "";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(964, 32);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(28, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "&LED";
            // 
            // numericUpDownLed
            // 
            this.numericUpDownLed.Location = new System.Drawing.Point(996, 32);
            this.numericUpDownLed.Name = "numericUpDownLed";
            this.numericUpDownLed.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownLed.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(336, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Open or drag an image file to Projector Frame, then select DlsPrepare.";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(172, 17);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabelStatusCode";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = "";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(964, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Gai&n";
            // 
            // numericUpDownGain
            // 
            this.numericUpDownGain.Location = new System.Drawing.Point(996, 8);
            this.numericUpDownGain.Maximum = new decimal(new int[] {
            480,
            0,
            0,
            0});
            this.numericUpDownGain.Name = "numericUpDownGain";
            this.numericUpDownGain.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownGain.TabIndex = 7;
            // 
            // buttonDlsConvert
            // 
            this.buttonDlsConvert.Location = new System.Drawing.Point(89, 8);
            this.buttonDlsConvert.Name = "buttonDlsConvert";
            this.buttonDlsConvert.Size = new System.Drawing.Size(75, 23);
            this.buttonDlsConvert.TabIndex = 3;
            this.buttonDlsConvert.Text = "DlsP&repare";
            this.buttonDlsConvert.UseVisualStyleBackColor = true;
            this.buttonDlsConvert.Click += new System.EventHandler(this.buttonDlsConvert_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 326F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 390F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 404F));
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxCamera, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxProjector, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxCamera2, 2, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 105);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 249F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1110, 250);
            this.tableLayoutPanel1.TabIndex = 13;
            // 
            // pictureBoxCamera
            // 
            this.pictureBoxCamera.BackColor = System.Drawing.Color.White;
            this.pictureBoxCamera.Location = new System.Drawing.Point(331, 4);
            this.pictureBoxCamera.Name = "pictureBoxCamera";
            this.pictureBoxCamera.Size = new System.Drawing.Size(384, 240);
            this.pictureBoxCamera.TabIndex = 1;
            this.pictureBoxCamera.TabStop = false;
            // 
            // pictureBoxProjector
            // 
            this.pictureBoxProjector.BackColor = System.Drawing.Color.Black;
            this.pictureBoxProjector.Cursor = System.Windows.Forms.Cursors.Cross;
            this.pictureBoxProjector.Location = new System.Drawing.Point(4, 4);
            this.pictureBoxProjector.Name = "pictureBoxProjector";
            this.pictureBoxProjector.Size = new System.Drawing.Size(320, 240);
            this.pictureBoxProjector.TabIndex = 0;
            this.pictureBoxProjector.TabStop = false;
            // 
            // pictureBoxCamera2
            // 
            this.pictureBoxCamera2.BackColor = System.Drawing.Color.White;
            this.pictureBoxCamera2.Location = new System.Drawing.Point(722, 4);
            this.pictureBoxCamera2.Name = "pictureBoxCamera2";
            this.pictureBoxCamera2.Size = new System.Drawing.Size(384, 240);
            this.pictureBoxCamera2.TabIndex = 2;
            this.pictureBoxCamera2.TabStop = false;
            this.pictureBoxCamera2.Visible = false;
            // 
            // buttonDlsGet
            // 
            this.buttonDlsGet.Location = new System.Drawing.Point(251, 8);
            this.buttonDlsGet.Name = "buttonDlsGet";
            this.buttonDlsGet.Size = new System.Drawing.Size(75, 23);
            this.buttonDlsGet.TabIndex = 5;
            this.buttonDlsGet.Text = "Dls&Get";
            this.buttonDlsGet.UseVisualStyleBackColor = true;
            this.buttonDlsGet.Click += new System.EventHandler(this.buttonDlsGet_Click);
            // 
            // numericUpDownExposureTime
            // 
            this.numericUpDownExposureTime.Location = new System.Drawing.Point(996, 56);
            this.numericUpDownExposureTime.Name = "numericUpDownExposureTime";
            this.numericUpDownExposureTime.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownExposureTime.TabIndex = 11;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 382);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1122, 22);
            this.statusStrip1.TabIndex = 18;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(189, 17);
            this.toolStripStatusLabel2.Text = "toolStripStatusLabelFrameNumber";
            // 
            // buttonDlsFree
            // 
            this.buttonDlsFree.Location = new System.Drawing.Point(413, 8);
            this.buttonDlsFree.Name = "buttonDlsFree";
            this.buttonDlsFree.Size = new System.Drawing.Size(75, 23);
            this.buttonDlsFree.TabIndex = 1;
            this.buttonDlsFree.Text = "Dls&Free";
            this.buttonDlsFree.UseVisualStyleBackColor = true;
            this.buttonDlsFree.Click += new System.EventHandler(this.buttonDlsFree_Click);
            // 
            // buttonDlsAlloc
            // 
            this.buttonDlsAlloc.Location = new System.Drawing.Point(8, 8);
            this.buttonDlsAlloc.Name = "buttonDlsAlloc";
            this.buttonDlsAlloc.Size = new System.Drawing.Size(75, 23);
            this.buttonDlsAlloc.TabIndex = 0;
            this.buttonDlsAlloc.Text = "Dls&Alloc";
            this.buttonDlsAlloc.UseVisualStyleBackColor = true;
            this.buttonDlsAlloc.Click += new System.EventHandler(this.buttonDlsAlloc_Click);
            // 
            // buttonFrameDelete
            // 
            this.buttonFrameDelete.Location = new System.Drawing.Point(209, 358);
            this.buttonFrameDelete.Name = "buttonFrameDelete";
            this.buttonFrameDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonFrameDelete.TabIndex = 17;
            this.buttonFrameDelete.Text = "Delete";
            this.buttonFrameDelete.UseVisualStyleBackColor = true;
            this.buttonFrameDelete.Click += new System.EventHandler(this.buttonFrameDelete_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 358);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Frame number:";
            // 
            // numericUpDownFrameNumber
            // 
            this.numericUpDownFrameNumber.Location = new System.Drawing.Point(83, 358);
            this.numericUpDownFrameNumber.Name = "numericUpDownFrameNumber";
            this.numericUpDownFrameNumber.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownFrameNumber.TabIndex = 15;
            this.numericUpDownFrameNumber.ValueChanged += new System.EventHandler(this.numericUpDownFrameNumber_ValueChanged);
            // 
            // buttonDlsStart
            // 
            this.buttonDlsStart.Location = new System.Drawing.Point(170, 8);
            this.buttonDlsStart.Name = "buttonDlsStart";
            this.buttonDlsStart.Size = new System.Drawing.Size(75, 23);
            this.buttonDlsStart.TabIndex = 4;
            this.buttonDlsStart.Text = "Dls&Start";
            this.buttonDlsStart.UseVisualStyleBackColor = true;
            this.buttonDlsStart.Click += new System.EventHandler(this.buttonDlsStart_Click);
            // 
            // checkBoxContinuous
            // 
            this.checkBoxContinuous.AutoSize = true;
            this.checkBoxContinuous.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxContinuous.Location = new System.Drawing.Point(931, 82);
            this.checkBoxContinuous.Name = "checkBoxContinuous";
            this.checkBoxContinuous.Size = new System.Drawing.Size(79, 17);
            this.checkBoxContinuous.TabIndex = 2;
            this.checkBoxContinuous.Text = "Continuous";
            this.checkBoxContinuous.UseVisualStyleBackColor = true;
            // 
            // buttonDlsHalt
            // 
            this.buttonDlsHalt.Location = new System.Drawing.Point(332, 8);
            this.buttonDlsHalt.Name = "buttonDlsHalt";
            this.buttonDlsHalt.Size = new System.Drawing.Size(75, 23);
            this.buttonDlsHalt.TabIndex = 5;
            this.buttonDlsHalt.Text = "Dls&Halt";
            this.buttonDlsHalt.UseVisualStyleBackColor = true;
            this.buttonDlsHalt.Click += new System.EventHandler(this.buttonDlsHalt_Click);
            // 
            // checkBoxRotate180
            // 
            this.checkBoxRotate180.AutoSize = true;
            this.checkBoxRotate180.Location = new System.Drawing.Point(337, 361);
            this.checkBoxRotate180.Name = "checkBoxRotate180";
            this.checkBoxRotate180.Size = new System.Drawing.Size(83, 17);
            this.checkBoxRotate180.TabIndex = 19;
            this.checkBoxRotate180.Text = "Rotate 180°";
            this.checkBoxRotate180.UseVisualStyleBackColor = true;
            this.checkBoxRotate180.CheckedChanged += new System.EventHandler(this.checkBoxRotate180_CheckedChanged);
            // 
            // checkBox2Rotate180
            // 
            this.checkBox2Rotate180.AutoSize = true;
            this.checkBox2Rotate180.Enabled = false;
            this.checkBox2Rotate180.Location = new System.Drawing.Point(728, 361);
            this.checkBox2Rotate180.Name = "checkBox2Rotate180";
            this.checkBox2Rotate180.Size = new System.Drawing.Size(83, 17);
            this.checkBox2Rotate180.TabIndex = 20;
            this.checkBox2Rotate180.Text = "Rotate 180°";
            this.checkBox2Rotate180.UseVisualStyleBackColor = true;
            this.checkBox2Rotate180.CheckedChanged += new System.EventHandler(this.checkBox2Rotate180_CheckedChanged);
            // 
            // DlsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1122, 404);
            this.Controls.Add(this.checkBox2Rotate180);
            this.Controls.Add(this.checkBoxRotate180);
            this.Controls.Add(this.buttonDlsHalt);
            this.Controls.Add(this.checkBoxContinuous);
            this.Controls.Add(this.buttonDlsStart);
            this.Controls.Add(this.buttonDlsGet);
            this.Controls.Add(this.numericUpDownFrameNumber);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonFrameDelete);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.numericUpDownLed);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numericUpDownGain);
            this.Controls.Add(this.buttonDlsConvert);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.numericUpDownExposureTime);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.buttonDlsFree);
            this.Controls.Add(this.buttonDlsAlloc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "DlsForm";
            this.Text = "ElraRa DLS API - Sequence Sample";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGain)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCamera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProjector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCamera2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExposureTime)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrameNumber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numericUpDownLed;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDownGain;
        private System.Windows.Forms.Button buttonDlsConvert;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox pictureBoxCamera;
        private System.Windows.Forms.PictureBox pictureBoxProjector;
        private System.Windows.Forms.NumericUpDown numericUpDownExposureTime;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Button buttonDlsFree;
        private System.Windows.Forms.Button buttonDlsAlloc;
        private System.Windows.Forms.Button buttonFrameDelete;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDownFrameNumber;
        private System.Windows.Forms.Button buttonDlsStart;
        private System.Windows.Forms.CheckBox checkBoxContinuous;
        private System.Windows.Forms.Button buttonDlsGet;
        private System.Windows.Forms.Button buttonDlsHalt;
        private System.Windows.Forms.CheckBox checkBoxRotate180;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.PictureBox pictureBoxCamera2;
        private System.Windows.Forms.CheckBox checkBox2Rotate180;
    }
}
