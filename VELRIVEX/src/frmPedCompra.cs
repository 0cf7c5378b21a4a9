/*
 * Edits one purchase order. On load it either takes a new order code from a generator and stamps
 * the server time as the issue date, or opens the order named by ID and fills the controls from
 * it; in both cases it then rebuilds the item list and the total. Supplier, payment condition and
 * payment method are entered as codes whose lookups fill the description boxes beside them. Items
 * come from an item dialog or from a purchase suggestion and are kept both in PedCompra.Itens and
 * in listItens at the same index. Confirming checks the required fields, splits the total into
 * installments by the condition's due dates, may show them for approval, saves the order, then
 * deletes and rewrites the financial forecast entries linked to it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Draberix.Class;
using Draberix.Controls;
using Draberix.Database;
using Draberix.Dialog;
using Draberix.Forms;
using Draberix.Solus.Data;
using Draberix.Solus.Financeiro;
using Draberix.Sql_Assistant;

namespace VELRIVEX
{
    public partial class frmPedCompra : Draberix.Models.mdlBaseEdit
    {
        private GroupBox groupBox1;
        private Label lblStatus;
        private Label label3;
        private Label lblCodigo;
        private Label label1;
        private GroupBox groupBox3;
        private kcmTextBox txtdtentrega;
        private Button button2;
        private Button button1;
        private kcmTextBox txtdtemissao;
        private Label label6;
        private Label label5;
        private GroupBox groupBox2;
        private GroupBox groupBox4;
        public kcmListview listItens;
        private kcmTextBox txtForn;
        private Label label9;
        private kcmTextBox txtForma;
        private kcmTextBox txtCodForma;
        private Label label8;
        private kcmTextBox txtCond;
        private kcmTextBox txtCodCond;
        private Label label10;
        private Label label14;
        private Label label12;
        private Label label11;
        private Button btnSugest;
        private Button btnForn;
        private Button btnCond;
        private Button btnFormPgto;
        public kcmTextBox txtObs;
        private GroupBox groupBox7;
        private Label lblTotal;
        private GroupBox groupBox5;
        private ColumnHeader Codigo;
        private ColumnHeader Descricao;
        private ColumnHeader Unidade;
        private ColumnHeader QtdeTotal;
        private ColumnHeader ValorEmbalagem;
        private ColumnHeader Total;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem incluirF9ToolStripMenuItem;
        private ToolStripMenuItem alterarF11ToolStripMenuItem;
        public kcmTextBox txtCodForn;
        private ToolStripMenuItem excluirF10ToolStripMenuItem;
        /// <summary>
        /// The order record shared by every method here: Tab holds the header fields and Itens the
        /// items. Itens must stay in the same order as the rows of listItens, because the add,
        /// change and delete routines reach items through list row indices.
        /// </summary>
        private CRUD.bsCDPEDCOMPRA PedCompra = new CRUD.bsCDPEDCOMPRA(Global.Dados.db, Global.Dados.sa);

        /// <summary>
        /// Passed to PedCompra.Save in ToConfirm. The load handler sets it from StatusForm, and it
        /// stays Inclusao when StatusForm is neither inclusion nor alteration.
        /// </summary>
        enmCrud tipo = enmCrud.Inclusao;


        public frmPedCompra()
        {
            InitializeComponent();
        }

        private void frmPedCompra_Load(object sender, EventArgs e)
        {
            if (StatusForm == Draberix.Models.enmStatusForm.shInclusao)
            {
                // The issue date comes from the database server's clock, not from the local
                // machine.
                txtdtemissao.AsDateTime = Global.Dados.db.DateTimeServer();
                // The new order code is taken from the generator for CDPEDCOMPRA.CODPEDCOMPRA as
                // soon as the form opens, so lblCodigo shows a number before anything is saved.
                PedCompra.Tab.CODPEDCOMPRA = Global.Dados.dbu.GeneratorID("CDPEDCOMPRA", "CODPEDCOMPRA", enmTypeGenerator.gtInsert);
                lblCodigo.Text = PedCompra.Tab.CODPEDCOMPRA.ToString();
                tipo = enmCrud.Inclusao;
            }
            else if (StatusForm == Draberix.Models.enmStatusForm.shAlteracao)
            {
                // CarregaValoresAlteracao may disable the whole form when the order is not open,
                // so tipo is set after it, but the mode is Alteracao either way.
                CarregaValoresAlteracao();
                tipo = enmCrud.Alteracao;
            }
            txtdtemissao.Select();
            // Runs in both modes: it rebuilds the rows from PedCompra.Itens and refreshes the
            // total label.
            CarregaItens();
        }

        /// <summary>
        /// Loads the order by ID, copies its fields into the controls, locks the form when the
        /// status is not "AB", then turns the three stored codes into their descriptions and shows
        /// the total.
        /// </summary>
        private void CarregaValoresAlteracao()
        {
            PedCompra.Open(ID.ToInt());
            lblCodigo.Text = ID.ToString();
            lblStatus.Text = PedCompra.Tab.STATUS;
            txtCodCond.AsInt = PedCompra.Tab.CODCOND;
            txtdtemissao.AsDateTime = PedCompra.Tab.DTEMISSAO;
            txtdtentrega.AsDateTime = PedCompra.Tab.DTENTREGA;
            txtCodForma.AsInt = PedCompra.Tab.CODFORMA;
            txtCodForn.AsInt = PedCompra.Tab.CODFORN;
            txtObs.Text = PedCompra.Tab.OBS;
            // Any status other than "AB" disables the editing controls and btnConfirmar.
            // AdicionaItem and ExcluirItem test btnConfirmar.Enabled, and AlterarItem passes its
            // negation as Bloqueio, so this one flag also blocks every item change.
            if (PedCompra.Tab.STATUS != "AB")
            {
                txtObs.Enabled = false;
                txtCodForn.Enabled = false;
                txtCodForma.Enabled = false;
                txtCodCond.Enabled = false;
                txtdtemissao.Enabled = false;
                txtdtentrega.Enabled = false;                
                btnSugest.Enabled = false;
                btnCond.Enabled = false;
                btnForn.Enabled = false;
                btnFormPgto.Enabled = false;
                button1.Enabled = false;
                button2.Enabled = false;
                btnConfirmar.Enabled = false;
                listItens.ContextMenu = null;
                Msg.Information("Pedido com Status Diferente de Aberto não permitirá alteração");
            }
            // Each lookup runs only for a non-zero code, because a zero code makes the lookup
            // methods open their search dialog instead of loading a record.
            if (txtCodForn.AsInt != 0)
            {
                PesquisaFornecedor(txtCodForn.AsInt);
            }
            if (txtCodForma.AsInt != 0)
            {
                PesquisaFormaPgto(txtCodForma.AsInt);
            }
            if (txtCodCond.AsInt != 0)
            {
                PesquisaCondicao(txtCodCond.AsInt);
            }
            SomaTotal();
        }

        /// <summary>
        /// Fills txtCodCond and txtCond for a payment condition code. With Cod 0 it first opens a
        /// search over CDCONDPGTO and takes the chosen row's ID. If that search is cancelled, Cod
        /// stays 0 and both boxes are left empty.
        /// </summary>
        private void PesquisaCondicao(int Cod)
        {
            txtCond.Clear();
            txtCodCond.Clear();
            const string qrySql = "SELECT CODCOND, DESCRICAO, QTDPARC FROM CDCONDPGTO";
            if (Cod == 0)
            {
                var query = new AdvancedQuery(Global.Dados.db, "Condição de Pagamento", "CONSULTA") {Sql = qrySql};
                query.AddColumn("Cod da Condição", "CODCOND", 150);
                query.AddColumn("Descrição", "DESCRICAO", 275);
                query.AddColumn("Valor da Parcela", "QTDPARC", 200);
                if (query.Confirmed())
                {
                    Cod = query.ID.ToInt();
                }
            }
            if (Cod != 0)
            {
                // The integer code is appended to the same SELECT as a WHERE filter, so the lookup
                // and the search dialog read the same columns.
                var data = Global.Dados.db.AsDataset(qrySql + " WHERE CODCOND = " + Cod);

                // Setting the code fires txtCodCond_TextChanged, which clears txtCond, so the
                // description has to be written after the code, as the next line does.
                txtCodCond.AsInt = ConvertValue.ToInt("CODCOND", data);
                txtCond.Text = ConvertValue.ToString("DESCRICAO", data);
            }
        }

        /// <summary>
        /// Works like PesquisaCondicao, over CDFORMAPGTO, filling txtCodForma and txtForma.
        /// </summary>
        private void PesquisaFormaPgto(int Cod)
        {
            txtCodForma.Clear();
            txtForma.Clear();
            const string qrySql = "SELECT CODFORMA, DESCRICAO, INATIVO FROM CDFORMAPGTO";
            if (Cod == 0)
            {
                var query = new AdvancedQuery(Global.Dados.db, "Forma de Pagamento", "CONSULTA") { Sql = qrySql };
                query.AddColumn("Cod Forma de Pgto", "CODFORMA", 150);
                query.AddColumn("Descrição", "DESCRICAO", 200);
                query.AddColumn("Inativo", "INATIVO", 100);
                if (query.Confirmed())
                {
                    Cod = query.ID.ToInt();
                }
            }
            if (Cod != 0)
            {
                var data = Global.Dados.db.AsDataset(qrySql + " WHERE CODFORMA = " + Cod);

                // Setting the code fires txtCodForma_TextChanged, which clears txtForma, so the
                // description is written afterwards.
                txtCodForma.AsInt = ConvertValue.ToInt("CODFORMA", data);
                txtForma.Text = ConvertValue.ToString("DESCRICAO", data);
            }
        }
        
        /// <summary>
        /// Works like PesquisaCondicao, over CDFORNECEDOR. It shows RAZAOSOCIAL as the supplier
        /// description, and its search dialog also lists FANTASIA, CNPJ and CPF.
        /// </summary>
        private void PesquisaFornecedor(int Cod)
        {
            txtForn.Clear();
            txtCodForn.Clear();
            const string qrySql = "SELECT CODFORN, RAZAOSOCIAL, FANTASIA, CNPJ, CPF FROM CDFORNECEDOR";
            if (Cod == 0)
            {
                var query = new AdvancedQuery(Global.Dados.db, "Fornecedor", "CONSULTA") { Sql = qrySql };
                query.AddColumn("Cod Fornecedor", "CODFORN", 150);
                query.AddColumn("Razao Social", "RAZAOSOCIAL", 200);
                query.AddColumn("Fantasia", "FANTASIA", 200);
                query.AddColumn("CNPJ", "CNPJ", 120);
                query.AddColumn("CPF", "CPF", 120);
                if (query.Confirmed())
                {
                    Cod = query.ID.ToInt();
                }
            }
            if (Cod != 0)
            {
                var data = Global.Dados.db.AsDataset(qrySql + " WHERE CODFORN = " + Cod);

                // Setting the code fires txtCodForn_TextChanged, which clears txtForn, so
                // RAZAOSOCIAL is written after it.
                txtCodForn.AsInt = ConvertValue.ToInt("CODFORN", data);
                txtForn.Text = ConvertValue.ToString("RAZAOSOCIAL", data);
            }
        }

        /// <summary>
        /// Returns true when a required field is empty, after showing a warning. Each check appends
        /// only while str is still empty, so only the first gap in the fixed order is reported and
        /// focused. With both dates blank, for example, only "Data de emissão" is listed and focus
        /// goes to txtdtemissao.
        /// </summary>
        bool FaltaPreencher()
        {
            string str = "";
            if (txtdtemissao.Text == "")
            {
                if (str == "")
                {
                    txtdtemissao.Select();
                    str += " - Data de emissão \n";
                }
            }
            if (txtdtentrega.Text == "")
            {
                if (str == "")
                {
                    txtdtentrega.Select();
                    str += " - Data de Entrega \n";
                }
            }
            if (txtCodCond.Text == "")
            {
                if (str == "")
                {
                    txtCodCond.Select();
                    str += " - Condição de Pagamento \n";
                }
            }
            if (txtCodForma.Text == "")
            {
                if (str == "")
                {
                    txtCodForma.Select();
                    str += " - Forma de Pagamento \n";
                }
            }
            if (txtCodForn.Text == "")
            {
                if (str == "")
                {
                    txtCodForn.Select();
                    str += " - Fornecedor \n";
                }
            }
            if (str != "")
            {
                Msg.Warning("Falta preencher : \n" + str);
            }
            return str != "";
        }
        
        public override void ToConfirm()
        {
            // The cost centre and account stay 0 unless the preview dialog is shown and confirmed.
            // Every apportionment row written below receives these two values.
            var idCCusto = 0;
            var idConta = 0;
            
            var dh = Global.Dados.db.DateTimeServer();
            if (!FaltaPreencher())
            {
                PedCompra.Tab.CODFORN = txtCodForn.AsInt;
                PedCompra.Tab.CODCOND = txtCodCond.AsInt;
                PedCompra.Tab.CODFORMA = txtCodForma.AsInt;
                PedCompra.Tab.DTEMISSAO = txtdtemissao.AsDateTime;
                PedCompra.Tab.DTENTREGA = txtdtentrega.AsDateTime;
                // The status saved is whatever lblStatus shows: the loaded status when altering,
                // or the designer text "AB" on a new order.
                PedCompra.Tab.STATUS = lblStatus.Text;
                PedCompra.Tab.OBS = txtObs.Text;                
                // Due dates come from applying the payment condition to the issue date. Each date
                // becomes one installment in the loop below, and an empty list produces no
                // installments.
                var vencimentos = FinanceiroBL.getVencOfCond(PedCompra.Tab.DTEMISSAO, PedCompra.Tab.CODCOND, enmTipoPesquisaFinanceiro.Compra);
                List<bsLANC_FIN> lancamentos = new List<bsLANC_FIN>();
                for (int i = 0 ; i < vencimentos.Count; i++)
                {
                    var Financeiro = new bsLANC_FIN(Global.Dados.db, Global.Dados.sa);
                    Financeiro.Tab.IDLANCTELAS = "M";
                    Financeiro.Tab.CODLOJA = 1;
                    Financeiro.Tab.CODFORN = PedCompra.Tab.CODFORN;
                    Financeiro.Tab.CODOPERACAO = 0;                    
                    Financeiro.Tab.CODFORMA = PedCompra.Tab.CODFORMA;
                    Financeiro.Tab.NRSEQPARC = i + 1;
                    // The title number joins "M", the order code formatted by ConvertValue to 10
                    // characters with '0' fill, a slash and the 1-based installment number.
                    Financeiro.Tab.NRTITULO = "M" + ConvertValue.ToString(PedCompra.Tab.CODPEDCOMPRA.ToString(), 10, '0', HorizontalAlignment.Right)
                        + "/" + Financeiro.Tab.NRSEQPARC;
                    Financeiro.Tab.HISTORICO = "PREVISÃO PED CMP N. " + PedCompra.Tab.CODPEDCOMPRA;
                    Financeiro.Tab.TIPOTRANS = "D";
                    Financeiro.Tab.STATUS = "AB";
                    Financeiro.Tab.DTENTRADA = PedCompra.Tab.DTEMISSAO;
                    Financeiro.Tab.DTVENC = vencimentos[i];
                    // VLRTOTAL is the value last computed by SomaTotal. Each installment is that
                    // total divided by the number of due dates, rounded to 2 places.
                    Financeiro.Tab.VLRTITULO = Math.Round(PedCompra.Tab.VLRTOTAL / vencimentos.Count, 2);
                    Financeiro.Tab.PERJUROS = Global.Dados.Param.Financeiro.PercentualJuros;
                    // The last installment absorbs the rounding. For example, 100.00 over 3 dates
                    // gives 33.33, 33.33 and 100.00 − 33.33×2 = 33.34, so the installments add up
                    // to the total exactly. With a single date no correction is needed.
                    if ((i == (vencimentos.Count-1)) && (vencimentos.Count > 1))
                    {
                        Financeiro.Tab.VLRTITULO = PedCompra.Tab.VLRTOTAL - ((Financeiro.Tab.VLRTITULO) * (vencimentos.Count - 1));
                    }
                    Financeiro.Tab.VLRINICIAL = Financeiro.Tab.VLRTITULO;   
                    lancamentos.Add(Financeiro);
                }
                bool Confirmado = true;

                // The preview is built every time, but it is shown only when the condition below
                // holds.
                var prev = new frmPrevCompra();
                prev.setDados(PedCompra.Tab.CODPEDCOMPRA, txtForn.Text, txtCond.Text, txtForma.Text, PedCompra.Tab.VLRTOTAL, lancamentos);
          
                // The preview dialog is shown only when the condition yields due dates and the
                // purchase parameter asks for forecasts. Otherwise Confirmado stays true and the
                // order is saved without asking.
                if (vencimentos.Count > 0 && Global.Dados.Param.Compras.CompraGeraPrevisao)
                {
                    // Cancelling the preview returns before anything is saved, and base.ToConfirm
                    // is not called.
                    Confirmado = prev.Confirmed();
                    if (Confirmado == false)
                        return;

                    idCCusto = prev.getIdCentroCusto();
                    idConta = prev.getIdPlanoContas();
                }
                if (Confirmado == true)
                {
                    // Old forecast data is removed only after the order itself has saved
                    // successfully.
                    if (PedCompra.Save(tipo))
                    {
                        // Finds the forecast group through a forecast entry tied to this order
                        // (idlanctelas 'M', idref = order code), then deletes that group.
                        var prevCompraId = Global.Dados.db.SQL(" select idlancprevisoes from lanc_fin  where idlanctelas = 'M' and idref = " + PedCompra.Tab.CODPEDCOMPRA.ToString()).ToInt();

                        Global.Dados.db.ToModify("delete from lanc_previsoes where idlancprevisoes = " + prevCompraId.ToString());

                        // The subquery's @p0 is bound to the order code in the next two deletes.
                        // Apportionment and cheque rows are deleted before the lanc_fin rows they
                        // refer to.
                        var financIds = "select idlancfin from lanc_fin where idlanctelas = 'M' and idref = @p0";

                        Global.Dados.db.ToModify("delete from lanc_fin_rateios where idlancfin in (" + financIds + ")", PedCompra.Tab.CODPEDCOMPRA);
                        Global.Dados.db.ToModify("delete from lanc_cheques where idlancfin in (" + financIds + ")", PedCompra.Tab.CODPEDCOMPRA);

                        Global.Dados.db.ToModify("delete from lanc_fin where idlanctelas = 'M' and idref = " + PedCompra.Tab.CODPEDCOMPRA.ToString());

                        // When forecasts are disabled, the existing 'M' entries for the order have
                        // already been deleted above, so the order ends up with none.
                        if (Global.Dados.Param.Compras.CompraGeraPrevisao)
                        {

                            // A new forecast group is saved first so that its IDLANCPREVISOES can
                            // be stamped on each installment.
                            var Previsao = new bsLANC_PREVISOES(Global.Dados.db, Global.Dados.sa);
                            if (Previsao.Save())
                            {
                                for (int i = 0; i < lancamentos.Count; i++)
                                {                                    
                                    lancamentos[i].Tab.IDLANCPREVISOES = Previsao.Tab.IDLANCPREVISOES;
                                    lancamentos[i].Tab.IDREF = PedCompra.Tab.CODPEDCOMPRA;
                                    // A failed installment stops the loop with an error message.
                                    // Installments saved before it remain, and base.ToConfirm is
                                    // not reached.
                                    if (!lancamentos[i].Save())
                                    {
                                        Msg.Error("Houve um erro ao gravas as previsões");
                                        return;
                                    }
                                    // One apportionment per installment carries the full title
                                    // value to the chosen cost centre and account, or to 0 and 0
                                    // when the preview was not shown.
                                    var rateio = new bsLANC_FIN_RATEIOS(Global.Dados.db, Global.Dados.sa);
                                    rateio.Tab.IDCUSTO = idCCusto;
                                    rateio.Tab.IDPLANOCONTAS = idConta;
                                    rateio.Tab.IDLANCFIN = lancamentos[i].Tab.IDLANCFIN;
                                    rateio.Tab.VLRRATEIO = lancamentos[i].Tab.VLRTITULO;
                                    rateio.Save();
                                }
                            }
                        }

                        // Stores the saved order's code in ID before handing over to the base
                        // confirmation.
                        ID.CentralObject = PedCompra.Tab.CODPEDCOMPRA;
                        base.ToConfirm();
                    }
                    else
                    {
                        Msg.Warning("Erro ao gravar o pedido. Um log de erro foi gerado!");
                    }
                }
            }
        }

        /// <summary>
        /// Clears listItens, columns included, and defines six columns in the same order as the six
        /// values each row receives: barcode, description, quantity, package quantity, total
        /// quantity and box total.
        /// </summary>
        private void CarregaColunas()
        {
            listItens.Clear();           
           listItens.AddColumn("Cod. Barra", 100);
           listItens.AddColumn("Descrição", 220);
           listItens.AddColumn("Qtde", 80);
           listItens.AddColumn("Qtde Emb", 80);
           listItens.AddColumn("Qtde Total", 85);
           listItens.AddColumn("Valor", 100);
        }

        /// <summary>
        /// Rebuilds every row from PedCompra.Itens, one row per item at the same index, then
        /// recomputes the total.
        /// </summary>
        private void CarregaItens()
        {
            this.listItens.Clear();
            CarregaColunas();
            for (int i = 0; i < PedCompra.Itens.Count; i++)
            {
                listItens.AddItems(new string[] 
                {                                        
                    PedCompra.Itens[i].Tab.CODBARRA,
                    PedCompra.Itens[i].Tab.DESCRICAO,
                    PedCompra.Itens[i].Tab.QTDE.ToString(),
                    PedCompra.Itens[i].Tab.QTDEEMBAL.ToString(),
                    PedCompra.Itens[i].Tab.QTDETOTAL.ToString(),
                    PedCompra.Itens[i].TotalCaixa.ToString()
                });                
            }
            SomaTotal();
        }
       
        /// <summary>
        /// Does nothing while btnConfirmar is disabled, and warns when no supplier description is
        /// shown. Otherwise it opens the item dialog with a fresh item on the order's db and sa. On
        /// confirmation it appends the item to Itens and a row at the matching index, then selects
        /// that row.
        /// </summary>
        private void AdicionaItem()
        {
            if (!btnConfirmar.Enabled)
            {                
            }
            else if (txtForn.Text != "")
            {
                var spi = new frmPedCompraItem();
                // Lets the item dialog ask whether a barcode is already in this order.
                spi.OnPesquisaProd += spi_OnPesquisaProd;
                spi.CodForn = txtCodForn.AsInt;
                spi.DescForn = txtForn.Text;
                spi.PedItem = new CRUD.bsCDPEDCOMPRAITEM(PedCompra.db, PedCompra.sa);               
                spi.StatusForm = Draberix.Models.enmStatusForm.shInclusao;
                if (spi.Confirmed())
                {
                    PedCompra.Itens.Add(spi.PedItem);
                    var x = PedCompra.Itens.Count - 1;
                    listItens.AddItems(new string[] 
                    {                        
                        PedCompra.Itens[x].Tab.CODBARRA,
                        PedCompra.Itens[x].Tab.DESCRICAO,
                        PedCompra.Itens[x].Tab.QTDE.ToString(),
                        PedCompra.Itens[x].Tab.QTDEEMBAL.ToString(),
                        PedCompra.Itens[x].Tab.QTDETOTAL.ToString(),
                        PedCompra.Itens[x].TotalCaixa.ToString()
                    });
                    listItens.SelectedIndices.Clear();
                    listItens.SelectedIndices.Add(listItens.Items.Count - 1);                    
                }
                // Runs whether the dialog was confirmed or cancelled, so the total label always
                // matches Itens.
                SomaTotal();
            }
            else
            {
                Msg.Warning("O Campo Fornecedor deve estar preenchido para adicionar Itens ao seu Pedido!");
            }
        }      

        /// <summary>
        /// Answers the item dialog's duplicate check from PedCompra.ProdutoExiste.
        /// </summary>
        void spi_OnPesquisaProd(string CodBarra, out bool ProdInserido)
        {
            ProdInserido = PedCompra.ProdutoExiste(CodBarra);
        }

        /// <summary>
        /// Edits the first selected row. The dialog works on a copy made with Assign, so cancelling
        /// leaves the order's item untouched. On a locked order the dialog still opens, but with
        /// Bloqueio set.
        /// </summary>
        private void AlterarItem()
        {
            if (listItens.SelectedIndices.Count != 0)
            {
                var index = listItens.SelectedIndices[0];
                var spi = new frmPedCompraItem();                
                spi.CodForn = txtCodForn.AsInt;
                spi.DescForn = txtForn.Text;
                spi.PedItem = new CRUD.bsCDPEDCOMPRAITEM(PedCompra.db, PedCompra.sa);
                spi.PedItem.Assign(PedCompra.Itens[index]);
                spi.Bloqueio = !btnConfirmar.Enabled;
                spi.StatusForm = Draberix.Models.enmStatusForm.shAlteracao;
                if (spi.Confirmed())
                {
                    PedCompra.Itens[index].Assign(spi.PedItem);
                    // ListViewItem.BackColor lives on the first sub-item, which SubItems.Clear
                    // replaces, so the colour is saved here and restored after the row is
                    // rewritten.
                    var newColor = listItens.Items[index].BackColor;
                    listItens.Items[index].SubItems.Clear();
                    // SubItems.Clear also resets the item text, so the barcode is set again before
                    // the other five values are added.
                    listItens.Items[index].Text = spi.PedItem.Tab.CODBARRA;
                    listItens.Items[index].SubItems.AddRange(new string[]
                    {                       
                        spi.PedItem.Tab.DESCRICAO, 
                        spi.PedItem.Tab.QTDE.ToString(),
                        spi.PedItem.Tab.QTDEEMBAL.ToString(), 
                        spi.PedItem.Tab.QTDETOTAL.ToString(),
                        spi.PedItem.TotalCaixa.ToString(),
                    });
                    listItens.Items[index].BackColor = newColor;
                }
                SomaTotal();
            }
        }

        /// <summary>
        /// Asks for confirmation, then removes the selected item from Itens and from listItens at
        /// the same index so the two stay aligned. It does nothing while the order is locked.
        /// </summary>
        private void ExcluirItem()
        {

            if (!btnConfirmar.Enabled)
            {
            }
            else
            {
                if (listItens.SelectedIndices.Count != 0)
                {
                    if (Msg.Question("Tem certeza que deseja remover este item?"))
                    {
                        var i = listItens.SelectedIndices[0];
                        PedCompra.Itens.RemoveAt(i);
                        listItens.Items.RemoveAt(i);
                    }
                }
                SomaTotal();
            }
        }       

        /// <summary>
        /// Has PedCompra recompute VLRTOTAL from its items, then shows it with "R$ " and the
        /// pattern "#,##0.00". The separators follow the current culture: 1234.5 shows as "R$
        /// 1.234,50" under pt-BR.
        /// </summary>
        private void SomaTotal()
        {
            PedCompra.SomaItens();
            this.lblTotal.Text = "R$ " + PedCompra.Tab.VLRTOTAL.ToString("#,##0.00");
        }
                    
        /// <summary>
        /// Deletes every stored item row of the order whose code is in ID.
        /// </summary>
        private void ExcluirPedItens()
        {
            Global.Dados.db.ToModify("delete from cdpedcompraitem where codpedcompra = " + ID.ToInt());
        }

        #region Sugestão de Compra
        /// <summary>
        /// A suggestion may only start from an empty item list. Otherwise it warns and returns
        /// false.
        /// </summary>
        private bool VerificaItem()
        {
            if(listItens.Items.Count != 0)
            {
                Msg.Warning("Não é possivel fazer uma sugestão de compra quando já existem itens adicionados");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens the suggestion dialog for the current supplier. It turns each row of the result's
        /// first table that PodeAdd accepts into an order item, appending it to Itens and to the
        /// list.
        /// </summary>
        private void AdicionarItemSugestao()
        {                      
            if (!VerificaItem())
            {
                return;
            }
            else
            {
                var sugestao = new frmSugestao();
                sugestao.CodForn = txtCodForn.AsInt;              
                if (sugestao.Confirmed())
                {                    
                    if (sugestao.DSFILTRO.Tables.Count > 0 && sugestao.DSFILTRO.Tables[0].Rows.Count > 0)
                    {                        
                        Progress prog = new Progress(sugestao.DSFILTRO.Tables[0].Rows.Count);
                        
                        for (int i = 0; i < sugestao.DSFILTRO.Tables[0].Rows.Count; i++)
                        {
                            prog.Show();
                                if (sugestao.PodeAdd(ConvertValue.ToString("CODBARRA", i, sugestao.DSFILTRO)))
                                {
                                    var item = new CRUD.bsCDPEDCOMPRAITEM(PedCompra.db, PedCompra.sa);
                                    item.Tab.CODBARRA = ConvertValue.ToString("CODBARRA", i, sugestao.DSFILTRO);
                                    item.Tab.DESCRICAO = ConvertValue.ToString("DESCRICAO", i, sugestao.DSFILTRO);
                                    // The suggestion type decides the quantity: 1 for Unidade,
                                    // COMPRAR_MIN for Minimo, COMPRAR_IDL for Ideal.
                                    if (sugestao.TipoSugestao == frmSugestao.enmTipoSugestao.Unidade)
                                    {
                                        item.Tab.QTDE = 1;
                                    }
                                    else if (sugestao.TipoSugestao == frmSugestao.enmTipoSugestao.Minimo)
                                    {
                                        item.Tab.QTDE = ConvertValue.ToDecimal("COMPRAR_MIN", i, sugestao.DSFILTRO);
                                    }
                                    else if (sugestao.TipoSugestao == frmSugestao.enmTipoSugestao.Ideal)
                                    {
                                        item.Tab.QTDE = ConvertValue.ToDecimal("COMPRAR_IDL", i, sugestao.DSFILTRO);
                                    }
                                    item.Tab.QTDEEMBAL = ConvertValue.ToDecimal("QTDEMBAL", i, sugestao.DSFILTRO);
                                    // Calculos derives the item's totals from QTDE and QTDEEMBAL,
                                    // so both are set before it is called.
                                    item.Calculos();                                   
                                    // Rows whose computed total quantity is not positive are
                                    // skipped and never reach Itens or the list.
                                    if (item.Tab.QTDETOTAL > 0)
                                    {
                                        PedCompra.Itens.Add(item);
                                        preencheLista(PedCompra.Itens.Count - 1);
                                    }                                    
                                }
                        }
                        prog.Close();
                    }
                    else
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Appends the row for the item at idx. The caller adds that item to Itens just before, so
        /// idx equals the new row's index.
        /// </summary>
        private void preencheLista(int idx)
        {
            listItens.AddItems(new string[] 
            { 
                PedCompra.Itens[idx].Tab.CODBARRA, 
                PedCompra.Itens[idx].Tab.DESCRICAO,
                PedCompra.Itens[idx].Tab.QTDE.ToString(),
                PedCompra.Itens[idx].Tab.QTDEEMBAL.ToString(), 
                PedCompra.Itens[idx].Tab.QTDETOTAL.ToString(), 
                PedCompra.Itens[idx].TotalCaixa.ToString()
            });
        }

        private void VerificaPedCot(string codbarra)
        {
            var x = codbarra == null ? "" : codbarra;
        }      
        #endregion

        #region Eventos
        private void btnForn_Click(object sender, EventArgs e)
        {
            PesquisaFornecedor(0);
        }

        /// <summary>
        /// Resolves a typed code when focus leaves the box. An empty or zero code is left alone, so
        /// leaving never opens the search dialog.
        /// </summary>
        private void txtCodForn_Leave(object sender, EventArgs e)
        {
            if (txtCodForn.AsInt != 0)
            {
                PesquisaFornecedor(txtCodForn.AsInt);
            }
        }

        private void txtCodForn_KeyDown(object sender, KeyEventArgs e)
        {
            // Unlike Leave, Enter with an empty or zero code opens the search dialog. Focus moves
            // on to the condition only when a supplier was found.
            if (e.KeyData == Keys.Enter)
            {
                PesquisaFornecedor(txtCodForn.AsInt);
                if (txtForn.Text != "")
                {
                    txtCodCond.Select();
                }
            }
        }

        private void btnFormPgto_Click(object sender, EventArgs e)
        {
            PesquisaFormaPgto(0);
        }

        private void txtCodForma_Leave(object sender, EventArgs e)
        {
            if (txtCodForma.AsInt != 0)
            {
                PesquisaFormaPgto(txtCodForma.AsInt);
            }
        }

        private void txtCodForma_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                PesquisaFormaPgto(txtCodForma.AsInt);
                // After the payment method, focus moves to the item list.
                if (txtForma.Text != "")
                {
                    listItens.Select();
                }
            }
        }

        private void txtCodCond_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData ==  Keys.Enter)
            {
                PesquisaCondicao(txtCodCond.AsInt);
                // Both boxes are cleared at the start of the lookup, so the code box has text only
                // when a condition was found.
                if (txtCodCond.Text != "")
                {
                    txtCodForma.Select();
                }
            }
        }

        private void txtCodCond_Leave(object sender, EventArgs e)
        {
            if (txtCodCond.AsInt != 0)
            {
                PesquisaCondicao(txtCodCond.AsInt);
            }
        }

        private void btnCond_Click(object sender, EventArgs e)
        {
            PesquisaCondicao(0);
        }

        /// <summary>
        /// Picks the issue date from the date wizard, then moves focus to the delivery date.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            txtdtemissao.AsDateTime = DateWizard.SelectDate();
            txtdtentrega.Select();
        }

        /// <summary>
        /// Picks the delivery date, then moves focus to the supplier code.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            txtdtentrega.AsDateTime = DateWizard.SelectDate();
            txtCodForn.Select();
        }

        private void incluirF9ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AdicionaItem();
        }

        /// <summary>
        /// Any change to the code clears the description, so a description never stays beside a
        /// code it was not looked up for. The lookups write the description after the code for this
        /// reason.
        /// </summary>
        private void txtCodForn_TextChanged(object sender, EventArgs e)
        {
            txtForn.Clear();
        }

        private void txtCodCond_TextChanged(object sender, EventArgs e)
        {
            txtCond.Clear();
        }

        private void txtCodForma_TextChanged(object sender, EventArgs e)
        {
            txtForma.Clear();
        }

        private void alterarF11ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AlterarItem();
        }

        private void listItens_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on the list edits the selected item, the same as F11 or a left double-click.
            if (e.KeyCode == Keys.Enter)
            {
                AlterarItem();
            }
        }

        private void listItens_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                AlterarItem();
            }
        }

        private void btnSugest_Click(object sender, EventArgs e)
        {
            AdicionarItemSugestao();
        }

        private void excluirF10ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExcluirItem();
        }
        
        /// <summary>
        /// F9, F11 and F10 are caught anywhere on the form and stop further processing by returning
        /// true. The switch reads the key code from msg.WParam instead of keyData, so modifiers are
        /// ignored: Shift+F9, for example, also adds an item. Every other key goes to the base
        /// handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            switch ((System.Windows.Forms.Keys)msg.WParam)
            {
                case Keys.F9:
                    {
                        AdicionaItem();
                        return true;
                    }
                case Keys.F11:
                    {
                        AlterarItem();
                        return true;
                    }
                case Keys.F10:
                    {
                        ExcluirItem();
                        return true;
                    }
                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        #endregion

        private void btnConfirmar_Click(object sender, EventArgs e)
        {

        }


    }
}
