/*
 * A dialog for editing one text value, read and written through CodProdForn. The caller sets the
 * value, shows the form, then reads blnConfirmou; only the confirm path (button or F3) sets it
 * true before closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELRIVEX
{
	public class mdlCodProdForn : BaseMdf
	{
        private TabPage tbGeral;
        private TextBox txtCodProdForn;
        private Label label1;

        public string CodProdForn
		{
			get
			{
				return this.txtCodProdForn.Text;
			}
			set
			{
				this.txtCodProdForn.Text = value;
			}
		}

		/// <summary>
		/// Stays false unless btnConfirmar_Click runs, and nothing resets it, so reusing one
		/// instance keeps an earlier true.
		/// </summary>
		public bool blnConfirmou = false;

		private System.ComponentModel.IContainer components = null;

		public mdlCodProdForn()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void txtCodProdForn_Enter(object sender, EventArgs e)
        {
            txtCodProdForn.BackColor = SystemColors.Info;
        }

        private void txtCodProdForn_Leave(object sender, EventArgs e)
        {
            txtCodProdForn.BackColor = SystemColors.Window;
        }

        private void txtCodProdForn_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Return is consumed and only moves focus to the confirm button, so a second
                // Return confirms.
                e.Handled = true;
                btnConfirmar.Select();
            }
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            blnConfirmou = true;
            Close();
        }

        private void mdlCodProdForn_Load(object sender, EventArgs e)
        {
            // Load runs on first showing, after any value set through CodProdForn, so typing
            // replaces the whole value.
            txtCodProdForn.Select();
            txtCodProdForn.SelectAll();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// This compares the key code in WParam, not keyData, so modifiers are ignored and
			// Shift+F3 also confirms.
			if(msg.WParam.ToInt32() == (int)Keys.F3)
			{
				btnConfirmar_Click(this, new EventArgs());
				return true;
			}
			else if(msg.WParam.ToInt32() == (int)Keys.F4)
			{
				btnCancelar_Click(this, new EventArgs());
				return true;
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tbGeral = new System.Windows.Forms.TabPage();
            this.txtCodProdForn = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tcEditor.SuspendLayout();
            this.tbGeral.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcEditor
            // 
            this.tcEditor.Controls.Add(this.tbGeral);
            this.tcEditor.Size = new System.Drawing.Size(350, 75);
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Location = new System.Drawing.Point(145, 91);
            this.btnConfirmar.Text = "Confirmar F3";
            this.Hints.SetToolTip(this.btnConfirmar, "Confirmar");
            this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(253, 91);
            this.btnCancelar.Text = "Cancelar F4";
            this.Hints.SetToolTip(this.btnCancelar, "Cancelar");
            // 
            // tbGeral
            // 
            this.tbGeral.Controls.Add(this.txtCodProdForn);
            this.tbGeral.Controls.Add(this.label1);
            this.tbGeral.Location = new System.Drawing.Point(4, 22);
            this.tbGeral.Name = "tbGeral";
            this.tbGeral.Padding = new System.Windows.Forms.Padding(3);
            this.tbGeral.Size = new System.Drawing.Size(342, 49);
            this.tbGeral.TabIndex = 0;
            this.tbGeral.Text = "Geral";
            this.tbGeral.UseVisualStyleBackColor = true;
            // 
            // txtCodProdForn
            // 
            this.txtCodProdForn.Location = new System.Drawing.Point(175, 10);
            this.txtCodProdForn.Name = "txtCodProdForn";
            this.txtCodProdForn.Size = new System.Drawing.Size(160, 20);
            this.txtCodProdForn.TabIndex = 1;
            this.txtCodProdForn.Enter += new System.EventHandler(this.txtCodProdForn_Enter);
            this.txtCodProdForn.Leave += new System.EventHandler(this.txtCodProdForn_Leave);
            this.txtCodProdForn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodProdForn_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(163, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Código do produto no fornecedor";
            // 
            // mdlCodProdForn
            // 
            this.ClientSize = new System.Drawing.Size(365, 122);
            this.Name = "mdlCodProdForn";
            this.Text = "Alterar código do produto no fornecedor";
            this.Load += new System.EventHandler(this.mdlCodProdForn_Load);
            this.tcEditor.ResumeLayout(false);
            this.tbGeral.ResumeLayout(false);
            this.tbGeral.PerformLayout();
            this.ResumeLayout(false);
        }
		#endregion
	}
}
