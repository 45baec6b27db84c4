namespace Dls_Snapshot_Sample
{
    partial class DlsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxCamera = new System.Windows.Forms.PictureBox();
            this.pictureBoxProjector = new System.Windows.Forms.PictureBox();
            this.pictureBoxCamera2 = new System.Windows.Forms.PictureBox();
            this.buttonDlsGet = new System.Windows.Forms.Button();
            this.buttonDlsAlloc = new System.Windows.Forms.Button();
            this.buttonDlsFree = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.buttonDlsPrepare = new System.Windows.Forms.Button();
            this.numericUpDownGain = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDownLed = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDownExposureTime = new System.Windows.Forms.NumericUpDown();
            this.buttonDlsStart = new System.Windows.Forms.Button();
            this.checkBoxContinuous = new System.Windows.Forms.CheckBox();
            this.buttonDlsHalt = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCamera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProjector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCamera2)).BeginInit();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExposureTime)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 326F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 390F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 392F));
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxCamera, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxProjector, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxCamera2, 2, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(8, 106);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 247F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1111, 248);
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
            this.pictureBoxCamera2.TabIndex = 15;
            this.pictureBoxCamera2.TabStop = false;
            this.pictureBoxCamera2.Visible = false;
            // 
            // buttonDlsGet
            // 
            this.buttonDlsGet.Location = new System.Drawing.Point(251, 8);
            this.buttonDlsGet.Name = "buttonDlsGet";
            this.buttonDlsGet.Size = new System.Drawing.Size(75, 23);
            this.buttonDlsGet.TabIndex = 6;
            this.buttonDlsGet.Text = "Dls&Get";
            this.buttonDlsGet.UseVisualStyleBackColor = true;
            this.buttonDlsGet.Click += new System.EventHandler(this.buttonDlsGet_Click);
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
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 357);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1128, 22);
            this.statusStrip1.TabIndex = 14;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(172, 17);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabelStatusCode";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(189, 17);
            this.toolStripStatusLabel2.Text = "toolStripStatusLabelFrameNumber";
            // 
            // buttonDlsPrepare
            // 
            this.buttonDlsPrepare.Location = new System.Drawing.Point(89, 8);
            this.buttonDlsPrepare.Name = "buttonDlsPrepare";
            this.buttonDlsPrepare.Size = new System.Drawing.Size(75, 23);
            this.buttonDlsPrepare.TabIndex = 3;
            this.buttonDlsPrepare.Text = "DlsP&repare";
            this.buttonDlsPrepare.UseVisualStyleBackColor = true;
            this.buttonDlsPrepare.Click += new System.EventHandler(this.buttonDlsPrepare_Click);
            // 
            // numericUpDownGain
            // 
            this.numericUpDownGain.Location = new System.Drawing.Point(997, 8);
            this.numericUpDownGain.Maximum = new decimal(new int[] {
            480,
            0,
            0,
            0});
            this.numericUpDownGain.Name = "numericUpDownGain";
            this.numericUpDownGain.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownGain.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AccessibleDescription = "";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(965, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Gai&n";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Push all buttons from left to right.";
            // 
            // label5
            // 
            this.label5.AccessibleDescription = "";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(965, 32);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(28, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "&LED";
            // 
            // numericUpDownLed
            // 
            this.numericUpDownLed.Location = new System.Drawing.Point(997, 32);
            this.numericUpDownLed.Name = "numericUpDownLed";
            this.numericUpDownLed.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownLed.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AccessibleDescription = "";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(917, 56);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "E&xposure Time";
            // 
            // numericUpDownExposureTime
            // 
            this.numericUpDownExposureTime.Location = new System.Drawing.Point(997, 56);
            this.numericUpDownExposureTime.Name = "numericUpDownExposureTime";
            this.numericUpDownExposureTime.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownExposureTime.TabIndex = 11;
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
            this.checkBoxContinuous.Location = new System.Drawing.Point(932, 82);
            this.checkBoxContinuous.Name = "checkBoxContinuous";
            this.checkBoxContinuous.Size = new System.Drawing.Size(79, 17);
            this.checkBoxContinuous.TabIndex = 2;
            this.checkBoxContinuous.Text = "Continuous";
            this.checkBoxContinuous.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            // DlsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1128, 379);
            this.Controls.Add(this.buttonDlsHalt);
            this.Controls.Add(this.checkBoxContinuous);
            this.Controls.Add(this.buttonDlsGet);
            this.Controls.Add(this.buttonDlsStart);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.numericUpDownExposureTime);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.numericUpDownLed);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numericUpDownGain);
            this.Controls.Add(this.buttonDlsPrepare);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.buttonDlsFree);
            this.Controls.Add(this.buttonDlsAlloc);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "DlsForm";
            this.Text = "ElraRa DLS API - Snapshot Sample";
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCamera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProjector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCamera2)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExposureTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox pictureBoxCamera;
        private System.Windows.Forms.PictureBox pictureBoxProjector;
        private System.Windows.Forms.Button buttonDlsAlloc;
        private System.Windows.Forms.Button buttonDlsFree;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Button buttonDlsPrepare;
        private System.Windows.Forms.NumericUpDown numericUpDownGain;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numericUpDownLed;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDownExposureTime;
        private System.Windows.Forms.Button buttonDlsStart;
        private System.Windows.Forms.Button buttonDlsGet;
        private System.Windows.Forms.CheckBox checkBoxContinuous;
        private System.Windows.Forms.Button buttonDlsHalt;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.PictureBox pictureBoxCamera2;
    }
}
