/*
 * Edits one quotation item, CotItem, in a dialog. Load copies the item's barcode, box quantity,
 * per-package quantity and online id into the fields, looks the product up, and recomputes the
 * total. Confirm validates the fields, recomputes the total and writes the fields back before
 * calling the base confirmation. A product can be picked by typing a barcode, through the advanced
 * search, or by registering a new product. Subscribers to OnPesquisaProd can block a pick by
 * reporting the product as already inserted.
 */
using System;
using Draberix.Controls;
using Draberix.Models;

namespace VELRIVEX
{
	public class frmCotacaoItem : mdlBaseEdit
	{
		/// <summary>
		/// A handler sets ProdInserido to true to report that the barcode is already in the
		/// quotation; PesquisaProduto then shows a warning instead of loading the product.
		/// </summary>
		public delegate void PesquisaProdEventHandler(string CodBarra, out bool ProdInserido);
		public event PesquisaProdEventHandler OnPesquisaProd;

		/// <summary>
		/// Must be assigned before the form loads, because Load and CalcItem use it without a null
		/// check.
		/// </summary>
		public VELRIVEX.CRUD.bsCDCOTACAOITEM CotItem = null;
		private frmResumoPedCot Resumo=new frmResumoPedCot();
		/// <summary>
		/// When true, Load disables the entry fields, the search buttons and the confirm button, so
		/// the form becomes read-only.
		/// </summary>
		public bool Bloqueio=false;
		/// <summary>
		/// Holds the item's online quotation id from Load, so ToConfirm writes it back unchanged.
		/// </summary>
		private string _idCotacaoOnline = "";

		public frmCotacaoItem()
		{
			InitializeComponent();
		}

		#region Métodos
		
        
		/// <summary>
		/// Pushes both quantity fields into the item, lets CalculaQtdeTotal derive QTDETOTAL, and
		/// shows that value in the read-only total field.
		/// </summary>
		private void CalcItem()
		{
			CotItem.Tab.QTDE = txtQtdeCaixa.AsDecimal;
			CotItem.Tab.QTDEEMBAL = txtQtdeEmbal.AsDecimal;
			CotItem.CalculaQtdeTotal();
			txtQtdeTotal.AsDecimal = CotItem.Tab.QTDETOTAL;
		}

		private string getAdvancedQueryProd()
		{
			return Draberix.Solus.frmAdvancedQueryProd.Run(Global.Dados.db,
				false,
				this.Name,
				false,
				0,
				Global.Config.Key("TrazerTudo", false).ToBool(),
				true,
				new Draberix.Solus.Structs.stcTabPreco(),
				0);
		}

		/// <summary>
		/// An empty code first opens the advanced search. The prompt about open orders and
		/// quotations only appears while the item still has an empty description or a zero total.
		/// </summary>
		private void PesquisaProduto(string Cod)
		{
			if (Cod == "")
				Cod = getAdvancedQueryProd();
				
			if (CotItem.Tab.DESCRNF == "" || CotItem.Tab.QTDETOTAL == 0)
			{
				if (Resumo.ExistsPedCot(Cod) == true)
				{
					if (Draberix.Dialog.Msg.Question("Existem Pedidos / Cotações Abertas com esse item. Deseja Visualizá-las?") == true)
						Resumo.ShowDialog();
					
				}
			}

			if (Cod != "")
			{
				bool ProdInserido = false;
				if (OnPesquisaProd != null)
					OnPesquisaProd(Cod,out ProdInserido);

				if (ProdInserido== false)
				{

					// The Simples Nacional flag decides which tax-code column is aliased as
					// CODTRIB.
					String vTrib = Global.Dados.simplesNacional == true ? "P.CODTRIBSN" : "P.CODTRIB";

					var DS = Global.Dados.db.AsDataset(" SELECT P.CODBARRA, P.DESCRNF, P.ESTOATU, P.UNDCOMPRA, " + vTrib + " AS CODTRIB, A.PERCENTUAL, C.PERCIPI, P.MARGBRUT, P.UNIDADE, P.ISS, P.QTDEMBAL FROM CDPRODUTOS P INNER JOIN CDALIQUOTA A ON A.CODALIQ = P.CODALIQ " +
							"LEFT OUTER JOIN CDCLASSIFICACAO C ON C.CODCLASIPI = P.CODCLASIPI WHERE P.CODBARRA = " + Global.Dados.dbu.QuotedStr(Cod));

					// If no product row matches, the fields stay as they were and no message is
					// shown.
					if (DS.Tables.Count != 0 && DS.Tables[0].Rows.Count != 0)
					{
						txtCodBar.Text = Draberix.Class.ConvertValue.ToString("CODBARRA", DS);
						txtDescr.Text = Draberix.Class.ConvertValue.ToString("DESCRNF", DS);
                        txtQtdeEmbal.AsDecimal = Draberix.Class.ConvertValue.ToDecimal("QTDEMBAL", DS);
                        CotItem.Tab.UNIDADE = Draberix.Class.ConvertValue.ToString("UNIDADE", DS);
						CotItem.Tab.UNDCOMPRA = Draberix.Class.ConvertValue.ToString("UNDCOMPRA", DS);

						txtQtdeCaixa.Select();
					}
				}
				else
					Draberix.Dialog.Msg.Warning("Produto já inserido");

			}
		}

