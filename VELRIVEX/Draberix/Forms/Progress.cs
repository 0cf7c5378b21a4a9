/*
 * Shows a small fixed tool window with a caption and a progress bar. Each call to Show() makes the
 * window visible if it is hidden, then moves the bar one step, up to the maximum given to the
 * constructor.
 */
using System.Windows.Forms;

namespace Draberix.Forms
{
    /// <summary>
    /// Janela de progresso: cada chamada de Show() avança um passo, de zero até maximum.
    /// </summary>
    public class Progress : Form
    {
        private ProgressBar pbProgresso;
        private Label lblTexto;

        public Progress(int maximum)
            : this(maximum, "Aguarde...")
        {
        }

        public Progress(int maximum, string caption)
        {
            lblTexto = new Label { Text = caption, Location = new System.Drawing.Point(10, 10), Size = new System.Drawing.Size(300, 16) };
            pbProgresso = new ProgressBar { Maximum = maximum, Location = new System.Drawing.Point(10, 32), Size = new System.Drawing.Size(300, 20) };
            Controls.Add(lblTexto);
            Controls.Add(pbProgresso);
            ClientSize = new System.Drawing.Size(320, 62);
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// This hides Form.Show, so only calls made through a Progress reference take this path.
        /// The first call also counts as a step, so a bar with maximum 3 is full after the third
        /// call. Update() repaints right away, so the bar moves even while the caller keeps the UI
        /// thread busy.
        /// </summary>
        public new void Show()
        {
            if (!Visible)
                base.Show();
            // Stopping at Maximum keeps Value in the range ProgressBar accepts, so extra calls
            // just leave the bar full.
            if (pbProgresso.Value < pbProgresso.Maximum)
                pbProgresso.Value++;
            Update();
        }
    }
}
