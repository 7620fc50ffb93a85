/*
 * Drives the player's windows and knob control in code, then checks the settings, labels and
 * positions that change. The sync tests map knobs to settings one way and, after the reset
 * buttons, settings back to knobs. The main window test follows which windows are visible through
 * Application.OpenForms. A Knob subclass reaches the knob's protected key, double-click and angle
 * methods.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NBSCLib;
using NBSCPlayer;
using WindowsFormsControlLibrary1;
using Xunit;

namespace Tests
{
    public class PlayerTests
    {
        /// <summary>
        /// Looks a control up by its Name among the parent's direct children; a wrong type throws
        /// on the cast.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls[name];
        }

        [Fact]
        public void SyncKnobsSetTheirSettingsAndLabelsShowPercent()
        {
            using (var form = new SyncSettingsForm())
            {
                // The expected setting for each knob at position 0.4. PLL speed 0.0004 and frame
                // PLL speed 0.04 are the position times 0.001 and 0.1, the same scales the reset
                // test checks in reverse.
                var knobs = new (string knob, string label, Func<SyncSettings, double> value, double expected)[]
                {
                    ("knobSyncTipUpdateSpeed", "lblSyncTipSpeed", s => s.SyncTipUpdateSpeed, 0.4),
                    ("knobSyncTipDecay", "lblSyncTipDecay", s => s.SyncTipDecay, 0.12),
                    ("knobSyncLevel", "lblSyncLevel", s => s.SyncLevel, 0.7),
                    ("knobLineShift", "lblLineShift", s => s.LineShift, -0.1),
                    ("knobPLLSpeed", "lblPllSpeed", s => s.SyncLinePLLSpeed, 0.0004),
                    ("knobPLLDecay", "lblPllDecay", s => s.SyncLinePLLDecay, 0.004),
                    ("knobFramePllSpeed", "lblFramePllSpeed", s => s.SyncFramePLLSpeed, 0.04),
                    ("knobFramePllDecay", "lblFramePllDecay", s => s.SyncFramePLLDecay, 0.0004),
                };
                foreach (var k in knobs)
                {
                    Find<Knob>(form, k.knob).Position = 0.4f;
                    Assert.Equal(k.expected, k.value(form.SyncSettings), 6);
                    // The label shows the knob's position, not the setting, as a percent in the
                    // current culture's P1 format.
                    Assert.Equal(0.4f.ToString("P1"), Find<Label>(form, k.label).Text);
                }
            }
        }

        [Fact]
        public void ResetAndTapeMoveTheKnobsToTheSettings()
        {
            using (var form = new SyncSettingsForm())
            {
                form.Show();
                var pllSpeed = Find<Knob>(form, "knobPLLSpeed");
                var frameSpeed = Find<Knob>(form, "knobFramePllSpeed");
                var level = Find<Knob>(form, "knobSyncLevel");
                // Moved off its default so the reset has to bring the knob back: the default level
                // 0.75 sits at position 0.5, just as 0.4 gave 0.7 above.
                level.Position = 1;
                Find<Button>(form, "btnResetTape").PerformClick();
                Assert.True(form.SyncSettings.SyncLinePLLSpeed > new SyncSettings().SyncLinePLLSpeed);
                // The tape line PLL speed 0.0006 puts its knob at 0.6, and the tape frame speed
                // 0.06 puts its knob at 0.6 too.
                Assert.Equal(form.SyncSettings.SyncLinePLLSpeed * 1000, pllSpeed.Position, 5);
                Assert.Equal(form.SyncSettings.SyncFramePLLSpeed * 10, frameSpeed.Position, 5);
                Assert.Equal(0.5f, level.Position);
                // Moved off again so the plain reset must return it to the default 0.0002,
                // position 0.2.
                pllSpeed.Position = 1;
                Find<Button>(form, "btnReset").PerformClick();
                Assert.Equal(new SyncSettings().SyncLinePLLSpeed, form.SyncSettings.SyncLinePLLSpeed);
                Assert.Equal(new SyncSettings().SyncLinePLLSpeed * 1000, pllSpeed.Position, 5);
            }
        }

        [Fact]
        public void TapeEqKnobsSetABAndC()
        {
            using (var form = new TapeEq())
            {
                Find<Knob>(form, "knobA").Position = 0.4f;
                Find<Knob>(form, "knobB").Position = 0.4f;
                Find<Knob>(form, "knobC").Position = 0.4f;
                Assert.Equal(-0.4, form.EQ.A, 6);
                Assert.Equal(-0.02, form.EQ.B, 6);
                Assert.Equal(0.01, form.EQ.C, 6);
                // Each label shows its coefficient in E4 notation, read after the knob changed it.
                Assert.Equal(form.EQ.A.ToString("E4"), Find<Label>(form, "lblAVal").Text);
                Assert.Equal(form.EQ.B.ToString("E4"), Find<Label>(form, "lblBVal").Text);
                Assert.Equal(form.EQ.C.ToString("E4"), Find<Label>(form, "lblCVal").Text);
            }
        }

        [Fact]
        public void VectorScopeHandsOutItsControlWhichPaintsTheCircle()
        {
            using (var form = new VectorScopeForm())
            {
                var scope = Assert.IsType<ScopeControl_VectorScope>(form.Scope);
                Assert.Contains(scope, form.Controls.Cast<Control>());
                // At 200 by 100 the centre is (100, 50) and the radius is min(100, 50) × 0.9 = 45.
                // So the circle's top is at y 5, and the horizontal axis starts at x 55. The point
                // y 3 lies above the circle, and (70, 30) lies inside it, off both axes.
                scope.Size = new Size(200, 100);
                using (var bmp = new Bitmap(200, 100))
                {
                    scope.DrawToBitmap(bmp, new Rectangle(0, 0, 200, 100));
                    Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(100, 3).ToArgb());
                    Assert.NotEqual(Color.Black.ToArgb(), bmp.GetPixel(100, 5).ToArgb());
                    Assert.NotEqual(Color.Black.ToArgb(), bmp.GetPixel(55, 50).ToArgb());
                    Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(70, 30).ToArgb());
                }
            }
        }

        [Fact]
        public void MainWindowOpensTheThreeWindowsAndKeepsTheSyncWindow()
        {
            using (var main = new MainForm())
            {
                main.Show();
                // A window counts as open only while it is visible, so a hidden sync window reads
                // as closed.
                Func<Type, Form> open = t => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType() == t && f.Visible);
                Action<string> click = text => main.Controls.OfType<Button>().Single(b => b.Text == text).PerformClick();
                click("Sync settings");
                var sync = open(typeof(SyncSettingsForm));
                Assert.NotNull(sync);
                click("Tape EQ");
                Assert.NotNull(open(typeof(TapeEq)));
                click("Vector scope");
                Assert.NotNull(open(typeof(VectorScopeForm)));
                // Closing the sync window only hides it, so the button shows the same instance
                // again.
                sync.Close();
                Assert.Null(open(typeof(SyncSettingsForm)));
                click("Sync settings");
                Assert.Same(sync, open(typeof(SyncSettingsForm)));
                // The other windows are shown without an owner, so disposing the main window
                // leaves them open; they are disposed here.
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList())
                    form.Dispose();
            }
        }

        class KeyedKnob : Knob
        {
            public void Press(Keys key) { OnKeyDown(new KeyEventArgs(key)); }
            public void DoubleClickIt() { OnDoubleClick(EventArgs.Empty); }
            /// <summary>
            /// Passes the point through PointToRad with (32, 26) as its other point, then through
            /// OToPos.
            /// </summary>
            public float PositionAt(float x, float y) { return OToPos(PointToRad(new PointF(32, 26), new PointF(x, y))); }
        }

        [Fact]
        public void KnobKeysStepAndStopAtTheEndsAndHomeRestoresTheDefault()
        {
            var knob = new KeyedKnob();
            int changed = 0;
            string property = null;
            knob.PositionChanged += (s, e) => changed++;
            knob.PropertyChanged += (s, e) => property = e.PropertyName;
            // From the default 0.5, Up steps by 0.01.
            knob.Press(Keys.Up);
            Assert.Equal(0.51f, knob.Position, 5);
            Assert.Equal(1, changed);
            Assert.Equal("Position", property);
            // Left steps back 0.01 to 0.5, and PageDown steps 0.1 to 0.4.
            knob.Press(Keys.Left);
            knob.Press(Keys.PageDown);
            Assert.Equal(0.4f, knob.Position, 5);
            // Twelve PageUps would reach 1.6, but the position stops at 1.
            for (int i = 0; i < 12; i++)
                knob.Press(Keys.PageUp);
            Assert.Equal(1f, knob.Position);
            knob.Press(Keys.Home);
            Assert.Equal(0.5f, knob.Position);
            // Sixty Downs from 0.5 would reach -0.1, but the position stops at 0.
            for (int i = 0; i < 60; i++)
                knob.Press(Keys.Down);
            Assert.Equal(0f, knob.Position);
            knob.DoubleClickIt();
            Assert.Equal(0.5f, knob.Position);
            // The point (32, 26) gives the middle position 0.5, and (33, 40), below and just right
            // of it, gives 1.
            Assert.Equal(0.5f, knob.PositionAt(32, 26));
            Assert.Equal(1f, knob.PositionAt(33, 40));
        }
    }
}
