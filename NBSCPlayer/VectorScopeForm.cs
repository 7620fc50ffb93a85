/*
 * Hosts one vector scope control that fills the window and exposes it through the Scope property
 * as an IScope, so other code works with the control directly. InitializeComponent creates the
 * control and anchors it on all four sides, so it resizes with the form. Each settings handler
 * calls UpdateSettings, which the constructor also runs once after the controls exist.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NBSCLib;
namespace NBSCPlayer
{
    /// <summary>The vector scope form.</summary>
    public class VectorScopeForm : Form
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The only child control. InitializeComponent sets it once, and Scope returns it.
        /// </summary>
        private NBSCLib.ScopeControl_VectorScope scopeControl_VectorScope1;

        /// <summary>Gets the scope.</summary>
        public IScope Scope
        {
            // Returns the hosted control itself, not a wrapper, so callers act on the same
            // instance this form displays.
            get { return scopeControl_VectorScope1; }
        }

        /// <summary>Initializes a new instance of the <see cref="VectorScopeForm"/> class.</summary>
        public VectorScopeForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that any settings it applies find the scope
            // control already created.
            UpdateSettings();
        }
        private void Scope_Load(object sender, EventArgs e)
        {

        }

        #region LabelSettings
        private void cbFrame_CheckedChanged(object sender, EventArgs e)
        {
            // Every change handler here and below calls the same refresh, so a single method
            // decides the whole settings state whichever option changed.
            UpdateSettings();
        }

        private void cbOneLine_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void cbComponent_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void cbY_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void cbI_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void cbQ_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void cbR_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void cbG_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void cbB_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        /// <summary>Updates the settings.</summary>
        protected void UpdateSettings()
        {
        }

        #endregion

        /// <summary>
        /// These handlers sit outside the region but follow the same pattern of refreshing all
        /// settings on any change.
        /// </summary>
        private void cbC_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void cbSyncTip_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void cbSyncLevel_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The scope control is disposed by base.Dispose through the form's Controls
            // collection, not through components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>Required method for Designer support - do not modify
        /// the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.scopeControl_VectorScope1 = new NBSCLib.ScopeControl_VectorScope();
            this.SuspendLayout();
            // 
            // scopeControl_VectorScope1
            // 
            this.scopeControl_VectorScope1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scopeControl_VectorScope1.Location = new System.Drawing.Point(0, 1);
            this.scopeControl_VectorScope1.Name = "scopeControl_VectorScope1";
            this.scopeControl_VectorScope1.Size = new System.Drawing.Size(347, 289);
            this.scopeControl_VectorScope1.TabIndex = 0;
            this.scopeControl_VectorScope1.Text = "scopeControl_VectorScope1";
            // 
            // VectorScopeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(348, 290);
            this.Controls.Add(this.scopeControl_VectorScope1);
            this.Name = "VectorScopeForm";
            this.Text = "VectorScope";
            this.Load += new System.EventHandler(this.Scope_Load);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
