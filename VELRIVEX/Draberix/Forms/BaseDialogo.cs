/*
 * Base form for small fixed dialogs. It creates the Confirmar and Cancelar buttons and a tooltip
 * owned by the components container, which Dispose releases.
 */
using System.Windows.Forms;

namespace Draberix.Forms
{
    /// <summary>
    /// Base das caixas de diálogo pequenas: os botões Confirmar e Cancelar, que o diálogo posiciona e
    /// liga aos seus próprios tratadores, e as dicas (Hints).
    /// </summary>
    public class BaseDialogo : Form
    {
        protected Button btnConfirmar;
        protected Button btnCancelar;
        protected ToolTip Hints;
        private System.ComponentModel.IContainer components;

        public BaseDialogo()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnConfirmar = new Button();
            this.btnCancelar = new Button();
            this.Hints = new ToolTip(this.components);
            this.SuspendLayout();
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Text = "Confirmar F3";
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Text = "Cancelar F4";
            this.Controls.Add(this.btnConfirmar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "BaseDialogo";
            this.ResumeLayout(false);
        }
    }
}
