/*
 * Provides the base edit dialog: a fixed-size form with the tcEditor tabs, the Confirmar and
 * Cancelar buttons, and a ToolTip owned by components, which Dispose releases.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace VELRIVEX
{
    /// <summary>
    /// Base dos formulários de edição antigos: as abas (tcEditor), Confirmar e Cancelar e as dicas
    /// (Hints). Confirmar é ligado por cada formulário; Cancelar fecha, salvo no formulário que tem o
    /// seu próprio btnCancelar_Click (que pergunta antes de fechar).
    /// </summary>
    public class BaseMdf : Form
    {
        protected TabControl tcEditor;
        protected Button btnConfirmar;
        protected Button btnCancelar;
        protected ToolTip Hints;
        private System.ComponentModel.IContainer components;

        public BaseMdf()
        {
            InitializeComponent();
            // The lookup checks the runtime type for its own non-public btnCancelar_Click; only
            // when none is declared does Cancelar get this Close handler. For a plain BaseMdf the
            // lookup finds this method, so nothing is wired.
            if (GetType().GetMethod("btnCancelar_Click", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) == null)
                this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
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
            this.tcEditor = new TabControl();
            this.btnConfirmar = new Button();
            this.btnCancelar = new Button();
            this.Hints = new ToolTip(this.components);
            this.SuspendLayout();
            // 
            // tcEditor
            // 
            this.tcEditor.Location = new System.Drawing.Point(8, 8);
            this.tcEditor.Name = "tcEditor";
            this.tcEditor.SelectedIndex = 0;
            this.tcEditor.Size = new System.Drawing.Size(400, 200);
            this.tcEditor.TabIndex = 0;
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Location = new System.Drawing.Point(216, 214);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new System.Drawing.Size(96, 23);
            this.btnConfirmar.TabIndex = 1;
            this.btnConfirmar.Text = "Confirmar F3";
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(312, 214);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(96, 23);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar F4";
            // 
            // BaseMdf
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(416, 245);
            this.Controls.Add(this.tcEditor);
            this.Controls.Add(this.btnConfirmar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "BaseMdf";
            this.ResumeLayout(false);
        }
    }
}
