namespace NBSCPlayer
{
    partial class SyncSettingsForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblSyncTipSpeed = new System.Windows.Forms.Label();
            this.lblSyncTipDecay = new System.Windows.Forms.Label();
            this.lblSyncLevel = new System.Windows.Forms.Label();
            this.lblPllDecay = new System.Windows.Forms.Label();
            this.lblPllSpeed = new System.Windows.Forms.Label();
            this.lblLineShift = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.knobPLLDecay = new WindowsFormsControlLibrary1.Knob();
            this.knobPLLSpeed = new WindowsFormsControlLibrary1.Knob();
            this.knobLineShift = new WindowsFormsControlLibrary1.Knob();
            this.knobSyncLevel = new WindowsFormsControlLibrary1.Knob();
            this.knobSyncTipDecay = new WindowsFormsControlLibrary1.Knob();
            this.knobSyncTipUpdateSpeed = new WindowsFormsControlLibrary1.Knob();
            this.lblFramePllDecay = new System.Windows.Forms.Label();
            this.lblFramePllSpeed = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.knobFramePllDecay = new WindowsFormsControlLibrary1.Knob();
            this.knobFramePllSpeed = new WindowsFormsControlLibrary1.Knob();
            this.btnResetTape = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 29);
            this.label1.TabIndex = 3;
            this.label1.Text = "sync tip speed";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(74, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 29);
            this.label2.TabIndex = 4;
            this.label2.Text = "sync tip decay";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(144, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 29);
            this.label3.TabIndex = 5;
            this.label3.Text = "sync level";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSyncTipSpeed
            // 
            this.lblSyncTipSpeed.Location = new System.Drawing.Point(4, 88);
            this.lblSyncTipSpeed.Name = "lblSyncTipSpeed";
            this.lblSyncTipSpeed.Size = new System.Drawing.Size(64, 16);
            this.lblSyncTipSpeed.TabIndex = 6;
            this.lblSyncTipSpeed.Text = "A";
            this.lblSyncTipSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSyncTipDecay
            // 
            this.lblSyncTipDecay.Location = new System.Drawing.Point(74, 88);
            this.lblSyncTipDecay.Name = "lblSyncTipDecay";
            this.lblSyncTipDecay.Size = new System.Drawing.Size(64, 16);
            this.lblSyncTipDecay.TabIndex = 7;
            this.lblSyncTipDecay.Text = "A";
            this.lblSyncTipDecay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSyncLevel
            // 
            this.lblSyncLevel.Location = new System.Drawing.Point(144, 88);
            this.lblSyncLevel.Name = "lblSyncLevel";
            this.lblSyncLevel.Size = new System.Drawing.Size(64, 16);
            this.lblSyncLevel.TabIndex = 8;
            this.lblSyncLevel.Text = "A";
            this.lblSyncLevel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPllDecay
            // 
            this.lblPllDecay.Location = new System.Drawing.Point(354, 88);
            this.lblPllDecay.Name = "lblPllDecay";
            this.lblPllDecay.Size = new System.Drawing.Size(64, 16);
            this.lblPllDecay.TabIndex = 17;
            this.lblPllDecay.Text = "A";
            this.lblPllDecay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPllSpeed
            // 
            this.lblPllSpeed.Location = new System.Drawing.Point(284, 88);
            this.lblPllSpeed.Name = "lblPllSpeed";
            this.lblPllSpeed.Size = new System.Drawing.Size(64, 16);
            this.lblPllSpeed.TabIndex = 16;
            this.lblPllSpeed.Text = "A";
            this.lblPllSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLineShift
            // 
            this.lblLineShift.Location = new System.Drawing.Point(214, 88);
            this.lblLineShift.Name = "lblLineShift";
            this.lblLineShift.Size = new System.Drawing.Size(64, 16);
            this.lblLineShift.TabIndex = 15;
            this.lblLineShift.Text = "A";
            this.lblLineShift.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(354, 59);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(64, 29);
            this.label7.TabIndex = 14;
            this.label7.Text = "pll decay";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(284, 59);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(64, 29);
            this.label8.TabIndex = 13;
            this.label8.Text = "pll speed";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(214, 59);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(64, 29);
            this.label9.TabIndex = 12;
            this.label9.Text = "line shift";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(14, 110);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(60, 22);
            this.btnReset.TabIndex = 18;
            this.btnReset.Text = "reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // knobPLLDecay
            // 
            this.knobPLLDecay.Location = new System.Drawing.Point(354, 3);
            this.knobPLLDecay.Name = "knobPLLDecay";
            this.knobPLLDecay.Position = 0.5F;
            this.knobPLLDecay.Size = new System.Drawing.Size(64, 53);
            this.knobPLLDecay.TabIndex = 11;
            this.knobPLLDecay.Text = "knob3";
            this.knobPLLDecay.PositionChanged += new System.EventHandler(this.knobPLLDecay_PositionChanged);
            // 
            // knobPLLSpeed
            // 
            this.knobPLLSpeed.Location = new System.Drawing.Point(284, 3);
            this.knobPLLSpeed.Name = "knobPLLSpeed";
            this.knobPLLSpeed.Position = 0.5F;
            this.knobPLLSpeed.Size = new System.Drawing.Size(64, 53);
            this.knobPLLSpeed.TabIndex = 10;
            this.knobPLLSpeed.Text = "knob2";
            this.knobPLLSpeed.PositionChanged += new System.EventHandler(this.knobPLLSpeed_PositionChanged);
            this.knobPLLSpeed.Click += new System.EventHandler(this.knobPLLSpeed_Click);
            // 
            // knobLineShift
            // 
            this.knobLineShift.Location = new System.Drawing.Point(214, 3);
            this.knobLineShift.Name = "knobLineShift";
            this.knobLineShift.Position = 0.5F;
            this.knobLineShift.Size = new System.Drawing.Size(64, 53);
            this.knobLineShift.TabIndex = 9;
            this.knobLineShift.Text = "A";
            this.knobLineShift.PositionChanged += new System.EventHandler(this.knobLineShift_PositionChanged);
            // 
            // knobSyncLevel
            // 
            this.knobSyncLevel.Location = new System.Drawing.Point(144, 3);
            this.knobSyncLevel.Name = "knobSyncLevel";
            this.knobSyncLevel.Position = 0.5F;
            this.knobSyncLevel.Size = new System.Drawing.Size(64, 53);
            this.knobSyncLevel.TabIndex = 2;
            this.knobSyncLevel.Text = "knob3";
            this.knobSyncLevel.PositionChanged += new System.EventHandler(this.knobSyncLevel_PositionChanged);
            // 
            // knobSyncTipDecay
            // 
            this.knobSyncTipDecay.Location = new System.Drawing.Point(74, 3);
            this.knobSyncTipDecay.Name = "knobSyncTipDecay";
            this.knobSyncTipDecay.Position = 0.5F;
            this.knobSyncTipDecay.Size = new System.Drawing.Size(64, 53);
            this.knobSyncTipDecay.TabIndex = 1;
            this.knobSyncTipDecay.Text = "knob2";
            this.knobSyncTipDecay.PositionChanged += new System.EventHandler(this.knobSyncTipDecay_PositionChanged);
            // 
            // knobSyncTipUpdateSpeed
            // 
            this.knobSyncTipUpdateSpeed.Location = new System.Drawing.Point(4, 3);
            this.knobSyncTipUpdateSpeed.Name = "knobSyncTipUpdateSpeed";
            this.knobSyncTipUpdateSpeed.Position = 0.5F;
            this.knobSyncTipUpdateSpeed.Size = new System.Drawing.Size(64, 53);
            this.knobSyncTipUpdateSpeed.TabIndex = 0;
            this.knobSyncTipUpdateSpeed.Text = "A";
            this.knobSyncTipUpdateSpeed.PositionChanged += new System.EventHandler(this.knobSyncTipUpdateSpeed_PositionChanged);
            // 
            // lblFramePllDecay
            // 
            this.lblFramePllDecay.Location = new System.Drawing.Point(494, 88);
            this.lblFramePllDecay.Name = "lblFramePllDecay";
            this.lblFramePllDecay.Size = new System.Drawing.Size(64, 16);
            this.lblFramePllDecay.TabIndex = 24;
            this.lblFramePllDecay.Text = "A";
            this.lblFramePllDecay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFramePllSpeed
            // 
            this.lblFramePllSpeed.Location = new System.Drawing.Point(424, 88);
            this.lblFramePllSpeed.Name = "lblFramePllSpeed";
            this.lblFramePllSpeed.Size = new System.Drawing.Size(64, 16);
            this.lblFramePllSpeed.TabIndex = 23;
            this.lblFramePllSpeed.Text = "A";
            this.lblFramePllSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(494, 59);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 29);
            this.label6.TabIndex = 22;
            this.label6.Text = "frame pll decay";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(424, 59);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(64, 29);
            this.label10.TabIndex = 21;
            this.label10.Text = "frame pll speed";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // knobFramePllDecay
            // 
            this.knobFramePllDecay.Location = new System.Drawing.Point(494, 3);
            this.knobFramePllDecay.Name = "knobFramePllDecay";
            this.knobFramePllDecay.Position = 0.5F;
            this.knobFramePllDecay.Size = new System.Drawing.Size(64, 53);
            this.knobFramePllDecay.TabIndex = 20;
            this.knobFramePllDecay.Text = "knob3";
            this.knobFramePllDecay.PositionChanged += new System.EventHandler(this.knobFramePllDecay_PositionChanged);
            // 
            // knobFramePllSpeed
            // 
            this.knobFramePllSpeed.Location = new System.Drawing.Point(424, 3);
            this.knobFramePllSpeed.Name = "knobFramePllSpeed";
            this.knobFramePllSpeed.Position = 0.5F;
            this.knobFramePllSpeed.Size = new System.Drawing.Size(64, 53);
            this.knobFramePllSpeed.TabIndex = 19;
            this.knobFramePllSpeed.Text = "knob2";
            this.knobFramePllSpeed.PositionChanged += new System.EventHandler(this.knobFramePllSpeed_PositionChanged);
            // 
            // btnResetTape
            // 
            this.btnResetTape.Location = new System.Drawing.Point(80, 110);
            this.btnResetTape.Name = "btnResetTape";
            this.btnResetTape.Size = new System.Drawing.Size(60, 22);
            this.btnResetTape.TabIndex = 25;
            this.btnResetTape.Text = "tape";
            this.btnResetTape.UseVisualStyleBackColor = true;
            this.btnResetTape.Click += new System.EventHandler(this.btnResetTape_Click);
            // 
            // SyncSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(574, 144);
            this.Controls.Add(this.btnResetTape);
            this.Controls.Add(this.lblFramePllDecay);
            this.Controls.Add(this.lblFramePllSpeed);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.knobFramePllDecay);
            this.Controls.Add(this.knobFramePllSpeed);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.lblPllDecay);
            this.Controls.Add(this.lblPllSpeed);
            this.Controls.Add(this.lblLineShift);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.knobPLLDecay);
            this.Controls.Add(this.knobPLLSpeed);
            this.Controls.Add(this.knobLineShift);
            this.Controls.Add(this.lblSyncLevel);
            this.Controls.Add(this.lblSyncTipDecay);
            this.Controls.Add(this.lblSyncTipSpeed);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.knobSyncLevel);
            this.Controls.Add(this.knobSyncTipDecay);
            this.Controls.Add(this.knobSyncTipUpdateSpeed);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SyncSettingsForm";
            this.Text = "Sync Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SyncSettingsForm_FormClosing);
            this.Load += new System.EventHandler(this.SyncSettingsForm_Load);
            this.ResumeLayout(false);

        }

        private WindowsFormsControlLibrary1.Knob knobSyncTipUpdateSpeed;
        private WindowsFormsControlLibrary1.Knob knobSyncTipDecay;
        private WindowsFormsControlLibrary1.Knob knobSyncLevel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblSyncTipSpeed;
        private System.Windows.Forms.Label lblSyncTipDecay;
        private System.Windows.Forms.Label lblSyncLevel;
        private System.Windows.Forms.Label lblPllDecay;
        private System.Windows.Forms.Label lblPllSpeed;
        private System.Windows.Forms.Label lblLineShift;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private WindowsFormsControlLibrary1.Knob knobPLLDecay;
        private WindowsFormsControlLibrary1.Knob knobPLLSpeed;
        private WindowsFormsControlLibrary1.Knob knobLineShift;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Label lblFramePllDecay;
        private System.Windows.Forms.Label lblFramePllSpeed;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label10;
        private WindowsFormsControlLibrary1.Knob knobFramePllDecay;
        private WindowsFormsControlLibrary1.Knob knobFramePllSpeed;
        private System.Windows.Forms.Button btnResetTape;
    }
}
