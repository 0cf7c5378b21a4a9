/*
 * Provides a base dialog with a tab control holding a General page plus Confirm and Cancel
 * buttons; subclasses add their controls to tbGeneral. Confirmed() shows the form modally. The
 * buttons and the F3 and F4 keys both go through ToConfirm and ToCancel, which end the modal loop
 * by setting DialogResult, so overriding those two methods changes both paths at once.
 */
using System;
using System.Windows.Forms;
using Draberix.Class;

namespace Draberix.Models
{
    /// <summary>
    /// Base dos formulários de edição: uma aba de dados e os botões Confirmar (F3) e Cancelar (F4).
    /// Mostrado por Confirmed(), que devolve true quando o usuário confirmou.
    /// </summary>
    public class mdlBaseEdit : Form
    {
        protected internal TabControl tcEdit;
        protected internal TabPage tbGeneral;
        protected internal Button btnConfirmar;
        protected internal Button btnCancelar;

        private ConvertValue _ID = new ConvertValue();

        public mdlBaseEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Código do registro editado; ao confirmar uma inclusão o formulário guarda aqui o código gravado.
        /// </summary>
        public ConvertValue ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public enmStatusForm StatusForm { get; set; } = enmStatusForm.NewRecord;

        /// <summary>
        /// This blocks until the dialog closes. Any result other than OK counts as not confirmed,
        /// including closing the window by other means.
        /// </summary>
        public bool Confirmed()
        {
            return ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// Setting DialogResult to OK is what closes the modal dialog and makes Confirmed() return
        /// true.
        /// </summary>
        public virtual void ToConfirm()
        {
            DialogResult = DialogResult.OK;
        }

        public virtual void ToCancel()
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            ToConfirm();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            ToCancel();
        }

        /// <summary>
        /// F3 confirms only while the Confirm button is enabled and visible, so forms that hide it
        /// can't be confirmed from the keyboard. F4 always cancels. Returning true consumes both
        /// keys, so they never reach the focused control.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F3)
            {
                if (btnConfirmar.Enabled && btnConfirmar.Visible)
                    ToConfirm();
                return true;
            }
            if (keyData == Keys.F4)
            {
                ToCancel();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void InitializeComponent()
        {
            this.tcEdit = new TabControl();
            this.tbGeneral = new TabPage();
            this.btnConfirmar = new Button();
            this.btnCancelar = new Button();
            this.tcEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcEdit
            // 
            this.tcEdit.Controls.Add(this.tbGeneral);
            this.tcEdit.Location = new System.Drawing.Point(4, 4);
            this.tcEdit.Name = "tcEdit";
            this.tcEdit.SelectedIndex = 0;
            this.tcEdit.Size = new System.Drawing.Size(400, 200);
            this.tcEdit.TabIndex = 0;
            // 
            // tbGeneral
            // 
            this.tbGeneral.Location = new System.Drawing.Point(4, 22);
            this.tbGeneral.Name = "tbGeneral";
            this.tbGeneral.Padding = new Padding(3);
            this.tbGeneral.Size = new System.Drawing.Size(392, 174);
            this.tbGeneral.TabIndex = 0;
            this.tbGeneral.Text = "Geral";
            this.tbGeneral.UseVisualStyleBackColor = true;
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Location = new System.Drawing.Point(228, 208);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new System.Drawing.Size(85, 23);
            this.btnConfirmar.TabIndex = 1;
            this.btnConfirmar.Text = "Confirmar F3";
            this.btnConfirmar.UseVisualStyleBackColor = true;
            this.btnConfirmar.Click += new EventHandler(this.btnConfirmar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(319, 208);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(85, 23);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar F4";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // mdlBaseEdit
            // 
            this.ClientSize = new System.Drawing.Size(409, 236);
            this.Controls.Add(this.tcEdit);
            this.Controls.Add(this.btnConfirmar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "mdlBaseEdit";
            this.tcEdit.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
