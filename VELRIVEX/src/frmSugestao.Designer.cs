namespace VELRIVEX
{


    partial class frmSugestao
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox ckbEstoMenorIdeal;
        private System.Windows.Forms.CheckBox ckbEstoMenorMinimo;
        private System.Windows.Forms.CheckBox ckbEstoIgualZero;
        private System.Windows.Forms.CheckBox ckbEstoMenorZero;
        private System.Windows.Forms.Button btnAvaliarIdeal;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ckbEstoMenorZero = new System.Windows.Forms.CheckBox();
            this.ckbEstoIgualZero = new System.Windows.Forms.CheckBox();
            this.ckbEstoMenorMinimo = new System.Windows.Forms.CheckBox();
            this.ckbEstoMenorIdeal = new System.Windows.Forms.CheckBox();
            this.btnAvaliarIdeal = new System.Windows.Forms.Button();
            this.tbGeneral.SuspendLayout();
            this.tcEdit.SuspendLayout();
            base.SuspendLayout();
            this.tbGeneral.Controls.Add(this.btnAvaliarIdeal);
            this.tbGeneral.Controls.Add(this.ckbEstoMenorIdeal);
            this.tbGeneral.Controls.Add(this.ckbEstoMenorMinimo);
            this.tbGeneral.Controls.Add(this.ckbEstoIgualZero);
            this.tbGeneral.Controls.Add(this.ckbEstoMenorZero);
            this.tbGeneral.Size = new System.Drawing.Size(442, 138);
            this.tcEdit.Location = new System.Drawing.Point(1, 0);
            this.tcEdit.Size = new System.Drawing.Size(450, 164);
            this.btnCancelar.Location = new System.Drawing.Point(244, 172);
            this.btnCancelar.Size = new System.Drawing.Size(205, 23);
            this.btnCancelar.Text = "Adicionar Produtos Sem Sugestão";
            this.btnConfirmar.Location = new System.Drawing.Point(3, 172);
            this.btnConfirmar.Size = new System.Drawing.Size(236, 23);
            this.btnConfirmar.Text = "Adicionar Produtos de Acordo com os Filtros";
            this.ckbEstoMenorZero.AutoSize = true;
            this.ckbEstoMenorZero.Location = new System.Drawing.Point(13, 11);
            this.ckbEstoMenorZero.Name = "ckbEstoMenorZero";
            this.ckbEstoMenorZero.Size = new System.Drawing.Size(254, 17);
            this.ckbEstoMenorZero.TabIndex = 0;
            this.ckbEstoMenorZero.Text = "Adicionar produtos com estoque menor que zero";
            this.ckbEstoMenorZero.UseVisualStyleBackColor = true;
            this.ckbEstoMenorZero.CheckedChanged += new System.EventHandler(this.ckbEstoMenorZero_CheckedChanged);
            this.ckbEstoIgualZero.AutoSize = true;
            this.ckbEstoIgualZero.Location = new System.Drawing.Point(13, 34);
            this.ckbEstoIgualZero.Name = "ckbEstoIgualZero";
            this.ckbEstoIgualZero.Size = new System.Drawing.Size(235, 17);
            this.ckbEstoIgualZero.TabIndex = 1;
            this.ckbEstoIgualZero.Text = "Adicionar produtos com estoque igual a zero";
            this.ckbEstoIgualZero.UseVisualStyleBackColor = true;
            this.ckbEstoIgualZero.CheckedChanged += new System.EventHandler(this.ckbEstoIgualZero_CheckedChanged);
            this.ckbEstoMenorMinimo.AutoSize = true;
            this.ckbEstoMenorMinimo.Location = new System.Drawing.Point(13, 57);
            this.ckbEstoMenorMinimo.Name = "ckbEstoMenorMinimo";
            this.ckbEstoMenorMinimo.Size = new System.Drawing.Size(275, 17);
            this.ckbEstoMenorMinimo.TabIndex = 2;
            this.ckbEstoMenorMinimo.Text = "Adicionar produtos com estoque menor que o minimo";
            this.ckbEstoMenorMinimo.UseVisualStyleBackColor = true;
            this.ckbEstoMenorMinimo.CheckedChanged += new System.EventHandler(this.ckbEstoMenorMinimo_CheckedChanged);
            this.ckbEstoMenorIdeal.AutoSize = true;
            this.ckbEstoMenorIdeal.Location = new System.Drawing.Point(13, 80);
            this.ckbEstoMenorIdeal.Name = "ckbEstoMenorIdeal";
            this.ckbEstoMenorIdeal.Size = new System.Drawing.Size(265, 17);
            this.ckbEstoMenorIdeal.TabIndex = 3;
            this.ckbEstoMenorIdeal.Text = "Adicionar produtos com estoque menor que o ideal";
            this.ckbEstoMenorIdeal.UseVisualStyleBackColor = true;
            this.ckbEstoMenorIdeal.CheckedChanged += new System.EventHandler(this.ckbEstoMenorIdeal_CheckedChanged);
            this.btnAvaliarIdeal.Enabled = false;
            this.btnAvaliarIdeal.Location = new System.Drawing.Point(13, 103);
            this.btnAvaliarIdeal.Name = "btnAvaliarIdeal";
            this.btnAvaliarIdeal.Size = new System.Drawing.Size(271, 23);
            this.btnAvaliarIdeal.TabIndex = 4;
            this.btnAvaliarIdeal.Text = "Avaliar estoque ideal para este fornecedor";
            this.btnAvaliarIdeal.UseVisualStyleBackColor = true;
            this.btnAvaliarIdeal.Click += new System.EventHandler(this.btnAvaliarIdeal_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(452, 199);
            base.Name = "frmSugestao";
            this.Text = "Sugestão de Compras";
            this.tbGeneral.ResumeLayout(false);
            this.tbGeneral.PerformLayout();
            this.tcEdit.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        #endregion
    }
}
