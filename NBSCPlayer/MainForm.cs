using System;
using System.Drawing;
using System.Windows.Forms;

namespace NBSCPlayer
{
    /// <summary>
    /// The player's main window: opens the sync settings, tape EQ and vector scope windows.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Kept for the program's lifetime, since closing it only hides it.
        /// </summary>
        private SyncSettingsForm syncSettingsForm = new SyncSettingsForm();
        private TapeEq tapeEq;
        private VectorScopeForm vectorScopeForm;

        public MainForm()
        {
            Text = "NBSC Player";
            ClientSize = new Size(300, 40);
            AddButton("Sync settings", 5, (s, e) => syncSettingsForm.Show());
            AddButton("Tape EQ", 105, (s, e) => ShowNew(ref tapeEq));
            AddButton("Vector scope", 205, (s, e) => ShowNew(ref vectorScopeForm));
        }

        /// <summary>
        /// Shows the window, made anew when it has not been made yet or was closed.
        /// </summary>
        private static void ShowNew<T>(ref T form) where T : Form, new()
        {
            if (form == null || form.IsDisposed)
                form = new T();
            form.Show();
        }

        private void AddButton(string text, int x, EventHandler click)
        {
            Button b = new Button { Text = text, Location = new Point(x, 8), Size = new Size(90, 24) };
            b.Click += click;
            Controls.Add(b);
        }
    }
}
