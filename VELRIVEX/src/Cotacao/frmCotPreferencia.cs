/*
 * Shows one supplier offer read-only and lets the user toggle only its preferential flag. The
 * caller fills the public properties before showing the form. Load copies them into the controls,
 * and ToConfirm copies the checkbox back to Preferencial before the base confirm, so the caller
 * reads the choice from that property afterwards.
 */
using System;
using System.Windows.Forms;
using Draberix.Models;

namespace VELRIVEX.Cotacao
{
    /// <summary>
    /// Marca ou desmarca como preferencial a oferta de um fornecedor na avaliação da cotação.
    /// </summary>
    public class frmCotPreferencia : mdlBaseEdit
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Draberix.Controls.kcmTextBox txtCodBarras;
        private Draberix.Controls.kcmTextBox txtFornecedor;
        private Draberix.Controls.kcmTextBox txtPreco;
        private Draberix.Controls.kcmTextBox txtPrazo;
        private Draberix.Controls.kcmTextBox txtCondicao;
        private CheckBox ckbPreferencial;

        public frmCotPreferencia()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These properties are plain inputs. Only Preferencial is written back by the form.
        /// </summary>
        public string CodBarras { get; set; }

        public string Fornecedor { get; set; }

        public decimal Preco { get; set; }

        public int Prazo { get; set; }

        public string Condicao { get; set; }

        public bool Preferencial { get; set; }

        private void frmCotPreferencia_Load(object sender, EventArgs e)
        {
            txtCodBarras.Text = CodBarras;
            txtFornecedor.Text = Fornecedor;
            // The price is formatted with Msk.mskValorLiteral; the other values are shown as
            // given, and a null string shows empty.
            txtPreco.Text = Preco.ToString(Msk.mskValorLiteral);
            txtPrazo.Text = Prazo.ToString();
            txtCondicao.Text = Condicao;
            ckbPreferencial.Checked = Preferencial;

            // Focus goes to the checkbox because every text box is read-only and out of the tab
            // order.
            ckbPreferencial.Select();
        }

        /// <summary>
        /// Only this path copies the checkbox into Preferencial; otherwise the property keeps the
        /// caller's value.
        /// </summary>
        public override void ToConfirm()
        {
            Preferencial = ckbPreferencial.Checked;
            base.ToConfirm();
        }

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
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.txtCodBarras = new Draberix.Controls.kcmTextBox(this.components);
            this.txtFornecedor = new Draberix.Controls.kcmTextBox(this.components);
            this.txtPreco = new Draberix.Controls.kcmTextBox(this.components);
            this.txtPrazo = new Draberix.Controls.kcmTextBox(this.components);
            this.txtCondicao = new Draberix.Controls.kcmTextBox(this.components);
            this.ckbPreferencial = new CheckBox();
            this.tbGeneral.SuspendLayout();
            this.tcEdit.SuspendLayout();
            this.SuspendLayout();
            //
            // tbGeneral
            //
            this.tbGeneral.Controls.Add(this.label1);
            this.tbGeneral.Controls.Add(this.txtCodBarras);
            this.tbGeneral.Controls.Add(this.label2);
            this.tbGeneral.Controls.Add(this.txtFornecedor);
            this.tbGeneral.Controls.Add(this.label3);
            this.tbGeneral.Controls.Add(this.txtPreco);
            this.tbGeneral.Controls.Add(this.label4);
            this.tbGeneral.Controls.Add(this.txtPrazo);
            this.tbGeneral.Controls.Add(this.label5);
            this.tbGeneral.Controls.Add(this.txtCondicao);
            this.tbGeneral.Controls.Add(this.ckbPreferencial);
            this.tbGeneral.Size = new System.Drawing.Size(352, 174);
            this.tbGeneral.Text = "Oferta";
            //
            // tcEdit
            //
            this.tcEdit.Location = new System.Drawing.Point(2, 0);
            this.tcEdit.Size = new System.Drawing.Size(360, 200);
            //
            // btnConfirmar
            //
            this.btnConfirmar.Location = new System.Drawing.Point(186, 204);
            //
            // btnCancelar
            //
            this.btnCancelar.Location = new System.Drawing.Point(277, 204);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 10);
            this.label1.Name = "label1";
            this.label1.Text = "Cód. Barras";
            //
            // txtCodBarras
            //
            this.txtCodBarras.Location = new System.Drawing.Point(10, 26);
            this.txtCodBarras.Name = "txtCodBarras";
            this.txtCodBarras.ReadOnly = true;
            this.txtCodBarras.Size = new System.Drawing.Size(120, 20);
            this.txtCodBarras.TabStop = false;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(137, 10);
            this.label2.Name = "label2";
            this.label2.Text = "Fornecedor";
            //
            // txtFornecedor
            //
            this.txtFornecedor.Location = new System.Drawing.Point(140, 26);
            this.txtFornecedor.Name = "txtFornecedor";
            this.txtFornecedor.ReadOnly = true;
            this.txtFornecedor.Size = new System.Drawing.Size(200, 20);
            this.txtFornecedor.TabStop = false;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 55);
            this.label3.Name = "label3";
            this.label3.Text = "Preço";
            //
            // txtPreco
            //
            this.txtPreco.Location = new System.Drawing.Point(10, 71);
            this.txtPreco.Name = "txtPreco";
            this.txtPreco.ReadOnly = true;
            this.txtPreco.Size = new System.Drawing.Size(90, 20);
            this.txtPreco.TabStop = false;
            this.txtPreco.TextAlign = HorizontalAlignment.Right;
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(107, 55);
            this.label4.Name = "label4";
            this.label4.Text = "Prazo";
            //
            // txtPrazo
            //
            this.txtPrazo.Location = new System.Drawing.Point(110, 71);
            this.txtPrazo.Name = "txtPrazo";
            this.txtPrazo.ReadOnly = true;
            this.txtPrazo.Size = new System.Drawing.Size(50, 20);
            this.txtPrazo.TabStop = false;
            this.txtPrazo.TextAlign = HorizontalAlignment.Right;
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(167, 55);
            this.label5.Name = "label5";
            this.label5.Text = "Condição";
            //
            // txtCondicao
            //
            this.txtCondicao.Location = new System.Drawing.Point(170, 71);
            this.txtCondicao.Name = "txtCondicao";
            this.txtCondicao.ReadOnly = true;
            this.txtCondicao.Size = new System.Drawing.Size(170, 20);
            this.txtCondicao.TabStop = false;
            //
            // ckbPreferencial
            //
            this.ckbPreferencial.AutoSize = true;
            this.ckbPreferencial.Location = new System.Drawing.Point(10, 110);
            this.ckbPreferencial.Name = "ckbPreferencial";
            this.ckbPreferencial.TabIndex = 0;
            this.ckbPreferencial.Text = "Oferta preferencial (fica à frente das demais na avaliação)";
            //
            // frmCotPreferencia
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(365, 232);
            this.Name = "frmCotPreferencia";
            this.Text = "Preferência da Oferta";
            this.Load += new EventHandler(this.frmCotPreferencia_Load);
            this.tbGeneral.ResumeLayout(false);
            this.tbGeneral.PerformLayout();
            this.tcEdit.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
