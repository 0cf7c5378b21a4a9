/*
 * Shows a purchase order's header and its planned payable instalments, and asks for a cost centre
 * and a debit chart-of-accounts entry before the base edit form may confirm. The caller fills the
 * display through setDados and reads the choices back through getIdCentroCusto and
 * getIdPlanoContas. On Load the cost-centre combo is filled from CDCENTROCUSTO. The account is
 * chosen with the frmRetPlanoContas picker, or typed and resolved on Enter or on leaving the box.
 * Both lookups write the account id into the text box Tag and its description into
 * lblCodPlanoContas, and ToConfirm uses that label to tell whether an account was resolved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Draberix.Dialog;
using Draberix.Class;

using Draberix.Models;
using Draberix.Controls;
using Draberix.Solus.Data;
using Draberix.Solus.Financeiro.UI;
using Draberix.Solus.Financeiro.DO;

namespace VELRIVEX
{
    public class frmPrevCompra : mdlBaseEdit
    {
        private Label label2;
        private Label label1;
        private Label lblFornecedores;
        private Label lblCondicoes;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label lblVlrPed;
        private Label lblFormaPgto;
        private Label lblNrPed;
        private kcmListview lstPrevisoes;
        private kcmTextBox txtCodPlanoContas;
        private Label label6;
        private ComboBox cmbCentroCusto;
        private Label label8;
        private Label lblCodPlanoContas;
        private Button btnPlanoContas;
        /// <summary>
        /// Owns components registered with it, including txtCodPlanoContas, which is created with
        /// this container, and is disposed in Dispose.
        /// </summary>
        private IContainer components = null;

        public frmPrevCompra()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Looks up a chart-of-accounts entry by id, restricted to debit accounts that post
        /// movements (GERA_MOVTO = 'S', TIPO_DC = 'D'). The id goes into the Tag even when no row
        /// matches. In that case the description stays empty and ToConfirm rejects the form.
        /// </summary>
        private void BuscaPlanoContaPorId(int Id)
        {
            string SQL = @" SELECT CODPLANOCONTAS,DESCRICAO "
                        + @"  FROM PLANO_CONTAS "
                        + @"  WHERE GERA_MOVTO = 'S' AND TIPO_DC = 'D' AND IDPLANOCONTAS = " + Id.ToString();

            DataSet ds = Global.Dados.db.AsDataset(SQL, "SQL");

            // The id is stored before the query result is read, so the Tag always reflects the
            // last id requested, matched or not.
            this.txtCodPlanoContas.Tag = Id;
            this.txtCodPlanoContas.Text = ConvertValue.ToString("CODPLANOCONTAS", ds);
            this.lblCodPlanoContas.Text = ConvertValue.ToString("DESCRICAO", ds);

            // Focus moves to Confirm only when a matching account was found. An unknown id leaves
            // focus where it was.
            if (this.lblCodPlanoContas.Text != "")
            {
                this.btnConfirmar.Select();
            }
        }

        /// <summary>
        /// Same lookup keyed by the typed code. The text box keeps what the user typed, and the Tag
        /// gets the id returned by the query.
        /// </summary>
        private void BuscaPlanoContaPorCod(string Cod)
        {
            string SQL = @" SELECT IDPLANOCONTAS,DESCRICAO "
                        + @"  FROM PLANO_CONTAS "
                        + @"  WHERE GERA_MOVTO = 'S' AND TIPO_DC = 'D' AND CODPLANOCONTAS = " + Global.Dados.dbu.QuotedStr(Cod);

            DataSet ds = Global.Dados.db.AsDataset(SQL, "SQL");

            // The Tag is overwritten from the query result, so a code that matches nothing
            // replaces any id set by an earlier lookup.
            this.txtCodPlanoContas.Tag = ConvertValue.ToInt("IDPLANOCONTAS", ds);
            this.txtCodPlanoContas.Text = Cod;
            this.lblCodPlanoContas.Text = ConvertValue.ToString("DESCRICAO", ds);

            // An empty description means the code matched no debit account that posts movements,
            // so focus stays put.
            if (this.lblCodPlanoContas.Text != "")
            {
                this.btnConfirmar.Select();
            }
        }

        /// <summary>
        /// Fills the header labels and rebuilds the list columns on every call, so calling it twice
        /// does not duplicate columns. Money uses "#,##0.00": 1234.5 shows as 1,234.50 with the
        /// current culture's separators.
        /// </summary>
        public void setDados(int NrPedido, string Fornecedor, string DescrCondicao, string DescrForma, decimal VlrPedido, List<bsLANC_FIN> lstPrevs)
        {
            this.lblNrPed.Text = NrPedido.ToString();
            this.lblFornecedores.Text = Fornecedor;
            this.lblCondicoes.Text = DescrCondicao;
            this.lblFormaPgto.Text = DescrForma;
            // The order number uses plain ToString, so it has no grouping separators, unlike the
            // value.
            this.lblVlrPed.Text = VlrPedido.ToString("#,##0.00");

            this.lstPrevisoes.Clear();
            this.lstPrevisoes.AddColumn("Dt. Entrada", 70, HorizontalAlignment.Center);
            this.lstPrevisoes.AddColumn("Dt. Venc.", 70, HorizontalAlignment.Center);
            this.lstPrevisoes.AddColumn("Nr. Título", 100, HorizontalAlignment.Left);
            this.lstPrevisoes.AddColumn("Vlr. Título", 80, HorizontalAlignment.Right);
            this.lstPrevisoes.AddColumn("Histórico", 300, HorizontalAlignment.Left);

            // Each planned payable becomes one row, in list order. An empty list leaves only the
            // headers.
            for (int i = 0; i < lstPrevs.Count; i++)
            {
                this.lstPrevisoes.AddItems(new string[]
                { 
                    lstPrevs[i].Tab.DTENTRADA.ToString("dd/MM/yyyy"),
                    lstPrevs[i].Tab.DTVENC.ToString("dd/MM/yyyy"),
                    lstPrevs[i].Tab.NRTITULO,
                    lstPrevs[i].Tab.VLRTITULO.ToString("#,##0.00"),
                    lstPrevs[i].Tab.HISTORICO
                }
                );
            }

        }

        /// <summary>
        /// Returns 0 when no cost centre is selected.
        /// </summary>
        public int getIdCentroCusto()
        {
            if (cmbCentroCusto.SelectedIndex != -1)
                return ((DadosCmb)(cmbCentroCusto.Items[cmbCentroCusto.SelectedIndex])).Id;
            else
                return 0;
        }

        /// <summary>
        /// The account id lives in the text box Tag, set by either lookup.
        /// </summary>
        public int getIdPlanoContas()
        {
            // Before either lookup has run, this form has set no Tag on the box, so the result
            // depends on what ConvertValue.ToInt makes of that.
            return ConvertValue.ToInt(this.txtCodPlanoContas.Tag);
        }

        /// <summary>
        /// Combo item pairing an id with its text. ToString supplies what the combo displays.
        /// </summary>
        private class DadosCmb
        {
            public int Id = 0;
            public string Descricao = "";

            public DadosCmb(int aId, string aDescricao)
            {
                Id = aId;
                Descricao = aDescricao;
            }

            public override string ToString()
            {
                return Descricao;
            }


        }

        /// <summary>
        /// Confirm is blocked until a cost centre is picked and an account description has been
        /// resolved. Checking the label rather than the code box rejects typed codes that matched
        /// nothing.
        /// </summary>
        public override void ToConfirm()
        {
            // Both conditions are checked together, so one warning covers a missing cost centre, a
            // missing account, or both.
            if (this.cmbCentroCusto.SelectedIndex == -1 || this.lblCodPlanoContas.Text == "")
            {
                Msg.Warning("O Centro de custo e plano de contas deverã ser preenchidos");
                return;
            }

           // Reached only when both selections are present; the base class carries on with
           // confirmation.
           base.ToConfirm();
        }

        private void frmPrevCompra_Load(object sender, EventArgs e)
        {
            // Every cost centre in the table is offered, with no filter.
            DataSet ds = Global.Dados.db.AsDataset("SELECT IDCENTROCUSTO, DESCRICAO FROM CDCENTROCUSTO");

            // Items are replaced only when the query returned a table, so an empty result leaves
            // the combo as it was.
            if (ds.Tables.Count != 0)
            {
                this.cmbCentroCusto.Items.Clear();
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Each row's id and description are read by row index i, so combo order
                    // follows the order in which the query returned the rows.
                    DadosCmb DC = new DadosCmb(ConvertValue.ToInt("IDCENTROCUSTO", i, ds), ConvertValue.ToString("DESCRICAO", i, ds));
                    this.cmbCentroCusto.Items.Add(DC);
                }
            }

            // Focus starts on the cost centre, the first input the user must fill.
            this.cmbCentroCusto.Select();

        }

        private void btnPlanoContas_Click(object sender, EventArgs e)
        {
            // Picker limited to payable accounts. The result is applied only on OK.
            frmRetPlanoContas RetPC = new frmRetPlanoContas(TipoTransEnum.Pagar);
            
            if (RetPC.ShowDialog() == DialogResult.OK)
                this.BuscaPlanoContaPorId(RetPC.RetIdPlanoContas());

            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // whether the user chose OK or not.
            RetPC.Dispose();
        }

        private void txtCodPlanoContas_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (char 13) resolves the typed code without leaving the field.
            if (e.KeyChar == (char)Keys.Enter)
            {
                this.BuscaPlanoContaPorCod(this.txtCodPlanoContas.Text);
            }
        }

        /// <summary>
        /// Leaving the field also resolves the code, so a code typed and tabbed past still fills
        /// the Tag and description. Enter followed by leaving runs the lookup twice.
        /// </summary>
        private void txtCodPlanoContas_Leave(object sender, EventArgs e)
        {
            // Also runs when the box is left empty, which clears the description and so blocks
            // ToConfirm.
            this.BuscaPlanoContaPorCod(this.txtCodPlanoContas.Text);
        }

        private void cmbCentroCusto_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose, not from a finalizer, and the
            // base class always runs its own cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the controls on tbGeneral, a tab page of the inherited tcEdit, and moves the
        /// inherited Confirm and Cancel buttons. The tab order runs from the list (10) to the
        /// cost-centre combo (12), then the account code box (14) and the picker button (15). The
        /// label above the combo reads "Empresa". Layout is suspended while properties are set and
        /// resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrevCompra));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblCondicoes = new System.Windows.Forms.Label();
            this.lblFornecedores = new System.Windows.Forms.Label();
            this.lblNrPed = new System.Windows.Forms.Label();
            this.lblFormaPgto = new System.Windows.Forms.Label();
            this.lblVlrPed = new System.Windows.Forms.Label();
            this.lstPrevisoes = new kcmListview();
            this.cmbCentroCusto = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtCodPlanoContas = new kcmTextBox(this.components);
            this.btnPlanoContas = new System.Windows.Forms.Button();
            this.lblCodPlanoContas = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tbGeneral.SuspendLayout();
            this.tcEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbGeneral
            // 
            this.tbGeneral.Controls.Add(this.label8);
            this.tbGeneral.Controls.Add(this.lblCodPlanoContas);
            this.tbGeneral.Controls.Add(this.btnPlanoContas);
            this.tbGeneral.Controls.Add(this.txtCodPlanoContas);
            this.tbGeneral.Controls.Add(this.label6);
            this.tbGeneral.Controls.Add(this.cmbCentroCusto);
            this.tbGeneral.Controls.Add(this.lstPrevisoes);
            this.tbGeneral.Controls.Add(this.lblVlrPed);
            this.tbGeneral.Controls.Add(this.lblFormaPgto);
            this.tbGeneral.Controls.Add(this.lblNrPed);
            this.tbGeneral.Controls.Add(this.lblFornecedores);
            this.tbGeneral.Controls.Add(this.lblCondicoes);
            this.tbGeneral.Controls.Add(this.label5);
            this.tbGeneral.Controls.Add(this.label4);
            this.tbGeneral.Controls.Add(this.label3);
            this.tbGeneral.Controls.Add(this.label2);
            this.tbGeneral.Controls.Add(this.label1);
            this.tbGeneral.Size = new System.Drawing.Size(420, 396);
            // 
            // tcEdit
            // 
            this.tcEdit.Size = new System.Drawing.Size(428, 422);
            this.tcEdit.TabIndex = 0;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(347, 433);
            this.btnCancelar.TabIndex = 2;
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Location = new System.Drawing.Point(253, 433);
            this.btnConfirmar.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Nr. Pedido";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(202, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Valor Pedido";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Fornecedores";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 67);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Condição";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 93);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Forma Pgto";
            // 
            // lblCondicoes
            // 
            this.lblCondicoes.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCondicoes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCondicoes.Location = new System.Drawing.Point(92, 66);
            this.lblCondicoes.Name = "lblCondicoes";
            this.lblCondicoes.Size = new System.Drawing.Size(321, 18);
            this.lblCondicoes.TabIndex = 7;
            // 
            // lblFornecedores
            // 
            this.lblFornecedores.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFornecedores.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblFornecedores.Location = new System.Drawing.Point(92, 40);
            this.lblFornecedores.Name = "lblFornecedores";
            this.lblFornecedores.Size = new System.Drawing.Size(321, 18);
            this.lblFornecedores.TabIndex = 5;
            // 
            // lblNrPed
            // 
            this.lblNrPed.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNrPed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblNrPed.Location = new System.Drawing.Point(92, 14);
            this.lblNrPed.Name = "lblNrPed";
            this.lblNrPed.Size = new System.Drawing.Size(104, 18);
            this.lblNrPed.TabIndex = 1;
            // 
            // lblFormaPgto
            // 
            this.lblFormaPgto.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFormaPgto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblFormaPgto.Location = new System.Drawing.Point(92, 92);
            this.lblFormaPgto.Name = "lblFormaPgto";
            this.lblFormaPgto.Size = new System.Drawing.Size(321, 18);
            this.lblFormaPgto.TabIndex = 9;
            // 
            // lblVlrPed
            // 
            this.lblVlrPed.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVlrPed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblVlrPed.Location = new System.Drawing.Point(275, 14);
            this.lblVlrPed.Name = "lblVlrPed";
            this.lblVlrPed.Size = new System.Drawing.Size(138, 18);
            this.lblVlrPed.TabIndex = 3;
            // 
            // lstPrevisoes
            // 
            this.lstPrevisoes.FullRowSelect = true;
            this.lstPrevisoes.ItemAlternateBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lstPrevisoes.ItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(213)))));
            this.lstPrevisoes.Location = new System.Drawing.Point(6, 113);
            this.lstPrevisoes.Name = "lstPrevisoes";
            this.lstPrevisoes.OwnerDraw = true;
            this.lstPrevisoes.Size = new System.Drawing.Size(407, 177);
            this.lstPrevisoes.TabIndex = 10;
            this.lstPrevisoes.UseCompatibleStateImageBehavior = false;
            // 
            // cmbCentroCusto
            // 
            this.cmbCentroCusto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCentroCusto.FormattingEnabled = true;
            this.cmbCentroCusto.Location = new System.Drawing.Point(6, 313);
            this.cmbCentroCusto.Name = "cmbCentroCusto";
            this.cmbCentroCusto.Size = new System.Drawing.Size(177, 21);
            this.cmbCentroCusto.TabIndex = 12;
            this.cmbCentroCusto.SelectedIndexChanged += new System.EventHandler(this.cmbCentroCusto_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 295);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Empresa";
            // 
            // txtCodPlanoContas
            // 
            this.txtCodPlanoContas.AsDateTime = new System.DateTime(2008, 11, 18, 10, 13, 14, 881);
            this.txtCodPlanoContas.AsDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCodPlanoContas.Location = new System.Drawing.Point(6, 361);
            this.txtCodPlanoContas.Name = "txtCodPlanoContas";
            this.txtCodPlanoContas.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtCodPlanoContas.Size = new System.Drawing.Size(50, 20);
            this.txtCodPlanoContas.TabIndex = 14;
            this.txtCodPlanoContas.UnSelectedColor = System.Drawing.SystemColors.Window;
            this.txtCodPlanoContas.Leave += new System.EventHandler(this.txtCodPlanoContas_Leave);
            this.txtCodPlanoContas.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCodPlanoContas_KeyPress);
            // 
            // btnPlanoContas
            // 
            this.btnPlanoContas.Image = ((System.Drawing.Image)(resources.GetObject("btnPlanoContas.Image")));
            this.btnPlanoContas.Location = new System.Drawing.Point(62, 359);
            this.btnPlanoContas.Name = "btnPlanoContas";
            this.btnPlanoContas.Size = new System.Drawing.Size(24, 23);
            this.btnPlanoContas.TabIndex = 15;
            this.btnPlanoContas.UseVisualStyleBackColor = true;
            this.btnPlanoContas.Click += new System.EventHandler(this.btnPlanoContas_Click);
            // 
            // lblCodPlanoContas
            // 
            this.lblCodPlanoContas.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCodPlanoContas.Location = new System.Drawing.Point(93, 363);
            this.lblCodPlanoContas.Name = "lblCodPlanoContas";
            this.lblCodPlanoContas.Size = new System.Drawing.Size(321, 20);
            this.lblCodPlanoContas.TabIndex = 16;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 343);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(85, 13);
            this.label8.TabIndex = 13;
            this.label8.Text = "Plano de Contas";
            // 
            // frmPrevCompra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 462);
            this.Name = "frmPrevCompra";
            this.Text = "Previsão de Compra";
            this.Load += new System.EventHandler(this.frmPrevCompra_Load);
            this.tbGeneral.ResumeLayout(false);
            this.tbGeneral.PerformLayout();
            this.tcEdit.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
