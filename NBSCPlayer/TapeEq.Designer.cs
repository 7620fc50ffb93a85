namespace NBSCPlayer
{
    partial class TapeEq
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
            this.knobC = new WindowsFormsControlLibrary1.Knob();
            this.knobB = new WindowsFormsControlLibrary1.Knob();
            this.knobA = new WindowsFormsControlLibrary1.Knob();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblAVal = new System.Windows.Forms.Label();
            this.lblBVal = new System.Windows.Forms.Label();
            this.lblCVal = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // knobC
            // 
            this.knobC.Location = new System.Drawing.Point(144, 3);
            this.knobC.Name = "knobC";
            this.knobC.Position = 0.5F;
            this.knobC.Size = new System.Drawing.Size(64, 53);
            this.knobC.TabIndex = 2;
            this.knobC.Text = "knob3";
            this.knobC.PositionChanged += new System.EventHandler(this.knobC_PositionChanged);
            // 
            // knobB
            // 
            this.knobB.Location = new System.Drawing.Point(74, 3);
            this.knobB.Name = "knobB";
            this.knobB.Position = 0.5F;
            this.knobB.Size = new System.Drawing.Size(64, 53);
            this.knobB.TabIndex = 1;
            this.knobB.Text = "knob2";
            this.knobB.PositionChanged += new System.EventHandler(this.knobB_PositionChanged);
            // 
            // knobA
            // 
            this.knobA.Location = new System.Drawing.Point(4, 3);
            this.knobA.Name = "knobA";
            this.knobA.Position = 0.5F;
            this.knobA.Size = new System.Drawing.Size(64, 53);
            this.knobA.TabIndex = 0;
            this.knobA.Text = "A";
            this.knobA.Click += new System.EventHandler(this.knobA_Click);
            this.knobA.PositionChanged += new System.EventHandler(this.knobA_PositionChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "A";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(74, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "B";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(144, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "C";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAVal
            // 
            this.lblAVal.Location = new System.Drawing.Point(4, 75);
            this.lblAVal.Name = "lblAVal";
            this.lblAVal.Size = new System.Drawing.Size(64, 16);
            this.lblAVal.TabIndex = 6;
            this.lblAVal.Text = "A";
            this.lblAVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBVal
            // 
            this.lblBVal.Location = new System.Drawing.Point(74, 75);
            this.lblBVal.Name = "lblBVal";
            this.lblBVal.Size = new System.Drawing.Size(64, 16);
            this.lblBVal.TabIndex = 7;
            this.lblBVal.Text = "A";
            this.lblBVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCVal
            // 
            this.lblCVal.Location = new System.Drawing.Point(144, 75);
            this.lblCVal.Name = "lblCVal";
            this.lblCVal.Size = new System.Drawing.Size(64, 16);
            this.lblCVal.TabIndex = 8;
            this.lblCVal.Text = "A";
            this.lblCVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TapeEq
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(219, 100);
            this.Controls.Add(this.lblCVal);
            this.Controls.Add(this.lblBVal);
            this.Controls.Add(this.lblAVal);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.knobC);
            this.Controls.Add(this.knobB);
            this.Controls.Add(this.knobA);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "TapeEQ";
            this.Text = "TapeEQ";
            this.Load += new System.EventHandler(this.TapeEQ_Load);
            this.ResumeLayout(false);

        }

        private WindowsFormsControlLibrary1.Knob knobA;
        private WindowsFormsControlLibrary1.Knob knobB;
        private WindowsFormsControlLibrary1.Knob knobC;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblAVal;
        private System.Windows.Forms.Label lblBVal;
        private System.Windows.Forms.Label lblCVal;
    }
}