		private bool FaltaPreencher()
		{
			String vlMsgFalta = "";

			#region Mensagens de Preenchimento

			// Only a missing barcode moves the focus, because it is the first field.
			if (txtCodBar.Text == "" || txtCodBar.Text == "0")
			{
				txtCodBar.Select();
				vlMsgFalta = vlMsgFalta + "- Código de Barras \n";
			}

			if (txtQtdeCaixa.AsDecimal == 0)
			{
				vlMsgFalta = vlMsgFalta + "- Qtde de Caixas \n";
			}
            if (txtQtdeEmbal.AsDecimal == 0)
			{
				vlMsgFalta = vlMsgFalta + "- Qtde de Embalagens \n";
			}

			#endregion Mensagens de Preenchimento

			//Verificação da String de Mensagens para ver se existe algo para mostar na tela.
			if (vlMsgFalta !="")
				Draberix.Dialog.Msg.Warning("Falta Preencher : \n" + vlMsgFalta);

			// True means something is missing, which makes ToConfirm skip the save.
			return vlMsgFalta != "";
		}


		#endregion

		#region Eventos dos Controles

		public override void ToConfirm()
		{
			if (FaltaPreencher() == false)
			{
				// Recomputed first so that the saved QTDETOTAL matches the quantities being saved.
				CalcItem();

				CotItem.Tab.CODBARRA = txtCodBar.Text;
				CotItem.Tab.DESCRNF = txtDescr.Text;
				CotItem.Tab.QTDE = txtQtdeCaixa.AsDecimal;
				CotItem.Tab.QTDEEMBAL = txtQtdeEmbal.AsDecimal;
				CotItem.Tab.IDCOTACAOONLINE = _idCotacaoOnline;

				base.ToConfirm();
			}
		}


		private void frmCotacaoItem_Load(object sender, EventArgs e)
		{
			txtCodBar.Text = CotItem.Tab.CODBARRA;
			txtQtdeCaixa.AsDecimal = CotItem.Tab.QTDE;
			txtQtdeEmbal.AsDecimal = CotItem.Tab.QTDEEMBAL;
			_idCotacaoOnline = CotItem.Tab.IDCOTACAOONLINE;

			// A barcode loaded from the item locks product selection, so only the quantities of an
			// existing item can change.
			if (txtCodBar.Text != "")
			{
				txtCodBar.Enabled = false;
				btnPesquisa.Enabled = false;
				btnAddProd.Enabled = false;
			}

			if (Bloqueio == true)
			{
				txtCodBar.Enabled = false;
				txtQtdeCaixa.Enabled = false;
				txtQtdeEmbal.Enabled = false;
				btnConfirmar.Enabled = false;

				btnPesquisa.Enabled = false;
				btnAddProd.Enabled = false;
			}

			// A matching lookup overwrites the package quantity just loaded from the item with the
			// product's QTDEMBAL.
			if (txtCodBar.Text != "")
				PesquisaProduto(txtCodBar.Text);

			CalcItem();

			// When the barcode field is locked, focus goes to the search button instead.
			if (txtCodBar.Enabled == true)
				txtCodBar.Select();
			else
				btnPesquisa.Select();

		}


