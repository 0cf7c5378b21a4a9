/*
 * Prompts for a password in a masked text box. Confirming, by button or F3, copies the text into
 * strSenha, sets blnConfirmou and closes the dialog; cancelling, by button or F4, only closes it.
 * Pressing Enter in the box moves focus to Confirmar instead of submitting, so a second Enter or
 * F3 is needed. The caller reads the two public fields after the dialog closes.
 */
using System.Windows.Forms;
using Draberix.Forms;

namespace VELRIVEX.Cotacao
{
	public class frmSenhaForn : BaseDialogo
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtSenha;
		public string strSenha = "";
		public bool blnConfirmou = false;
		
		private System.ComponentModel.Container components = null;

		public frmSenhaForn()
		{
			InitializeComponent();
		}

		private void btnCancelar_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Callers should read strSenha only when blnConfirmou is true; cancelling or closing
		/// leaves it false and strSenha empty.
		/// </summary>
		private void btnConfirmar_Click(object sender, System.EventArgs e)
		{
			strSenha = txtSenha.Text;
			blnConfirmou = true;
			this.Close ();
		}

		private void txtSenha_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Discards the Enter character so it never reaches the text box.
			if ((char)Keys.Return == e.KeyChar)
			{
				e.Handled = true;
			}
        }

		private void txtSenha_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter only moves focus to Confirmar rather than confirming directly.
			if (e.KeyCode == Keys.Return)
			{
				e.Handled = true;
				btnConfirmar.Select();
			}		
		}

		private void txtSenha_Enter(object sender, System.EventArgs e)
		{
			// Highlights the box while it has focus; the Leave handler restores the normal window
			// color.
			txtSenha.BackColor = System.Drawing.SystemColors.Info;
		}

		private void txtSenha_Leave(object sender, System.EventArgs e)
		{
			txtSenha.BackColor = System.Drawing.SystemColors.Window;
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// WParam holds only the virtual-key code, so F3 and F4 act whatever modifier is held.
			if(msg.WParam.ToInt32() == (int)Keys.F3)
			{
				// Calls the click handler directly so F3 has exactly the same effect as pressing
				// Confirmar.
				btnConfirmar_Click(this, new System.EventArgs());
				return true;
			}
			else if(msg.WParam.ToInt32() == (int)Keys.F4)
			{
				btnCancelar_Click(this, new System.EventArgs());
				return true;
			}
			// Any other key falls through to the base dialog's own handling.
			return base.ProcessCmdKey(ref msg, keyData);	
		}

		protected override void Dispose( bool disposing )
		{
			// The designer component container is released only on explicit disposal, not on the
			// finalizer path.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			label1 = new System.Windows.Forms.Label();
			txtSenha = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// btnConfirmar
			// 
			btnConfirmar.Location = new System.Drawing.Point(173, 66);
			btnConfirmar.Name = "btnConfirmar";
			btnConfirmar.Size = new System.Drawing.Size(80, 23);
			btnConfirmar.TabIndex = 2;
			btnConfirmar.Text = "Confirmar F3";
			Hints.SetToolTip(this.btnConfirmar, "Confirmar");
			btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
			// 
			// btnCancelar
			// 
			btnCancelar.Location = new System.Drawing.Point(256, 66);
			btnCancelar.Name = "btnCancelar";
			btnCancelar.Size = new System.Drawing.Size(80, 23);
			btnCancelar.TabIndex = 3;
			btnCancelar.Text = "Cancelar F4";
			Hints.SetToolTip(this.btnCancelar, "Cancelar");
			btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(8, 16);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(162, 16);
			label1.TabIndex = 4;
			label1.Text = "Digite a sua senha de liberação";
			// 
			// txtSenha
			// 
			txtSenha.Location = new System.Drawing.Point(10, 37);
			txtSenha.Name = "txtSenha";
			txtSenha.PasswordChar = '*';
			txtSenha.Size = new System.Drawing.Size(326, 20);
			txtSenha.TabIndex = 1;
			txtSenha.Text = "";
			txtSenha.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSenha_KeyDown);
			txtSenha.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSenha_KeyPress);
			txtSenha.Leave += new System.EventHandler(this.txtSenha_Leave);
			txtSenha.Enter += new System.EventHandler(this.txtSenha_Enter);
			// 
			// frmSenhaForn
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(340, 97);
			Controls.Add(this.txtSenha);
			Controls.Add(this.label1);
			Name = "frmSenhaForn";
			Text = "Senha Fornecedor";
			Controls.SetChildIndex(this.label1, 0);
			Controls.SetChildIndex(this.txtSenha, 0);
			Controls.SetChildIndex(this.btnCancelar, 0);
			Controls.SetChildIndex(this.btnConfirmar, 0);
			this.ResumeLayout(false);

		}
	}
}
