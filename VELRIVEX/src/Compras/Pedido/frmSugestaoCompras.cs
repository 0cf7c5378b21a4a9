/*
 * Offers, for one supplier code, a modal choice between an automatic stock analysis and manual
 * product selection. The caller reads DialogResult and then the public checkboxes. While the
 * ideal-stock option is checked, the other three options are cleared and locked, and a button
 * opens the ideal-stock form for the stored supplier.
 */
using System.Windows.Forms;

namespace VELRIVEX.Compras.Pedido
{
	/// <summary>
	/// Modal choice: OK means run the analysis with the checked options, and Cancel means pick
	/// products manually. The checkboxes are public so the caller can read them afterwards.
	/// </summary>
	public class frmSugestaoCompras : System.Windows.Forms.Form
	{
		/// <summary>
		/// Supplier code from the constructor, used only to pass on to frmEstoqueIdeal.
		/// </summary>
		private int CodForn;
		private System.Windows.Forms.Button btnEntrar;
		private System.Windows.Forms.Button btnAnalise;
		private System.Windows.Forms.GroupBox gbAnalise;
		private System.Windows.Forms.Button btnAvalEstqIdeal;
		public System.Windows.Forms.CheckBox cbEstoqueIdeal;
		public System.Windows.Forms.CheckBox cbEstoAtuMenorMinimo;
		public System.Windows.Forms.CheckBox cbEstoAtuIgualZero;
		public System.Windows.Forms.CheckBox cbEstoAtuMenorZero;
		private System.ComponentModel.IContainer components = null;

		public frmSugestaoCompras(int aCodForn)
		{
			InitializeComponent();
			
			CodForn = aCodForn;
		}

		private void btnEntrar_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes the modal form. Manual choice is signalled as Cancel.
			this.DialogResult = DialogResult.Cancel;
		}

