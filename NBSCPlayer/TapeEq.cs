/*
 * Maps three knobs onto the A, B and C coefficients of an NBSCLib.TapeEqFilter and back. Moving a
 * knob writes all three coefficients, and the filter's Change event reflects the coefficients into
 * the knobs. The updating flag stops one direction from triggering the other.
 */
using System;
using System.Windows.Forms;

namespace NBSCPlayer
{
    public partial class TapeEq : Form
    {
        bool updating;
        NBSCLib.TapeEqFilter eq;

        public NBSCLib.TapeEqFilter EQ { get { return eq; } }

        public TapeEq()
        {
            InitializeComponent();
            eq = new NBSCLib.TapeEqFilter();
            eq.Change += eq_change;
            // Unlike the sync form, the knobs drive the filter at start: the designer's 0.5
            // positions give A = -0.5, B = -0.025 and C = 0.0125.
            UpdateSettings();
        }
        private void eq_change(object sender, EventArgs e)
        {
            if (updating) return;
            ReflectSettings();
        }

        private void TapeEQ_Load(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void knobA_Click(object sender, EventArgs e)
        {

        }

        private void knobA_PositionChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void knobC_PositionChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void knobB_PositionChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        void UpdateSettings()
        {
            // Set before the writes so that any Change event they raise skips ReflectSettings.
            updating = true;
            try
            {

                eq.A = -knobA.Position;
                eq.B = -0.05 * knobB.Position;
                eq.C = 0.025 * knobC.Position;
                UpdateLabels();
            }
            finally { updating = false; }
        }
        void ReflectSettings()
        {
            // Inverts the maps in UpdateSettings: A = -0.5 returns the knob to 0.5, and values
            // outside range are clamped.
            knobA.Position = Lim(-eq.A);
            knobB.Position = Lim(-20 * eq.B);
            knobC.Position = Lim(40 * eq.C);
            UpdateLabels();
        }
        void UpdateLabels()
        {
            // E4 gives exponent notation, e.g. -0.025 shows as -2.5000E-002.
            lblAVal.Text = eq.A.ToString("E4");
            lblBVal.Text = eq.B.ToString("E4");
            lblCVal.Text = eq.C.ToString("E4");
        }
        private float Lim(double v) => (float)(v > 1 ? 1 : v < 0 ? 0 : v);
    }
}
