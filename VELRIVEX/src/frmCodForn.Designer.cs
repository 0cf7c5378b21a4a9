namespace VELRIVEX
{
    partial class frmCodForn
    {

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCodForn = new Draberix.Controls.kcmTextBox(this.components);
            this.tbGeneral.SuspendLayout();
            this.tcEdit.SuspendLayout();
            this.SuspendLayout();
            //
            // tbGeneral
            //
            this.tbGeneral.Controls.Add(this.txtCodForn);
            this.tbGeneral.Controls.Add(this.label1);
            this.tbGeneral.Size = new System.Drawing.Size(187, 55);
            //
            // tcEdit
            //
            this.tcEdit.Location = new System.Drawing.Point(2, 0);
            this.tcEdit.Size = new System.Drawing.Size(195, 81);
            this.tcEdit.TabIndex = 0;
            //
            // btnCancelar
            //
            this.btnCancelar.Location = new System.Drawing.Point(101, 85);
            this.btnCancelar.TabIndex = 2;
            //
            // btnConfirmar
            //
            this.btnConfirmar.Location = new System.Drawing.Point(9, 85);
            this.btnConfirmar.TabIndex = 1;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(173, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Código do Produto no Fornecedor :";
            //
            // txtCodForn
            //
            this.txtCodForn.AsDateTime = new System.DateTime(2008, 9, 4, 15, 20, 56, 828);
            this.txtCodForn.AsDecimal = 0M;
            this.txtCodForn.Location = new System.Drawing.Point(10, 26);
            this.txtCodForn.Name = "txtCodForn";
            this.txtCodForn.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtCodForn.Size = new System.Drawing.Size(170, 20);
            this.txtCodForn.TabIndex = 1;
            this.txtCodForn.UnSelectedColor = System.Drawing.SystemColors.Window;
            //
            // frmCodForn
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(199, 110);
            this.Name = "frmCodForn";
            this.Text = "Adicionar / Alterar Cód.Forn";
            this.Load += new System.EventHandler(this.frmCodForn_Load);
            this.tbGeneral.ResumeLayout(false);
            this.tbGeneral.PerformLayout();
            this.tcEdit.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        public Draberix.Controls.kcmTextBox txtCodForn;
        private System.Windows.Forms.Label label1;
    }
}