		private void btnAnalise_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		private void cbEstoqueIdeal_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			// Ideal stock excludes the other three options. Unchecking them also fires
			// VerBtnOkEnabled through their own handlers.
			if (cbEstoqueIdeal.Checked)
			{
				btnAvalEstqIdeal.Enabled = true;
				cbEstoAtuIgualZero.Checked = false;
				cbEstoAtuMenorMinimo.Checked = false;
				cbEstoAtuMenorZero.Checked = false;
				// Disabled after being cleared, so none of them can be checked again while ideal
				// stock stays on.
				cbEstoAtuIgualZero.Enabled = false;
				cbEstoAtuMenorMinimo.Enabled = false;
				cbEstoAtuMenorZero.Enabled = false;
			}
			else
			{
				btnAvalEstqIdeal.Enabled = false;
				cbEstoAtuIgualZero.Enabled = true;
				cbEstoAtuMenorMinimo.Enabled = true;
				cbEstoAtuMenorZero.Enabled = true;
			}
			VerBtnOkEnabled(sender, e);
		}

		private void VerBtnOkEnabled(System.Object sender, System.EventArgs e)
		{
			// Analysis is allowed only with at least one option checked. The button also starts
			// disabled.
			btnAnalise.Enabled = (!(cbEstoAtuIgualZero.Checked) && !(cbEstoAtuMenorMinimo.Checked) && !(cbEstoAtuMenorZero.Checked) && !(cbEstoqueIdeal.Checked)) ? false : true;
		}

		private void btnAvalEstqIdeal_Click(object sender, System.EventArgs e)
		{
			frmEstoqueIdeal frmEI = new frmEstoqueIdeal();
			// Assigned before ShowDialog, so the value is set before the dialog is shown.
			frmEI.CodForn = CodForn;
			frmEI.ShowDialog();
			// ShowDialog does not dispose the form, so it is disposed here.
			frmEI.Dispose();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only on an explicit Dispose call, so the components are released
			// only then.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Three checkboxes wire CheckedChanged straight to VerBtnOkEnabled, while cbEstoqueIdeal
		/// goes through its own handler, which also calls it.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnEntrar = new System.Windows.Forms.Button();
			this.btnAnalise = new System.Windows.Forms.Button();
			this.gbAnalise = new System.Windows.Forms.GroupBox();
			this.btnAvalEstqIdeal = new System.Windows.Forms.Button();
			this.cbEstoqueIdeal = new System.Windows.Forms.CheckBox();
			this.cbEstoAtuMenorMinimo = new System.Windows.Forms.CheckBox();
			this.cbEstoAtuIgualZero = new System.Windows.Forms.CheckBox();
			this.cbEstoAtuMenorZero = new System.Windows.Forms.CheckBox();
			this.gbAnalise.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnEntrar
			// 
			this.btnEntrar.Location = new System.Drawing.Point(285, 203);
			this.btnEntrar.Name = "btnEntrar";
			this.btnEntrar.Size = new System.Drawing.Size(256, 23);
			this.btnEntrar.TabIndex = 5;
			this.btnEntrar.Text = "Escolher os produtos manualmente";
			this.btnEntrar.Click += new System.EventHandler(this.btnEntrar_Click);
			// 
			// btnAnalise
			// 
			this.btnAnalise.Enabled = false;
			this.btnAnalise.Location = new System.Drawing.Point(13, 203);
			this.btnAnalise.Name = "btnAnalise";
			this.btnAnalise.Size = new System.Drawing.Size(256, 23);
			this.btnAnalise.TabIndex = 4;
			this.btnAnalise.Text = "Realizar a Análise com base nas opções acima";
			this.btnAnalise.Click += new System.EventHandler(this.btnAnalise_Click);
			// 
			// gbAnalise
			// 
			this.gbAnalise.Controls.Add(this.btnAvalEstqIdeal);
			this.gbAnalise.Controls.Add(this.cbEstoqueIdeal);
			this.gbAnalise.Controls.Add(this.cbEstoAtuMenorMinimo);
			this.gbAnalise.Controls.Add(this.cbEstoAtuIgualZero);
			this.gbAnalise.Controls.Add(this.cbEstoAtuMenorZero);
			this.gbAnalise.Location = new System.Drawing.Point(12, 12);
			this.gbAnalise.Name = "gbAnalise";
			this.gbAnalise.Size = new System.Drawing.Size(529, 185);
			this.gbAnalise.TabIndex = 3;
			this.gbAnalise.TabStop = false;
			this.gbAnalise.Text = "Escolha os tipos de análise que a cotação deve utilizar para consultar os produtos" +
    "";
			// 
			// btnAvalEstqIdeal
			// 
			this.btnAvalEstqIdeal.Enabled = false;
			this.btnAvalEstqIdeal.Location = new System.Drawing.Point(24, 148);
			this.btnAvalEstqIdeal.Name = "btnAvalEstqIdeal";
			this.btnAvalEstqIdeal.Size = new System.Drawing.Size(256, 23);
			this.btnAvalEstqIdeal.TabIndex = 6;
			this.btnAvalEstqIdeal.Text = "Avaliar estoque ideal para este fornecedor";
			this.btnAvalEstqIdeal.Click += new System.EventHandler(this.btnAvalEstqIdeal_Click);
			// 
			// cbEstoqueIdeal
			// 
			this.cbEstoqueIdeal.Location = new System.Drawing.Point(24, 118);
			this.cbEstoqueIdeal.Name = "cbEstoqueIdeal";
			this.cbEstoqueIdeal.Size = new System.Drawing.Size(348, 24);
			this.cbEstoqueIdeal.TabIndex = 3;
			this.cbEstoqueIdeal.Text = "Procurar produtos com estoque atual menor que o estoque ideal";
			this.cbEstoqueIdeal.CheckedChanged += new System.EventHandler(this.cbEstoqueIdeal_CheckedChanged);
			// 
			// cbEstoAtuMenorMinimo
			// 
			this.cbEstoAtuMenorMinimo.Location = new System.Drawing.Point(24, 88);
			this.cbEstoAtuMenorMinimo.Name = "cbEstoAtuMenorMinimo";
			this.cbEstoAtuMenorMinimo.Size = new System.Drawing.Size(472, 24);
			this.cbEstoAtuMenorMinimo.TabIndex = 2;
			this.cbEstoAtuMenorMinimo.Text = "Procurar produtos com estoque atual menor que o estoque mínimo e maior que zero (" +
    " 0 )";
			this.cbEstoAtuMenorMinimo.CheckedChanged += new System.EventHandler(this.VerBtnOkEnabled);
			// 
			// cbEstoAtuIgualZero
			// 
			this.cbEstoAtuIgualZero.Location = new System.Drawing.Point(24, 58);
			this.cbEstoAtuIgualZero.Name = "cbEstoAtuIgualZero";
			this.cbEstoAtuIgualZero.Size = new System.Drawing.Size(320, 24);
			this.cbEstoAtuIgualZero.TabIndex = 1;
			this.cbEstoAtuIgualZero.Text = "Procurar produtos com estoque atual igual a zero ( 0 )";
			this.cbEstoAtuIgualZero.CheckedChanged += new System.EventHandler(this.VerBtnOkEnabled);
			// 
			// cbEstoAtuMenorZero
			// 
			this.cbEstoAtuMenorZero.Location = new System.Drawing.Point(24, 28);
			this.cbEstoAtuMenorZero.Name = "cbEstoAtuMenorZero";
			this.cbEstoAtuMenorZero.Size = new System.Drawing.Size(320, 24);
			this.cbEstoAtuMenorZero.TabIndex = 0;
			this.cbEstoAtuMenorZero.Text = "Procurar produtos com estoque atual menor que zero ( 0 )";
			this.cbEstoAtuMenorZero.CheckedChanged += new System.EventHandler(this.VerBtnOkEnabled);
			// 
			// frmSugestaoCompras
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(553, 235);
			this.Controls.Add(this.btnEntrar);
			this.Controls.Add(this.btnAnalise);
			this.Controls.Add(this.gbAnalise);
			this.Name = "frmSugestaoCompras";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Sugestao de Compras";
			this.gbAnalise.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
