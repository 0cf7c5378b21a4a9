/*
 * Dialog that lets the user pick which stock analyses a quotation should run, and hands the picks
 * back through three public bool fields that callers read after the form closes. All three
 * checkboxes share one CheckedChanged handler, which enables the analysis button only while at
 * least one box is checked. Enter moves focus down through the checkboxes to the analysis button,
 * or to the manual button when analysis is disabled.
 */
namespace VELRIVEX.Cotacao
{
	public class AnaliseCotacao : System.Windows.Forms.Form
	{
        private System.Windows.Forms.GroupBox gbAnalise;
        private System.Windows.Forms.CheckBox cbEstoAtuMenorZero;
        private System.Windows.Forms.CheckBox cbEstoAtuIgualZero;
        private System.Windows.Forms.CheckBox cbEstoAtuMenorMinimo;
        private System.Windows.Forms.Button btnAnalise;
        private System.Windows.Forms.Button btnEntrar;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Varuiaveis que retorna o check que foi escolhido.
        /// </summary>
        public bool blnEstMenorZero = false;
        public bool blnEstIgualZero = false;
        public bool blnEstMenorMini = false;

		public AnaliseCotacao()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Verifica se nenhum check box na analise foi escolhido.
        /// </summary>
        private void VerificaAnaliseDisponivel()
        {
            // Unchecking the last checked box disables the button again, restoring its initial
            // Enabled = false state.
            if (!cbEstoAtuIgualZero.Checked && !cbEstoAtuMenorMinimo.Checked && !cbEstoAtuMenorZero.Checked)
                btnAnalise.Enabled = false;
            else
                btnAnalise.Enabled = true;
        }

        /// <summary>
        /// Despite its name, this handles CheckedChanged for all three checkboxes.
        /// </summary>
        private void cbEstoAtuMenorZero_CheckedChanged(object sender, System.EventArgs e)
        {
            VerificaAnaliseDisponivel();
        }

        private void btnEntrar_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnAnalise_Click(object sender, System.EventArgs e)
        {
            // The flags take the checkbox states only at confirmation, so later toggles before
            // closing are not reflected.
            blnEstIgualZero     = cbEstoAtuIgualZero.Checked;
            blnEstMenorMini     = cbEstoAtuMenorMinimo.Checked;
            blnEstMenorZero     = cbEstoAtuMenorZero.Checked;
            this.Close();
        }

