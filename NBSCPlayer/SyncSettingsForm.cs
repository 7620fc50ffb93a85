/*
 * Edits an NBSCLib.SyncSettings object through eight knobs, mapping each knob's 0..1 position
 * linearly to one setting. Moving a knob calls UpdateSettings, which writes all eight settings
 * from the knobs. Construction and the reset buttons go the other way through ReflectSettings,
 * which turns settings back into knob positions clamped by Lim. Both directions share the updating
 * flag and end by refreshing the labels, and a user close only hides the form, so the same
 * settings object stays reachable.
 */
using System;
using System.Windows.Forms;

namespace NBSCPlayer
{
    public partial class SyncSettingsForm : Form
    {
        /// <summary>
        /// Created once in the constructor and exposed through SyncSettings; the reset buttons
        /// change it in place instead of replacing it.
        /// </summary>
        private NBSCLib.SyncSettings syncSettings;
        /// <summary>
        /// True while either sync direction runs, so UpdateSettings and ReflectSettings return at
        /// once; any PositionChanged raised while knobs are being set then cannot write rounded
        /// positions back into the settings.
        /// </summary>
        bool updating;
        public NBSCLib.SyncSettings SyncSettings { get { return syncSettings; } }

        public SyncSettingsForm()
        {
            InitializeComponent();
            syncSettings = new NBSCLib.SyncSettings();
            // Pushes the default settings into the knobs, replacing the designer's 0.5 positions.
            ReflectSettings();
        }
        private void SyncSettings_Load(object sender, EventArgs e) { ReflectSettings(); }

        private void syncSettings_change(object sender, EventArgs e)
        {
            if (updating) return;
            ReflectSettings();
        }
        void UpdateSettings()
        {
            if (updating) return;
            try
            {
                updating = true;
                syncSettings.SyncTipUpdateSpeed = knobSyncTipUpdateSpeed.Position;
                // Each setting is a linear map of a 0..1 position, e.g. decay 0.3 * 0.5 = 0.15;
                // sync level spans 0.5..1 and line shift spans -0.5..0.5.
                syncSettings.SyncTipDecay = 0.3 * knobSyncTipDecay.Position;
                syncSettings.SyncLevel = 0.5 + 0.5 * knobSyncLevel.Position;
                syncSettings.LineShift = knobLineShift.Position - 0.5;
                syncSettings.SyncLinePLLSpeed = knobPLLSpeed.Position / 1000d;
                syncSettings.SyncLinePLLDecay = knobPLLDecay.Position / 100d;
                syncSettings.SyncFramePLLSpeed = knobFramePllSpeed.Position / 10d;
                syncSettings.SyncFramePLLDecay = knobFramePllDecay.Position / 1000d;
                UpdateLabels();
            }
            finally
            {
                updating = false;
            }

        }

        void ReflectSettings()
        {
            if (updating) return;
            try
            {
                updating = true;
                knobSyncTipUpdateSpeed.Position = Lim(syncSettings.SyncTipUpdateSpeed);
                // Inverse of the UpdateSettings maps; Lim pins an out-of-range value, so
                // SyncTipDecay 0.45 gives 1.5 and the knob shows full.
                knobSyncTipDecay.Position = Lim(syncSettings.SyncTipDecay / 0.3);
                knobSyncLevel.Position = Lim(2 * (syncSettings.SyncLevel - 0.5));
                knobLineShift.Position = Lim(syncSettings.LineShift + 0.5);
                knobPLLSpeed.Position = Lim(syncSettings.SyncLinePLLSpeed * 1000);
                knobPLLDecay.Position = Lim(syncSettings.SyncLinePLLDecay * 100);
                knobFramePllSpeed.Position = Lim(syncSettings.SyncFramePLLSpeed * 10);
                knobFramePllDecay.Position = Lim(syncSettings.SyncFramePLLDecay * 1000);
                UpdateLabels();
            }
            finally
            {
                updating = false;
            }

        }
        /// <summary>
        /// Labels show knob positions as percentages, not the mapped settings, so a decay of 0.15
        /// reads as 50.0 %.
        /// </summary>
        void UpdateLabels()
        {
            lblSyncTipSpeed.Text = knobSyncTipUpdateSpeed.Position.ToString("P1");
            lblSyncTipDecay.Text = knobSyncTipDecay.Position.ToString("P1");
            lblSyncLevel.Text = knobSyncLevel.Position.ToString("P1");
            lblLineShift.Text = knobLineShift.Position.ToString("P1");
            lblPllSpeed.Text = knobPLLSpeed.Position.ToString("P1");
            lblPllDecay.Text = knobPLLDecay.Position.ToString("P1");
            lblFramePllSpeed.Text = knobFramePllSpeed.Position.ToString("P1");
            lblFramePllDecay.Text = knobFramePllDecay.Position.ToString("P1");
        }
        /// <summary>
        /// Clamps to 0..1 and narrows to float for Knob.Position.
        /// </summary>
        private float Lim(double v) { return (float)(v > 1 ? 1 : v < 0 ? 0 : v); }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Reset changes the settings object directly, so the knobs must be reflected
            // afterwards to match it.
            syncSettings.Reset();
            ReflectSettings();
        }

        private void knobSyncTipUpdateSpeed_PositionChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void knobSyncTipDecay_PositionChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void knobSyncLevel_PositionChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void knobLineShift_PositionChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void knobPLLSpeed_PositionChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void knobPLLDecay_PositionChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void SyncSettingsForm_Load(object sender, EventArgs e)
        {

        }

        private void knobFramePllSpeed_PositionChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void knobFramePllDecay_PositionChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void SyncSettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close becomes Hide; other reasons, such as application exit, close the
            // form normally.
            if(e.CloseReason== CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void knobPLLSpeed_Click(object sender, EventArgs e)
        {

        }

        private void btnResetTape_Click(object sender, EventArgs e)
        {
            syncSettings.ResetTape();
            ReflectSettings();
        }
    }
}