		private void txtCodBar_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData == System.Windows.Forms.Keys.Return)
			{
				PesquisaProduto(txtCodBar.Text);				

				// Focus moves on whenever the text is not empty, even if the lookup found nothing.
				if (txtCodBar.Text != "")
					txtQtdeCaixa.Select();
			}
		}

		private void btnPesquisa_Click(object sender, EventArgs e)
		{
			PesquisaProduto("");
		}

		private void txtQtdeCaixa_Leave(object sender, EventArgs e)
		{
			CalcItem();
		}

		private void txtQtdeEmbal_Leave(object sender, EventArgs e)
		{
			CalcItem();
		}

        /// <summary>
        /// Looks up the new product by the barcode of the returned product code.
        /// </summary>
        private void btnAddProd_Click(object sender, EventArgs e)
        {
            int Code;

            // A Code of 0 means no product was registered. Otherwise the new product's barcode is
            // read by CODPROD and looked up the same way as a typed one.
            Draberix.Solus.CadProdutos.Incluir(out Code);

            if (Code != 0)
                PesquisaProduto(Global.Dados.db.SQL("SELECT CODBARRA FROM CDPRODUTOS WHERE CODPROD = @p0", Code).ToString());
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCotacaoItem));
            this.txtCodBar = new Draberix.Controls.kcmTextBox(this.components);
            this.btnPesquisa = new System.Windows.Forms.Button();
            this.btnAddProd = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDescr = new Draberix.Controls.kcmTextBox(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtQtdeCaixa = new Draberix.Controls.kcmTextBox(this.components);
            this.txtQtdeEmbal = new Draberix.Controls.kcmTextBox(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtQtdeTotal = new Draberix.Controls.kcmTextBox(this.components);
            this.tbGeneral.SuspendLayout();
            this.tcEdit.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbGeneral
            // 
            this.tbGeneral.Controls.Add(this.groupBox1);
            this.tbGeneral.Controls.Add(this.txtDescr);
            this.tbGeneral.Controls.Add(this.label2);
            this.tbGeneral.Controls.Add(this.label1);
            this.tbGeneral.Controls.Add(this.btnAddProd);
            this.tbGeneral.Controls.Add(this.btnPesquisa);
            this.tbGeneral.Controls.Add(this.txtCodBar);
            this.tbGeneral.Size = new System.Drawing.Size(502, 128);
            this.tbGeneral.Text = "Definição de Itens";
            // 
            // tcEdit
            // 
            this.tcEdit.Location = new System.Drawing.Point(5, 3);
            this.tcEdit.Size = new System.Drawing.Size(510, 154);
            this.tcEdit.TabIndex = 0;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(425, 160);
            this.btnCancelar.TabIndex = 2;
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Location = new System.Drawing.Point(329, 160);
            this.btnConfirmar.TabIndex = 1;
            // 
            // txtCodBar
            // 
            this.txtCodBar.AsDateTime = new System.DateTime(2015, 5, 27, 11, 1, 38, 961);
            this.txtCodBar.AsDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCodBar.AutoSelectNextControl = false;
            this.txtCodBar.AutoTypeValue = Draberix.Controls.enmAutoTypeValue.Integer;
            this.txtCodBar.BackColor = System.Drawing.SystemColors.Control;
            this.txtCodBar.DestacaValorNegativo = false;
            this.txtCodBar.Enabled = true;
            this.txtCodBar.Location = new System.Drawing.Point(21, 31);
            this.txtCodBar.Name = "txtCodBar";
            this.txtCodBar.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtCodBar.Size = new System.Drawing.Size(212, 20);
            this.txtCodBar.TabIndex = 1;
            this.txtCodBar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCodBar.UnSelectedColor = System.Drawing.SystemColors.Window;
            this.txtCodBar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodBar_KeyDown);
            // 
            // btnPesquisa
            // 
            this.btnPesquisa.Image = ((System.Drawing.Image)(resources.GetObject("btnPesquisa.Image")));
            this.btnPesquisa.Location = new System.Drawing.Point(233, 28);
            this.btnPesquisa.Name = "btnPesquisa";
            this.btnPesquisa.Size = new System.Drawing.Size(25, 25);
            this.btnPesquisa.TabIndex = 2;
            this.btnPesquisa.UseVisualStyleBackColor = true;
            this.btnPesquisa.Click += new System.EventHandler(this.btnPesquisa_Click);
            // 
            // btnAddProd
            // 
            this.btnAddProd.Image = ((System.Drawing.Image)(resources.GetObject("btnAddProd.Image")));
            this.btnAddProd.Location = new System.Drawing.Point(259, 28);
            this.btnAddProd.Name = "btnAddProd";
            this.btnAddProd.Size = new System.Drawing.Size(25, 25);
            this.btnAddProd.TabIndex = 3;
            this.btnAddProd.UseVisualStyleBackColor = true;
            this.btnAddProd.Click += new System.EventHandler(this.btnAddProd_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Código de Barras";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Descrição do Produto";
            // 
            // txtDescr
            // 
            this.txtDescr.AsDateTime = new System.DateTime(2015, 5, 27, 11, 0, 14, 633);
            this.txtDescr.AsDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtDescr.BackColor = System.Drawing.SystemColors.Control;
            this.txtDescr.DestacaValorNegativo = false;
            this.txtDescr.Enabled = false;
            this.txtDescr.Location = new System.Drawing.Point(21, 83);
            this.txtDescr.Name = "txtDescr";
            this.txtDescr.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtDescr.Size = new System.Drawing.Size(263, 20);
            this.txtDescr.TabIndex = 5;
            this.txtDescr.UnSelectedColor = System.Drawing.SystemColors.Window;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Qtde. (Caixa)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Qtde. Embal.";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(19, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Qtde. Total";
            // 
            // txtQtdeCaixa
            // 
            this.txtQtdeCaixa.AsDateTime = new System.DateTime(2015, 5, 27, 11, 0, 14, 621);
            this.txtQtdeCaixa.AsDecimal = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.txtQtdeCaixa.AutoTypeValue = Draberix.Controls.enmAutoTypeValue.Decimal;
            this.txtQtdeCaixa.DestacaValorNegativo = false;
            this.txtQtdeCaixa.Location = new System.Drawing.Point(85, 13);
            this.txtQtdeCaixa.Name = "txtQtdeCaixa";
            this.txtQtdeCaixa.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtQtdeCaixa.Size = new System.Drawing.Size(87, 20);
            this.txtQtdeCaixa.TabIndex = 1;
            this.txtQtdeCaixa.Text = "0,00";
            this.txtQtdeCaixa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtQtdeCaixa.UnSelectedColor = System.Drawing.SystemColors.Window;
            this.txtQtdeCaixa.Leave += new System.EventHandler(this.txtQtdeCaixa_Leave);
            // 
            // txtQtdeEmbal
            // 
            this.txtQtdeEmbal.AsDateTime = new System.DateTime(2015, 5, 27, 16, 56, 53, 146);
            this.txtQtdeEmbal.AsDecimal = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.txtQtdeEmbal.AutoTypeValue = Draberix.Controls.enmAutoTypeValue.Decimal;
            this.txtQtdeEmbal.DestacaValorNegativo = false;
            this.txtQtdeEmbal.Location = new System.Drawing.Point(85, 47);
            this.txtQtdeEmbal.Name = "txtQtdeEmbal";
            this.txtQtdeEmbal.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtQtdeEmbal.Size = new System.Drawing.Size(87, 20);
            this.txtQtdeEmbal.TabIndex = 3;
            this.txtQtdeEmbal.Text = "0,00";
            this.txtQtdeEmbal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtQtdeEmbal.UnSelectedColor = System.Drawing.SystemColors.Window;
            this.txtQtdeEmbal.Leave += new System.EventHandler(this.txtQtdeEmbal_Leave);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtQtdeTotal);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtQtdeEmbal);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtQtdeCaixa);
            this.groupBox1.Location = new System.Drawing.Point(306, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(190, 115);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // txtQtdeTotal
            // 
            this.txtQtdeTotal.AsDateTime = new System.DateTime(2015, 5, 27, 11, 0, 14, 590);
            this.txtQtdeTotal.AsDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtQtdeTotal.DestacaValorNegativo = false;
            this.txtQtdeTotal.Enabled = false;
            this.txtQtdeTotal.Location = new System.Drawing.Point(85, 77);
            this.txtQtdeTotal.Name = "txtQtdeTotal";
            this.txtQtdeTotal.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtQtdeTotal.Size = new System.Drawing.Size(87, 20);
            this.txtQtdeTotal.TabIndex = 5;
            this.txtQtdeTotal.UnSelectedColor = System.Drawing.SystemColors.Window;
            // 
            // frmCotacaoItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(521, 185);
            this.Name = "frmCotacaoItem";
            this.Text = "Adicionar Item";
            this.Load += new System.EventHandler(this.frmCotacaoItem_Load);
            this.tbGeneral.ResumeLayout(false);
            this.tbGeneral.PerformLayout();
            this.tcEdit.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Button btnPesquisa;
        private kcmTextBox txtCodBar;
        private kcmTextBox txtDescr;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAddProd;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private kcmTextBox txtQtdeEmbal;
        private System.Windows.Forms.Label label5;
        private kcmTextBox txtQtdeCaixa;
        /// <summary>
        /// Display-only field, disabled in the designer and written only by CalcItem.
        /// </summary>
        private kcmTextBox txtQtdeTotal;
    }
}
