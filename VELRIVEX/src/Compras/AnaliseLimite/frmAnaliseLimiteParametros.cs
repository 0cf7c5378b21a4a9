/*
 * Collects an issue date, a payment condition and a total value and passes them to
 * frmAnaliseLimite.Run. The date starts at the database server's clock, and the condition list
 * holds only active CDCONDPGTO rows ordered by code.
 */
using System;
using System.Windows.Forms;
using Draberix.Class;
using Draberix.Controls;
using Draberix.Dialog;
using Draberix.Forms;

namespace VELRIVEX.Compras.AnaliseLimite
{
	/// <summary>
	/// Pede a data de emissão, a condição de pagamento e o valor total e mostra a análise de limite da compra.
	/// </summary>
	public class frmAnaliseLimiteParametros : BaseDialogo
	{
		private Label lblDtEmissao;
		private Label lblCondicao;
		private Label lblValor;
		private kcmTextBox txtDtEmissao;
		private kcmCombobox cbCondicao;
		private kcmTextBox txtValor;

		public frmAnaliseLimiteParametros()
		{
			InitializeComponent();

			txtDtEmissao.AsDateTime = Global.Dados.db.DateTimeServer();
			// The combo displays DESCRICAO but yields CODCOND, which is converted to int on
			// confirm.
			cbCondicao.DataSource = Global.Dados.db.AsDataset("SELECT CODCOND, DESCRICAO FROM CDCONDPGTO WHERE INATIVO = 'N' ORDER BY CODCOND").Tables[0];
			cbCondicao.DisplayMember = "DESCRICAO";
			cbCondicao.ValueMember = "CODCOND";
		}

		private void btnConfirmar_Click(object sender, EventArgs e)
		{
			try
			{
				// Any exception from the run is shown as a warning instead of propagating.
				frmAnaliseLimite.Run(txtDtEmissao.Text, ConvertValue.ToInt(cbCondicao.SelectedValue), txtValor.AsDecimal, true);
			}
			catch (Exception ex)
			{
				Msg.Warning(ex.Message);
			}
		}

		private void btnCancelar_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// F3 confirms and F4 cancels, and both keys are marked handled. Every other key goes to
		/// the base handling.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.F3)
			{
				btnConfirmar_Click(this, new EventArgs());
				return true;
			}
			else if (keyData == Keys.F4)
			{
				btnCancelar_Click(this, new EventArgs());
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void InitializeComponent()
		{
			lblDtEmissao = new Label();
			lblCondicao = new Label();
			lblValor = new Label();
			txtDtEmissao = new kcmTextBox();
			cbCondicao = new kcmCombobox();
			txtValor = new kcmTextBox();
			this.SuspendLayout();

			lblDtEmissao.Location = new System.Drawing.Point(8, 12);
			lblDtEmissao.Size = new System.Drawing.Size(110, 16);
			lblDtEmissao.Text = "Data de emissão";
			txtDtEmissao.AutoTypeValue = enmAutoTypeValue.StringDate;
			txtDtEmissao.Location = new System.Drawing.Point(120, 10);
			txtDtEmissao.Size = new System.Drawing.Size(90, 20);
			txtDtEmissao.TabIndex = 0;

			lblCondicao.Location = new System.Drawing.Point(8, 40);
			lblCondicao.Size = new System.Drawing.Size(110, 16);
			lblCondicao.Text = "Condição de pgto.";
			cbCondicao.DropDownStyle = ComboBoxStyle.DropDownList;
			cbCondicao.Location = new System.Drawing.Point(120, 38);
			cbCondicao.Size = new System.Drawing.Size(200, 21);
			cbCondicao.TabIndex = 1;

			lblValor.Location = new System.Drawing.Point(8, 68);
			lblValor.Size = new System.Drawing.Size(110, 16);
			lblValor.Text = "Valor total";
			txtValor.AutoTypeValue = enmAutoTypeValue.Decimal;
			txtValor.Location = new System.Drawing.Point(120, 66);
			txtValor.Size = new System.Drawing.Size(100, 20);
			txtValor.TabIndex = 2;
			txtValor.TextAlign = HorizontalAlignment.Right;

			btnConfirmar.Location = new System.Drawing.Point(157, 100);
			btnConfirmar.Size = new System.Drawing.Size(80, 23);
			btnConfirmar.TabIndex = 3;
			btnConfirmar.Click += new EventHandler(this.btnConfirmar_Click);
			btnCancelar.Location = new System.Drawing.Point(240, 100);
			btnCancelar.Size = new System.Drawing.Size(80, 23);
			btnCancelar.TabIndex = 4;
			btnCancelar.Click += new EventHandler(this.btnCancelar_Click);

			ClientSize = new System.Drawing.Size(328, 131);
			Controls.AddRange(new Control[] { lblDtEmissao, txtDtEmissao, lblCondicao, cbCondicao, lblValor, txtValor });
			Name = "frmAnaliseLimiteParametros";
			Text = "Análise de Limite";
			this.ResumeLayout(false);
		}
	}
}