        private void cbEstoAtuMenorZero_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // Marking Enter handled stops its default processing and moves focus to the next
                // box.
                e.Handled = true;
                cbEstoAtuIgualZero.Select();
            }
        }

        private void cbEstoAtuIgualZero_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                e.Handled = true;
                cbEstoAtuMenorMinimo.Select();
            }
        }

        private void cbEstoAtuMenorMinimo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                e.Handled = true;
                // A disabled button cannot take focus, so focus falls back to the manual-selection
                // button.
                if (btnAnalise.CanFocus && btnAnalise.CanSelect)
                    btnAnalise.Select();
                else
                    btnEntrar.Select();
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on explicit disposal, not from the finalizer path.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbAnalise = new System.Windows.Forms.GroupBox();
            this.cbEstoAtuMenorMinimo = new System.Windows.Forms.CheckBox();
            this.cbEstoAtuIgualZero = new System.Windows.Forms.CheckBox();
            this.cbEstoAtuMenorZero = new System.Windows.Forms.CheckBox();
            this.btnAnalise = new System.Windows.Forms.Button();
            this.btnEntrar = new System.Windows.Forms.Button();
            this.gbAnalise.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbAnalise
            // 
            this.gbAnalise.Controls.Add(this.cbEstoAtuMenorMinimo);
            this.gbAnalise.Controls.Add(this.cbEstoAtuIgualZero);
            this.gbAnalise.Controls.Add(this.cbEstoAtuMenorZero);
            this.gbAnalise.Location = new System.Drawing.Point(8, 8);
            this.gbAnalise.Name = "gbAnalise";
            this.gbAnalise.Size = new System.Drawing.Size(528, 130);
            this.gbAnalise.TabIndex = 0;
            this.gbAnalise.TabStop = false;
            this.gbAnalise.Text = "Escolha os tipos de análise que a cotação deve utilizar para consultar os produto" +
                "s";
            // 
            // cbEstoAtuMenorMinimo
            // 
            this.cbEstoAtuMenorMinimo.Location = new System.Drawing.Point(24, 88);
            this.cbEstoAtuMenorMinimo.Name = "cbEstoAtuMenorMinimo";
            this.cbEstoAtuMenorMinimo.Size = new System.Drawing.Size(472, 24);
            this.cbEstoAtuMenorMinimo.TabIndex = 2;
            this.cbEstoAtuMenorMinimo.Text = "Procurar produtos com estoque atual menor que o estoque mínimo e maior que zero (" +
                " 0 )";
            this.cbEstoAtuMenorMinimo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbEstoAtuMenorMinimo_KeyDown);
            this.cbEstoAtuMenorMinimo.CheckedChanged += new System.EventHandler(this.cbEstoAtuMenorZero_CheckedChanged);
            // 
            // cbEstoAtuIgualZero
            // 
            this.cbEstoAtuIgualZero.Location = new System.Drawing.Point(24, 58);
            this.cbEstoAtuIgualZero.Name = "cbEstoAtuIgualZero";
            this.cbEstoAtuIgualZero.Size = new System.Drawing.Size(320, 24);
            this.cbEstoAtuIgualZero.TabIndex = 1;
            this.cbEstoAtuIgualZero.Text = "Procurar produtos com estoque atual igual a zero ( 0 )";
            this.cbEstoAtuIgualZero.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbEstoAtuIgualZero_KeyDown);
            this.cbEstoAtuIgualZero.CheckedChanged += new System.EventHandler(this.cbEstoAtuMenorZero_CheckedChanged);
            // 
            // cbEstoAtuMenorZero
            // 
            this.cbEstoAtuMenorZero.Location = new System.Drawing.Point(24, 30);
            this.cbEstoAtuMenorZero.Name = "cbEstoAtuMenorZero";
            this.cbEstoAtuMenorZero.Size = new System.Drawing.Size(320, 24);
            this.cbEstoAtuMenorZero.TabIndex = 0;
            this.cbEstoAtuMenorZero.Text = "Procurar produtos com estoque atual menor que zero ( 0 )";
            this.cbEstoAtuMenorZero.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbEstoAtuMenorZero_KeyDown);
            this.cbEstoAtuMenorZero.CheckedChanged += new System.EventHandler(this.cbEstoAtuMenorZero_CheckedChanged);
            // 
            // btnAnalise
            // 
            this.btnAnalise.Enabled = false;
            this.btnAnalise.Location = new System.Drawing.Point(17, 146);
            this.btnAnalise.Name = "btnAnalise";
            this.btnAnalise.Size = new System.Drawing.Size(256, 23);
            this.btnAnalise.TabIndex = 1;
            this.btnAnalise.Text = "Realizar a Análise com base nas opções acima";
            this.btnAnalise.Click += new System.EventHandler(this.btnAnalise_Click);
            // 
            // btnEntrar
            // 
            this.btnEntrar.Location = new System.Drawing.Point(273, 146);
            this.btnEntrar.Name = "btnEntrar";
            this.btnEntrar.Size = new System.Drawing.Size(256, 23);
            this.btnEntrar.TabIndex = 2;
            this.btnEntrar.Text = "Escolher os produtos manualmente";
            this.btnEntrar.Click += new System.EventHandler(this.btnEntrar_Click);
            // 
            // AnaliseCotacao
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(546, 177);
            this.Controls.Add(this.btnEntrar);
            this.Controls.Add(this.btnAnalise);
            this.Controls.Add(this.gbAnalise);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AnaliseCotacao";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tipo de Análise";
            this.gbAnalise.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
