/*
 * A Windows Forms screen that ranks the supplier offers of one open purchase quotation and turns
 * the winning offers into purchase orders. The user enters three distinct weights;
 * btnAvaliar_Click builds an ORDER BY from them, queries each product's offers, keeps the
 * top-ranked offer per product in VarAv.ListaAvaliados, and fills the result, ranking and totals
 * tabs. Suppliers checked in the exclusion list are removed from the next run and kept in a
 * separate excluded list until it is cleared. ToConfirm then groups the kept offers by supplier,
 * writes one order plus its items per supplier, and can open a new quotation for products no
 * supplier offered. Finally it marks the quotation 'BT' and resets the screen. VarAv and Totais
 * carry the state shared between these steps, so an evaluation must run before a confirmation.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;

using Draberix.Forms;
using Draberix.Dialog;
using Draberix.Models;
using Draberix.Database;
using Draberix.Class;
using Draberix.Controls;
using System.Collections.Generic;

namespace VELRIVEX.Cotacao
{
    public class AvaliacaoCotacao : mdlBaseEdit
    {
        //-- Declaração de Variáveis --//
        class _VarAvaliacao
        {
            /// <summary>
            /// Zero means no quotation is loaded. ToConfirm tests this value, and it is set again
            /// only by a successful evaluation.
            /// </summary>
            public int CodCotacao = 0;
            /// <summary>
            /// Holds ORDER BY fragments indexed by weight. The empty initial array is replaced by
            /// CapturaPesos before any query reads it.
            /// </summary>
            public string[] Peso = new string[0];
            /// <summary>
            /// One entry per evaluated product: the first row of its ranked offer query. Orders and
            /// supplier totals are built only from this list.
            /// </summary>
            public List<_ProdCotado> ListaAvaliados = new List<_ProdCotado>();
            /// <summary>
            /// Holds _PedidosAvalCot objects, one per supplier, rebuilt by each ToConfirm call.
            /// </summary>
            public ArrayList ListaPedidos = new ArrayList();
        }

        /// <summary>
        /// Accumulates purchase value per supplier. A supplier appears once, in the order it is
        /// first seen.
        /// </summary>
        class CotTotaisForn
        {
            /// <summary>
            /// Pairs a supplier with its summed purchase value. The same type is stored directly as
            /// items of lstFornEliminado.
            /// </summary>
            public class DadosForn
            {
                /// <summary>
                /// Supplier key used by AddItem and by the exclusion list. Two entries with the
                /// same code are merged.
                /// </summary>
                public int CodForn = 0;
                public string RazaoSocial = "";
                /// <summary>
                /// Running total for this supplier. It starts at the first item's value and grows
                /// with each later item.
                /// </summary>
                public decimal Valor = 0;

                /// <summary>
                /// Stores the three values as given, with no validation. A zero value is accepted.
                /// </summary>
                public DadosForn(int aCodForn, string aRazaoSocial, decimal aValor)
                {
                    CodForn = aCodForn;
                    RazaoSocial = aRazaoSocial;
                    Valor = aValor;
                }

                /// <summary>
                /// ListBox shows items through ToString, so the excluded list displays the company
                /// name.
                /// </summary>
                public override string ToString()
                {
                    return RazaoSocial;
                }
            }


            /// <summary>
            /// Kept in first-seen order, so lstTotais lists suppliers in the order their winning
            /// items were evaluated.
            /// </summary>
            private List<DadosForn> Fornecedores = new List<DadosForn>();

            /// <summary>
            /// Linear search by supplier code. It returns the position of the first match, or -1
            /// when the code is absent.
            /// </summary>
            private int getIdxForn(int CodForn)
            {
                for (int i = 0; i < Fornecedores.Count; i++)
                    if (CodForn == Fornecedores[i].CodForn)
                        return i;

                return -1;
            }

            /// <summary>
            /// A new supplier is appended; an existing one only has its value added.
            /// </summary>
            public void AddItem(int CodForn, string RazaoSocial, decimal Valor)
            {
                // For example, adding supplier 7 with 100 and then supplier 7 with 50 leaves one
                // entry for 7 holding 150.
                int idx = getIdxForn(CodForn);

                if (idx == -1)
                {
                    Fornecedores.Add(new DadosForn(CodForn, RazaoSocial, Valor));
                }
                else
                {
                    Fornecedores[idx].Valor += Valor;
                }
            }

            /// <summary>
            /// Empties the accumulator. ExibeTotalFornecedor calls this before each rebuild so
            /// values are not added twice.
            /// </summary>
            public void Clear()
            {
                Fornecedores.Clear();
            }

            /// <summary>
            /// Exposed as a method, not a property. Callers use it as the loop bound for getForn.
            /// </summary>
            public int Count()
            {
                return Fornecedores.Count;
            }

            /// <summary>
            /// Positional access with no bounds check. Valid indexes are 0 to Count() - 1.
            /// </summary>
            public DadosForn getForn(int idx)
            {
                return Fornecedores[idx];
            }
        }

        /// <summary>
        /// Snapshot of one offer row, filled by CriaProdCotacao. Only VlrTotalItem is computed;
        /// every other field is copied from a column.
        /// </summary>
        class _ProdCotado
        {
            /// <summary>
            /// Key of the quotation offer row. GravarPedidoItem reloads the full row by this id
            /// when writing the order item.
            /// </summary>
            public int IDCotFornItem = 0;
            public int CodForn = 0;
            /// <summary>
            /// Payment condition code. It becomes the order's CODCOND when this item is the
            /// supplier's first.
            /// </summary>
            public int CodCond = 0;
            public int PrazoEntrega = 0;

            public decimal Preco = 0;
            public decimal Qtde = 0;
            public decimal QtdeEmb = 0;
            /// <summary>
            /// Displayed in LV's quantity column. It also feeds the IPI part of VlrTotalItem.
            /// </summary>
            public decimal QtdeTot = 0;
            public decimal VlrUnitEmbal = 0;
            /// <summary>
            /// Amount summed into both the supplier totals and the order value.
            /// </summary>
            public decimal VlrTotalItem = 0;

            public string CodBarra = "";
            public string Descricao = "";
            public string Fornecedor = "";
            public string CondPgto = "";
        }

        /// <summary>
        /// An order being assembled for one supplier: header values plus the offer ids that become
        /// its items.
        /// </summary>
        class _PedidosAvalCot
        {
            public int Prazo;
            public int CodForn;
            public int CodCond;

            /// <summary>
            /// Untyped list of int ids. ToConfirm casts each element back to int when writing the
            /// items.
            /// </summary>
            public ArrayList IDCotFornItens;

            /// <summary>
            /// Sum of VlrTotalItem over the supplier's winning items. It is written as the order's
            /// VLRTOTAL.
            /// </summary>
            public decimal VlrPedido;
        }

        /// <summary>
        /// Supplier totals rebuilt by ExibeTotalFornecedor after each evaluation.
        /// </summary>
        private CotTotaisForn Totais = new CotTotaisForn();
        /// <summary>
        /// Evaluation state shared by btnAvaliar_Click, ToConfirm and the helper methods.
        /// </summary>
        private _VarAvaliacao VarAv = new _VarAvaliacao();

        private Draberix.Controls.kcmTextBox txtCodCotacao;
        private System.Windows.Forms.Button btnPesqCotacao;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblObservacao;
        private System.Windows.Forms.Panel pnl1;
        private System.Windows.Forms.GroupBox groupBox1;
        private Draberix.Controls.kcmTextBox txtPreco;
        private System.Windows.Forms.Label lblPreco;
        private System.Windows.Forms.Label label2;
        private Draberix.Controls.kcmTextBox txtPrazo;
        private System.Windows.Forms.Label lblCondicao;
        private Draberix.Controls.kcmTextBox txtCondicao;
        private System.Windows.Forms.ProgressBar pbAv;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnAvaliar;
        private System.ComponentModel.IContainer components;
        
        private System.Windows.Forms.Panel panel2;
        private Draberix.Controls.kcmListview kcmListview1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel3;
        private Draberix.Controls.kcmListview kcmListview2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ListView LV;
        private System.Windows.Forms.ColumnHeader clProd;
        private System.Windows.Forms.ColumnHeader clForn;
        private System.Windows.Forms.ColumnHeader clVlrUnit;
        private System.Windows.Forms.ColumnHeader clPrazo;
        private System.Windows.Forms.ColumnHeader clCond;
        private System.Windows.Forms.TabPage tabPage2;
        private Draberix.Controls.kcmListview lstAv;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.Panel panel4;
        private Draberix.Controls.kcmListview lstTotais;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Label lblTotalCotForn;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label lblEliminado;
        private System.Windows.Forms.ColumnHeader clQtdeTot;
        private System.Windows.Forms.ContextMenuStrip mmEliminar;
        private System.Windows.Forms.ToolStripMenuItem limparToolStripMenuItem;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.ListBox lstFornEliminado;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Button btnLimparEliminados;
        private System.Windows.Forms.Panel panel1;
        private kcmListview lstEliminar;

        public AvaliacaoCotacao()
        {
            InitializeComponent();
        }

        //-- Função que executada ao abrir o formulário --//
        private void AvaliacaoCotacao_Load(object sender, System.EventArgs e)
        {
            // Set at load as well, so the button text overrides the base form's caption.
            btnConfirmar.Text = "Confirmar / Gerar Pedido de Compra F3";

            // Focus starts on the quotation code, so the user can type a code or press Enter to
            // open the search.
            txtCodCotacao.Select();
        }

        private string PesquisaCotacao(int CodCotacao)
        {
            // Returns the quotation date and note joined by " . " for the label next to the code.
            return Global.Dados.db.SQL("SELECT DTCOTACAO||' . '||OBS FROM CDCOTACAO WHERE CODCOTACAO = " + CodCotacao).ToString();
        }

        /// <summary>
        /// Opens the lookup dialog. On confirmation it fills the code and its description; on
        /// cancel it clears both fields.
        /// </summary>
        private void btnPesqCotacao_Click(object sender, System.EventArgs e)
        {
            AdvancedQuery adv = new AdvancedQuery(Global.Dados.db, "AvaliacaoCotacao", "PesqAvCotacao");

            // The search lists only open ('AB') quotations.
            adv.Sql = "SELECT CODCOTACAO,DTCOTACAO,OBS FROM CDCOTACAO WHERE STATUS = 'AB' ";

            adv.AddColumn("Código", "CODCOTACAO", 60, HorizontalAlignment.Right);
            adv.AddColumn("Data", "DTCOTACAO", 60);
            adv.AddColumn("Obs.", "OBS", 350);

            // adv.ID holds the code chosen in the dialog. Focus then moves to Avaliar, so Enter
            // runs the evaluation next.
            if (adv.Confirmed())
            {
                txtCodCotacao.Text = adv.ID.ToString();
                lblObservacao.Text = PesquisaCotacao(adv.ID.ToInt());
                btnAvaliar.Select();
            }
            else
            {
                txtCodCotacao.Text = "";
                lblObservacao.Text = "";
            }
 
            // The dialog is disposed on both paths, after its ID has been read.
            adv.Dispose();
        }

        private void txtCodCotacao_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Handled takes the helper's result; when it is true, the typed character is
            // discarded.
            e.Handled = FNC.SomenteNumero(e.KeyChar);
        }

        //-- Criação do array com o valores dos pesos -- //
        private void CapturaPesos()
        {
            // Index zero is never filled; four slots let the weights 1..3 be used directly as
            // indexes.
            VarAv.Peso = new string[4];

            //O índice é o valor do peso ( 1 - 3 ) , o índice zero é a primeira ordem de classificação ( não utilizada ) 
            VarAv.Peso[txtPrazo.Text.ToInt()] = "F.PRAZOENTR,";
            // Condition is ranked by C.VENC and then C.QTDPARC, both descending, so within this
            // key a higher VENC comes first and QTDPARC breaks ties.
            VarAv.Peso[txtCondicao.Text.ToInt()] = "C.VENC desc,C.QTDPARC desc,";
            // Each weight writes a different slot. With Preço 3, Prazo 2, Condição 1, the query
            // orders by T.VLRFINAL, then F.PRAZOENTR, then C.VENC desc, C.QTDPARC desc, so a lower
            // price wins first.
            VarAv.Peso[txtPreco.Text.ToInt()] = "T.VLRFINAL,";
        }

        //-- Função que cria o objeto produto cotado -- //
        private _ProdCotado CriaProdCotacao(DataSet aDst)
        {
            // Column names must match the select list of the offer query in btnAvaliar_Click. A
            // name missing from that list would make the converter read a column that is not
            // there.
            _ProdCotado ProdCotado = new _ProdCotado();

            ProdCotado.IDCotFornItem = ConvertValue.ToInt("IDCOTFORNITEM", aDst);
            ProdCotado.CodBarra = ConvertValue.ToString("CODBARRA", aDst);
            ProdCotado.Descricao = ConvertValue.ToString("DESCRNF", aDst);
            ProdCotado.CodForn = ConvertValue.ToInt("CODFORN", aDst);
            ProdCotado.CodCond = ConvertValue.ToInt("CODCOND", aDst);
            ProdCotado.Fornecedor = ConvertValue.ToString("RAZAOSOCIAL", aDst);       
            ProdCotado.Qtde = ConvertValue.ToDecimal("QTDE", aDst);
            ProdCotado.QtdeEmb = ConvertValue.ToDecimal("QTDEEMBAL", aDst); 
            ProdCotado.QtdeTot = ConvertValue.ToDecimal("QTDETOTAL", aDst);
            // Preco takes VLRFINAL, the same column the price weight sorts on ascending.
            ProdCotado.Preco = ConvertValue.ToDecimal("VLRFINAL", aDst);
            ProdCotado.VlrUnitEmbal = ConvertValue.ToDecimal("VLRUNEMBAL", aDst);
            ProdCotado.PrazoEntrega = ConvertValue.ToInt("PRAZOENTR", aDst);
            ProdCotado.CondPgto = ConvertValue.ToString("CONDICAO", aDst);
            // The item total includes IPI per unit times the unit count. For example, VLRTOTAL 100,
            // VLRIPI 2.5 and QTDETOTAL 10 give 125.
            ProdCotado.VlrTotalItem = ConvertValue.ToDecimal("VLRTOTAL", aDst) + (ConvertValue.ToDecimal("VLRIPI", aDst) * ConvertValue.ToDecimal("QTDETOTAL", aDst));


            return ProdCotado;
        }

        //-- Função que confere os dados a serem preenchidos -- //
        private bool FaltaPreencher()
        {
            // Messages are concatenated, so every problem found is reported in one warning. Focus
            // ends on the last box that failed.
            string aviso = "";

            // Two empty boxes compare equal here, so leaving two weights blank reports both the
            // repeat message and the empty messages.
            if (txtPreco.Text == txtPrazo.Text || txtPreco.Text == txtCondicao.Text || txtPrazo.Text == txtCondicao.Text)
            {
                aviso += " - Os pesos não poderão ter valores repetidos !"; 
                txtPreco.Select();
            }

            if (txtPreco.Text.Trim() == "")
            {
                aviso += " - Informe um peso para o preço de venda !"; 
                txtPreco.Select();
            }
            if (txtPrazo.Text.Trim() == "")
            {
                aviso += " - Informe um peso para o prazo de entrega !"; 
                txtPrazo.Select();
            }
            if (txtCondicao.Text.Trim() == "")
            {
                aviso += " - Informe um peso para a condição de pagamento !";
                txtCondicao.Select();
            }

            // This check uses plain assignment, so a missing quotation code replaces any weight
            // messages and is the only warning shown.
            if (txtCodCotacao.Text.Trim() == "")
            {
                aviso = " - Informe o código da cotação !";
                txtCodCotacao.Select();
            }

            // The return value is inverted: true means something is missing and the caller must
            // stop.
            if (aviso != "")
            {
                Msg.Warning(aviso);
                return true;
            }

            return false;
        }

        //-- Função que exibe o total de compra por fornecedor --//
        private void ExibeTotalFornecedor()
        {
            // Totals are recomputed from the evaluated items each time, so excluded suppliers no
            // longer appear.
            Totais.Clear();

            // Each evaluated product adds its VlrTotalItem under its supplier, merging repeated
            // suppliers.
            for (int i = 0; i < VarAv.ListaAvaliados.Count; i++)
                Totais.AddItem(VarAv.ListaAvaliados[i].CodForn, VarAv.ListaAvaliados[i].Fornecedor , VarAv.ListaAvaliados[i].VlrTotalItem);

            // lstTotais is display only and gets no field names. lstEliminar gets field names
            // because btnAvaliar_Click reads CODFORN, RAZAOSOCIAL and VALOR back from it.
            lstTotais.Clear();
            lstTotais.AddColumn("Código",90);
            lstTotais.AddColumn("Razão Social",240);
            lstTotais.AddColumn("Total",120);

            // The exclusion list is rebuilt from the new totals, so earlier check marks do not
            // carry over.
            lstEliminar.Clear();
            lstEliminar.AddColumn("Código", "CODFORN", 90);
            lstEliminar.AddColumn("Razão Social", "RAZAOSOCIAL", 240);
            lstEliminar.AddColumn("Total", "VALOR", 120);

            // Grand total of all suppliers, equal to the sum of every VlrTotalItem in
            // ListaAvaliados.
            decimal totVlr = 0;
            for (int i = 0; i < Totais.Count(); i++)
            {
                CotTotaisForn.DadosForn forn = Totais.getForn(i);

                totVlr += forn.Valor;

                // The "#,##0.00" format groups thousands and keeps two decimals. For example,
                // 1234.5 shows as 1,234.50 with the current culture's separators.
                lstTotais.AddItems(new string[] { forn.CodForn.ToString(),forn.RazaoSocial,forn.Valor.ToString("#,##0.00") });                 

                // The VALOR column holds this formatted text. It is parsed back with ToDecimal
                // when the supplier moves to the excluded list.
                lstEliminar.AddItems(new string[] { forn.CodForn.ToString(), forn.RazaoSocial, forn.Valor.ToString("#,##0.00") });
            }

            lblTotalCotForn.Text = " Total : " + totVlr.ToString("#,##0.00");
        }

        //-- Função que executa a avaliação --// 
        private void btnAvaliar_Click(object sender, System.EventArgs e)
        {
            // Validation runs first, so no list is cleared when the inputs are incomplete.
            if (FaltaPreencher())
                return;

            // Only an open ('AB') quotation may be evaluated; a closed or unknown code stops here.
            if (Global.Dados.db.SQL("SELECT STATUS FROM CDCOTACAO WHERE CODCOTACAO = " + txtCodCotacao.Text.ToInt()).ToString() != "AB")
            {
                Msg.Warning("Selecione uma cotação válida para ser avaliada!");
                txtCodCotacao.Select();
                return;
            }

            // Earlier results are discarded before the new run. If a later query throws, the
            // screen keeps a partial evaluation.
            VarAv.ListaAvaliados.Clear();

            // The code is stored only after it passes the 'AB' check, so ToConfirm always works on
            // a quotation that was open when evaluated.
            VarAv.CodCotacao = txtCodCotacao.Text.ToInt();

            // Groups and columns are rebuilt on every run because the group set depends on the
            // products of the chosen quotation.
            lstAv.ClearGroups();
            lstAv.Clear();

            // Id and Preferencial have width 0, so they are hidden. They still exist as fields for
            // getField and setField in setPreferencia and the color loop.
            lstAv.AddColumn("Id", "IDCOTFORNITEM", 0);
            lstAv.AddColumn("Preferencial", "PREFERENCIAL", 0);
            lstAv.AddColumn("Cód. Barras", "CODBARRA", 120);
            lstAv.AddColumn("Fornecedor", "RAZAOSOCIAL", 240);
            lstAv.AddColumn("Preço", "VLRFINAL", 90);
            lstAv.AddColumn("Prazo", "PRAZOENTR", 90);
            lstAv.AddColumn("Condição", "CONDICAO", 90);

            //CAPTURAR PESOS
            CapturaPesos();

            //Criando os grupos cotação
            string sql = " SELECT I.CODBARRA, P.DESCRICAO FROM CDCOTFORNITEM I INNER JOIN CDCOTFORN C ON C.IDCOTFORN = I.IDCOTFORN AND C.CODCOTACAO = " + VarAv.CodCotacao + " INNER JOIN CDPRODUTOS P ON P.CODBARRA = I.CODBARRA WHERE I.VLRFINAL > 0 GROUP BY I.CODBARRA, P.DESCRICAO";

            DataSet dst = new DataSet();
            dst = Global.Dados.db.AsDataset(sql);

            // The group header is "CODBARRA DESCRICAO". AddItems below must pass the same text to
            // place offers in the right group.
            for (int j = 0; j < dst.Tables[0].Rows.Count; j++)
            {
                lstAv.AddGroup(ConvertValue.ToString("CODBARRA", j, dst) + " " + ConvertValue.ToString("DESCRICAO", j, dst));
            }

            //Fornecedores já eliminados
            string eliminados = "";
            // Suppliers excluded in earlier runs remain excluded until LimparEliminados empties
            // this list.
            for (int j = 0; j < lstFornEliminado.Items.Count; j++)
            {
                CotTotaisForn.DadosForn forn = (CotTotaisForn.DadosForn)lstFornEliminado.Items[j];
                eliminados += forn.CodForn.ToString() + ",";
            }

            //Adicionando os fornecedores marcados para eliminação
            for (int i = 0; i < lstEliminar.Items.Count; i++)
            {
                // Suppliers checked now are both excluded from this run and moved to the permanent
                // excluded list.
                if (lstEliminar.Items[i].Checked)
                {
                    // For example, earlier exclusions 4 and 9 plus a new check on 12 build
                    // "4,9,12," here. The trailing comma is removed below.
                    eliminados += lstEliminar.getField("CODFORN", i).ToInt().ToString() + ",";
                    lstFornEliminado.Items.Add(new CotTotaisForn.DadosForn(lstEliminar.getField("CODFORN", i).ToInt(), lstEliminar.getField("RAZAOSOCIAL", i).ToString(), lstEliminar.getField("VALOR", i).ToDecimal()));
                }
            }


            // When the list is empty the NOT IN clause is left out entirely, because an empty IN
            // list would not be valid SQL.
            if (eliminados.Length != 0)
                eliminados = eliminados.Remove(eliminados.Length - 1, 1); //Para cortar a última vírgula da string

            // The bar shows one step per product. When the quotation has no products, Maximum is 0
            // and the loop does not run.
            pbAv.Value = 0;
            // Maximum equals the number of products, and Value runs from 1 to that count, so it
            // never exceeds Maximum.
            pbAv.Maximum = dst.Tables[0].Rows.Count;

            //para realizar a consulta de cada produto
            for (int i = 0; i < dst.Tables[0].Rows.Count; i++)
            {
                // Value goes from 1 up to the product count, so the bar is full once the last
                // product has been queried.
                pbAv.Value = i + 1;
                pbAv.Update();

                // Repaints the form between product queries, because the loop runs on the UI
                // thread with no message pumping.
                this.Update();

                // PREFERENCIAL desc comes before the weights, so an offer marked as preferred
                // always ranks first for its product, whatever the weights are. The trailing
                // T.CODBARRA, F.CODFORN keep the order stable when offers tie.
                string sqlOfertas = " select T.IDCOTFORNITEM,T.CODBARRA,T.DESCRNF,F.CODFORN,F.CODCOND,FR.RAZAOSOCIAL, T.VLRFINAL,T.VLRTOTAL,T.VLRIPI,T.QTDE, T.QTDEEMBAL, T.QTDETOTAL,F.PRAZOENTR,C.CONDICAO,T.VLRUNEMBAL, T.PREFERENCIAL from CDCOTFORNITEM T " +
                    " INNER JOIN CDCOTFORN F ON F.IDCOTFORN = T.IDCOTFORN " +
                    " INNER JOIN VW_MAXVENCCOND C ON F.CODCOND = C.CODCOND " +
                    " INNER JOIN CDFORNECEDOR FR ON FR.CODFORN = F.CODFORN " +
                        (eliminados != "" ? " AND F.CODFORN NOT IN(" + eliminados + ") " : "") +
                    " where (T.VLRFINAL is not null and T.VLRFINAL > 0) and (F.CODCOND is not null and F.CODCOND > 0) and (F.PRAZOENTR is not null) AND F.CODCOTACAO = '" + VarAv.CodCotacao + "'" +
                    " AND T.CODBARRA= " + Global.Dados.dbu.QuotedStr(ConvertValue.ToString("CODBARRA", i, dst)) +
                    " order by T.PREFERENCIAL desc, " + VarAv.Peso[3] + VarAv.Peso[2] + VarAv.Peso[1] + "T.CODBARRA, F.CODFORN";

                // The NOT IN filter sits in the supplier join, so an excluded supplier's offers
                // drop out of the inner join. A product whose offers all come from excluded
                // suppliers returns no rows.
                DataSet ds = new DataSet();
                ds = Global.Dados.db.AsDataset(sqlOfertas);

                // A product with no remaining offers keeps its empty group in lstAv but gets no
                // entry in ListaAvaliados, so it is left out of the orders.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Every ranked offer of the product goes into its group in query order, so the
                    // first row of each group is the winner.
                    lstAv.AddItems(ds, ConvertValue.ToString("CODBARRA", i, dst) + " " + ConvertValue.ToString("DESCRICAO", i, dst));

                    // CriaProdCotacao reads only the first row, so each product with at least one
                    // valid offer contributes exactly one entry: its top-ranked offer. Products
                    // with no valid offer are left out.
                    VarAv.ListaAvaliados.Add(CriaProdCotacao(ds));
                }
            }

            // Preferred offers are shown in blue; the flag comes from the query's PREFERENCIAL
            // column.
            for (int i = 0; i < lstAv.Items.Count; i++)
            {
                // PREFERENCIAL comes from the query on first load and from setPreferencia as "S"
                // or "N" afterwards. ToBool decides the color in both cases.
                if (lstAv.getField("PREFERENCIAL", i).ToBool())
                    lstAv.Items[i].ForeColor = Color.Blue;
                else
                    lstAv.Items[i].ForeColor = Color.Black;
            }

            // BeginUpdate and EndUpdate batch the inserts so LV is redrawn once, not after each
            // row.
            LV.BeginUpdate();
            LV.Items.Clear();
            // One result row per winning offer, in product order. Its columns match the designer
            // order: product, supplier, quantity, unit price, term, condition.
            for (int i = 0; i < VarAv.ListaAvaliados.Count; i++)
            {
                string[] vlr =
                    {
                       VarAv.ListaAvaliados[i].Descricao,
                       VarAv.ListaAvaliados[i].Fornecedor,
                       VarAv.ListaAvaliados[i].QtdeTot.ToString(),
                       VarAv.ListaAvaliados[i].VlrUnitEmbal.ToString(Msk.mskValorLiteral),
                       VarAv.ListaAvaliados[i].PrazoEntrega.ToString(),
                       VarAv.ListaAvaliados[i].CondPgto
                    };

                ListViewItem item = new ListViewItem(vlr);

                // Alternates two background colors by row parity for readability.
                if (i % 2 == 0)
                    item.BackColor = Color.FromArgb(232, 232, 232);
                else
                    item.BackColor = Color.FromArgb(190, 205, 213);

                LV.Items.Add(item);
            }
            LV.EndUpdate();

            // Totals and the exclusion list are rebuilt only after ListaAvaliados is complete, so
            // they reflect the current exclusions.
            ExibeTotalFornecedor();

            // The caption shows which quotation the displayed results belong to.
            this.Text = "Avaliação da Cotacao (Avaliando Cotação nr. " + VarAv.CodCotacao + ")";

            // Focus moves to Confirmar, so the next Enter or F3 generates the orders.
            btnConfirmar.Select();
        }

        /// <summary>
        /// Clears any other weight box that now holds the same value, so the three weights stay
        /// distinct. The same rule is applied in the two handlers below.
        /// </summary>
        private void txtPreco_Leave(object sender, System.EventArgs e)
        {
            if (txtPrazo.Text == txtPreco.Text)
            {
                txtPrazo.Text = "";
                txtPrazo.Select();
            }

            if (txtCondicao.Text == txtPreco.Text)
            {
                txtCondicao.Text = "";
                txtCondicao.Select();
            }
        }

        private void txtPrazo_Leave(object sender, System.EventArgs e)
        {
            if (txtPreco.Text == txtPrazo.Text)
            {
                txtPreco.Text = "";
                txtPreco.Select();
            }

            if (txtCondicao.Text == txtPrazo.Text)
            {
                txtCondicao.Text = "";
                txtCondicao.Select();
            }
        }

        private void txtCondicao_Leave(object sender, System.EventArgs e)
        {
            if (txtPrazo.Text == txtCondicao.Text)
            {
                txtPrazo.Text = "";
                txtPrazo.Select();
            }

            if (txtPreco.Text == txtCondicao.Text)
            {
                txtPreco.Text = "";
                txtPreco.Select();
            }
        }

        //-- Verifica se o fornecedor já possui pedido na lista -- //
        private bool InPedido(int CodForn, ref int Indice)
        {
            // Linear search of the orders built so far. Indice is written only on a match and is
            // left unchanged otherwise.
            for (int i = 0; i < VarAv.ListaPedidos.Count; i++)
            {
                if (CodForn == ((_PedidosAvalCot)VarAv.ListaPedidos[i]).CodForn)
                {
                    Indice = i;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Validates, groups the winners by supplier, writes one order and its items per supplier,
        /// offers a new quotation for products no supplier offered, then closes the quotation. The
        /// guards and the order of these steps matter, because the status update and reset come
        /// after all inserts.
        /// </summary>
        public override void ToConfirm()
        {
            // An evaluation must have filled LV before any order can be generated.
            if (LV.Items.Count == 0)
            {
                Msg.Warning("É necessário realizar uma avaliação antes de gerar os pedidos");
                return;
            }

            // With no quotation loaded, nothing is written and only the base confirmation runs.
            if (VarAv.CodCotacao == 0)
            {
               base.ToConfirm();
                return ;
            }

            // Disabled while orders are written so a second click cannot generate duplicate
            // orders. It is re-enabled at the end.
            btnConfirmar.Enabled = false;

            // Rebuilt on every confirmation so orders from an earlier run are not generated again.
            VarAv.ListaPedidos = new ArrayList();

            // For example, winners A from supplier 5 (100), B from supplier 8 (40) and C from
            // supplier 5 (60) give two orders: supplier 5 with 160 and items A and C, and supplier
            // 8 with 40 and item B.
            for (int i = 0; i < VarAv.ListaAvaliados.Count; i++)
            {
                int idx = -1;

                // Groups the winning items by supplier so each supplier gets a single purchase
                // order. The order's condition and delivery term are taken from that supplier's
                // first item; later items only add their value and their id.
                if (!InPedido(VarAv.ListaAvaliados[i].CodForn, ref idx))
                {
                    // The first item seen for a supplier creates its order and sets the order's
                    // condition and delivery term.
                    _PedidosAvalCot pedido = new _PedidosAvalCot();

                    pedido.CodForn = VarAv.ListaAvaliados[i].CodForn;
                    pedido.CodCond = VarAv.ListaAvaliados[i].CodCond;
                    pedido.Prazo = VarAv.ListaAvaliados[i].PrazoEntrega;
                    pedido.IDCotFornItens = new ArrayList();
                    pedido.VlrPedido = VarAv.ListaAvaliados[i].VlrTotalItem;

                    pedido.IDCotFornItens.Add(VarAv.ListaAvaliados[i].IDCotFornItem);

                    VarAv.ListaPedidos.Add(pedido);
                }
                else
                {
                    ((_PedidosAvalCot)VarAv.ListaPedidos[idx]).VlrPedido += VarAv.ListaAvaliados[i].VlrTotalItem;
                    ((_PedidosAvalCot)VarAv.ListaPedidos[idx]).IDCotFornItens.Add(VarAv.ListaAvaliados[i].IDCotFornItem);
                }
            }

            // Collects the generated order numbers for the final message.
            string nrs = "";

            // The bar is reused here with one step per supplier order.
            pbAv.Value = 0;
            pbAv.Maximum = VarAv.ListaPedidos.Count;
            pbAv.Minimum = 0;
            this.Update();
            // DoEvents lets the bar and form repaint while the orders are written.
            Application.DoEvents();

            for (int i = 0; i < VarAv.ListaPedidos.Count; i++)
            {

                // The order header is written first because its returned code is the parent key
                // for every item.
                int codped = GravarPedido(VarAv.CodCotacao, ((_PedidosAvalCot)VarAv.ListaPedidos[i]).Prazo, ((_PedidosAvalCot)VarAv.ListaPedidos[i]).CodForn, ((_PedidosAvalCot)VarAv.ListaPedidos[i]).CodCond, ((_PedidosAvalCot)VarAv.ListaPedidos[i]).VlrPedido);

                nrs += codped.ToString() + ",";

                // Each item of the order is copied from its quotation row, using the order code
                // just returned.
                for (int k = 0; k < ((_PedidosAvalCot)VarAv.ListaPedidos[i]).IDCotFornItens.Count; k++)
                    GravarPedidoItem((int)((_PedidosAvalCot)VarAv.ListaPedidos[i]).IDCotFornItens[k], codped);

                // The bar advances once per order, after all of that order's items are written.
                pbAv.Value = pbAv.Value+1;
                this.Update();
                Application.DoEvents();
            }

            if (nrs != "")
            {
                // Drops the trailing comma, so "12,13," becomes "12,13" before it is shown.
                nrs = nrs.Remove(nrs.Length - 1, 1);
                nrs = "Nr. pedidos gerados (" + nrs + ")";

                Msg.Warning(nrs);
            }

            //------------------------------------Criando nova cotação com os itens restantes da cotação
            string sql2 = " SELECT CI.* FROM CDCOTACAOITEM CI LEFT OUTER JOIN CDCOTFORNITEM FI ON FI.CODBARRA = CI.CODBARRA AND FI.IDCOTFORN IN (SELECT IDCOTFORN FROM CDCOTFORN " +
                         " WHERE CODCOTACAO = " + VarAv.CodCotacao + ") WHERE CI.CODCOTACAO = "+ VarAv.CodCotacao + " AND FI.CODBARRA IS NULL";

            // Loads the quotation items that have no offer row for this barcode from any supplier
            // of this quotation. The join matches on barcode only, so an item offered even at
            // price 0 counts as quoted and is not carried over.
            DataSet ds = new DataSet();
            ds = Global.Dados.db.AsDataset(sql2);

            if (ds.Tables[0].Rows.Count > 0)
            {
                // The new quotation is created only when the user agrees. Declining leaves those
                // products with no quotation.
                if (Msg.Question("Existem alguns produtos que não foram cotados , deseja criar uma nova cotação com estes produtos ? "))
                {
                    // The header is inserted first, and its code links the copied items.
                    int codcot = GravarCotacao();
                    GravarCotacaoItem(codcot, ds);
                    Msg.Warning("Gerado a cotação nr. " + codcot);
                }
            }

            // Disposed on both branches, after the rows have been copied.
            ds.Dispose();

            //-------------------Fim criação da nova cotação

            Global.Dados.db.ToModify("UPDATE CDCOTACAO SET STATUS = 'BT' WHERE CODCOTACAO = " + VarAv.CodCotacao);

            // By now the quotation is set to 'BT', so the search and the 'AB' check in
            // btnAvaliar_Click no longer accept it.
            txtCodCotacao.Text = "";
            lblObservacao.Text = "";
            
            // Emptying LV makes a repeated confirm stop at the "evaluate first" guard until a new
            // evaluation runs.
            LV.Items.Clear();
            txtCodCotacao.Select();
            // Resetting the code to 0 makes a later confirm without a new evaluation fall into the
            // base path.
            VarAv.CodCotacao = 0;
            // Confirmar is enabled again only on this path. An exception in an earlier step leaves
            // it disabled.
            btnConfirmar.Enabled = true;

            // The base confirmation runs last, after all orders and the status change are written.
            base.ToConfirm();
        }

        //-- Função que grava o pedido de compra -- //
        private int GravarPedido(int CodCot, int PrazoEntrega, int CodForn, int CodCond, decimal VlrPedido)
        {
            // Receives the generated CODPEDCOMPRA from Insert.
            int codPedido = 0;

            // Dates come from the database server clock, so issue and delivery dates do not depend
            // on the workstation clock.
            DateTime serverDT = Global.Dados.db.DateTimeServer();

            // The shared Global.Dados.sa builder is cleared first so fields from an earlier
            // statement do not leak into this insert.
            Global.Dados.sa.Clear();
            Global.Dados.sa.Table = "CDPEDCOMPRA";
            Global.Dados.sa.AddField("DTEMISSAO", enmTypeDateField.WithTime, serverDT);
            // Delivery date is the server date plus the quoted term in days. For example, a 10-day
            // term on an order issued the 5th is due the 15th.
            Global.Dados.sa.AddField("DTENTREGA", enmTypeDateField.WithTime, serverDT.AddDays(PrazoEntrega));
            // New orders start with status 'AB'.
            Global.Dados.sa.AddField("STATUS", "AB");
            Global.Dados.sa.AddField("CODFORN", CodForn);
            Global.Dados.sa.AddField("CODCOND", CodCond);
            Global.Dados.sa.AddField("VLRTOTAL", VlrPedido);
            // The observation records the source quotation number, for example "Ref Cotação 42".
            Global.Dados.sa.AddField("OBS", "Ref Cotação " + CodCot);
            Global.Dados.sa.AddField("CODUSUARIO", Global.Dados.SlsLgn.CodUsuario);

            // Insert returns the generated CODPEDCOMPRA in codPedido, which is used as the foreign
            // key of the items.
            Global.Dados.sa.Insert(out codPedido, "CODPEDCOMPRA");

            return codPedido;
        }

        //-- Função que grava os itens de cada pedido de compra -- //
        private void GravarPedidoItem(int IDCotFornItem, int CodPedCompra)
        {
            // Each call runs its own queries. Writing an order with n items costs several round
            // trips per item.
            DataSet vDst = new DataSet();
            // Joins the offer row with its product so both tables' columns can be read from vDst
            // by name.
            string sql = "SELECT * FROM CDCOTFORNITEM F INNER JOIN CDPRODUTOS P ON P.CODBARRA = F.CODBARRA WHERE F.IDCOTFORNITEM = " + IDCotFornItem;
            vDst = Global.Dados.db.AsDataset(sql);

            // When the offer row is not found, no item is written and nothing is reported.
            if (vDst.Tables[0].Rows.Count > 0)
            {
                int idx = 0;
                // Every read below without a row index takes the first and only row of vDst.
                string codbarra = ConvertValue.ToString("CODBARRA", vDst);

                // The current sale and cost prices of the product are stored as ULTPRECOVEND and
                // ULTPRECOCUSTO on the item.
                DataSet dsPrecos = Global.Dados.db.AsDataset("SELECT PRECOVEND, PRECOCUSTO FROM CDPRODUTOS WHERE CODBARRA = " + Global.Dados.dbu.QuotedStr(codbarra));
                decimal precoVend = 0, precoCusto = 0;

                // A missing or non-numeric sale or cost price falls back to 0 instead of aborting
                // the item insert.
                try
                {
                    precoVend = ConvertValue.ToDecimal("PRECOVEND", dsPrecos);
                }
                catch
                {
                    precoVend = 0;
                }

                try
                {
                    precoCusto = ConvertValue.ToDecimal("PRECOCUSTO", dsPrecos);
                }
                catch
                {
                    precoCusto = 0;
                }

                // Up to 100 attempts. Each attempt asks the generator for a new CODITEM, so a key
                // collision on one try does not repeat. The loop stops at the first insert that
                // succeeds.
                while (idx < 100)
                {
                    // The ICMS rate code and percentage are looked up again on each attempt, from
                    // the product and then from CDALIQUOTA.
                    stcICMSDebito aliquota = new stcICMSDebito(0, 0);
                    aliquota.CodAliq = Global.Dados.db.SQL("SELECT CODALIQ FROM CDPRODUTOS WHERE CODBARRA = " + Global.Dados.dbu.QuotedStr(codbarra)).ToInt();
                    aliquota.Percentual = Global.Dados.db.SQL("SELECT PERCENTUAL FROM CDALIQUOTA WHERE CODALIQ = " + aliquota.CodAliq).ToDecimal();

                    // Values follow the column list one for one; literal 0 and 'N' fill the
                    // columns not taken from the offer. Each decimal is turned into text and any
                    // comma becomes a dot, so 12,5 under a comma-decimal culture is sent as 12.5.
                    string cmd = " INSERT INTO CDPEDCOMPRAITEM (CODITEM, CODPEDCOMPRA, CODBARRA, CODPROD, DESCRICAO, QTDE, QTDEEMBAL, UNIDADE, PERCDESC, QTDETOTAL, BAIXADO, CODTRIB, ALIQICMS, ALIQIPI, BASEICMS, BASEICMSUN, BASEIPI, BASESUBS, MARGBRUT, MARGLIQ, PERCFRETE, PERCDESPACES, PERCFIN, PERICMSDEB, PERCICMSCR, PERCOFINS, PERCPIS, PERCSEGUR, PERCSUBS, PERCDESPFIXAS, PERCDESPVAR, PRECOCUSTO, PRECOEFETIVO, PRECOREAL, PRECOVENDA, VLRUNEMBAL, VLRTOTAL, VLRCOFINS, VLRDESC, VLRDESPACES, VLRDESPFIN, VLRFRETE, VLRICMS, VLRICMSCR, VLRICMSDEB, VLRIPI, VLRMARGBRUT, VLRPIS, VLRSEGUR, VLRSUBS, VLRUNCAIXA, VLRTOTIPI, VLRTOTSUBS, VLRTOTICMS, VLRDESPFIXAS, VLRDESPVAR, ISS, ULTPRECOVEND, ULTPRECOCUSTO, UNDCOMPRA, CODALIQ)" +
                                "	VALUES (" +
                                Global.Dados.dbu.GeneratorID("CDPEDCOMPRAITEM", "CODITEM", enmTypeGenerator.BeforeInsert) + "," +
                                CodPedCompra + "," +
                                Global.Dados.dbu.QuotedStr(codbarra) + "," + /* Produto */
                                ConvertValue.ToInt("CODPROD", vDst) + "," + /* Código Produto */
                                Global.Dados.dbu.QuotedStr(ConvertValue.ToString("DESCRICAO", vDst)) + "," + /* Descrição */
                                ConvertValue.ToDecimal("QTDE", vDst).ToString().Replace(',', '.') + "," + /* Qtde Unitária */
                                ConvertValue.ToDecimal("QTDEEMBAL", vDst).ToString().Replace(',', '.') + "," + /* Qtde de Unidade de Compra */
                                Global.Dados.dbu.QuotedStr(ConvertValue.ToString("UNIDADE", vDst)) + "," + /* UndMed */
                                ConvertValue.ToDecimal("PERCDESC", vDst).ToString().Replace(',', '.') + "," + /* % de Desconto */
                                ConvertValue.ToDecimal("QTDETOTAL", vDst).ToString().Replace(',', '.') + "," + /* Qtde Total */
                                "'N'," +
                                ConvertValue.ToInt("CODTRIB", vDst) + ",0," +
                                ConvertValue.ToDecimal("PERCIPI", vDst).ToString().Replace(',', '.') + "," +
                                ConvertValue.ToDecimal("BASETOTICMS", vDst).ToString().Replace(',', '.') + ",0,0,0,0,0," +
                                ConvertValue.ToDecimal("PERCFRETE", vDst).ToString().Replace(',', '.') + "," +
                                ConvertValue.ToDecimal("PERCDESPACES", vDst).ToString().Replace(',', '.') + "," +
                                ConvertValue.ToDecimal("PERCDESPFIN", vDst).ToString().Replace(',', '.') + "," +
                                aliquota.Percentual.ToString().Replace(",", ".") + ", " +
                                ConvertValue.ToDecimal("PERCICMSCR", vDst).ToString().Replace(',', '.') + ",0,0," +
                                ConvertValue.ToDecimal("PERCSEGUR", vDst).ToString().Replace(',', '.') + "," +
                                ConvertValue.ToDecimal("PERCSUBS", vDst).ToString().Replace(',', '.') + ",0,0," +
                                ConvertValue.ToDecimal("PRECOCUSTO", vDst).ToString().Replace(',', '.') + ",0," +
                                ConvertValue.ToDecimal("PRECOREAL", vDst).ToString().Replace(',', '.') + "," +
                                ConvertValue.ToDecimal("VLRFINAL", vDst).ToString().Replace(',', '.') + "," +
                                ConvertValue.ToDecimal("VLRUNEMBAL", vDst).ToString().Replace(',', '.') + "," +
                                ConvertValue.ToDecimal("VLRTOTAL", vDst).ToString().Replace(',', '.') + ",0," +
                                ConvertValue.ToDecimal("VLRDESC", vDst).ToString().Replace(',', '.') + "," +
                                ConvertValue.ToDecimal("VLRDESPACES", vDst).ToString().Replace(',', '.') + "," +
                                ConvertValue.ToDecimal("VLRDESPFIN", vDst).ToString().Replace(',', '.') + "," +
                                ConvertValue.ToDecimal("VLRFRETE", vDst).ToString().Replace(',', '.') + ",0, " +
                                ConvertValue.ToDecimal("VLRICMSCR", vDst).ToString().Replace(',', '.') + ",0, " +
                                ConvertValue.ToDecimal("VLRIPI", vDst).ToString().Replace(',', '.') + ",0, 0, " +
                                ConvertValue.ToDecimal("VLRSEGUR", vDst).ToString().Replace(',', '.') + "," +
                                ConvertValue.ToDecimal("VLRSUBS", vDst).ToString().Replace(',', '.') + "," +
                                ConvertValue.ToDecimal("VLRUNCAIXA", vDst).ToString().Replace(',', '.') + ",0, 0, " +
                                ConvertValue.ToDecimal("VLRTOTICMS", vDst).ToString().Replace(',', '.') + ",0, 0, " +
                                Global.Dados.dbu.QuotedStr("N") + ", " + precoVend.ToString().Replace(",", ".") + ", " + precoCusto.ToString().Replace(",", ".") + ", " + Global.Dados.dbu.QuotedStr(ConvertValue.ToString("UNDCOMPRA", vDst)) + ", " + aliquota.CodAliq + ")";

                    // ToModify reports success as a bool instead of throwing, which is what drives
                    // the retry loop.
                    bool ok = Global.Dados.db.ToModify(cmd);

                    if (ok)
                        break;

                    // A failed insert leads to a new attempt with a fresh generator value. After
                    // 100 failures the item is skipped.
                    idx++;
                }
            }
        }

        //-- Função que grava a cotação no banco de dados -- //
        private int GravarCotacao()
        {
            // Holds the last generated code. On success this is the code of the inserted row.
            int codcot = 0;
            int idx = 0;

            // Same retry pattern as the order items: a new generator value on each try, at most
            // 100 tries, stopping at the first success.
            while (idx < 100)
            {
                // A new code is drawn before each attempt, so a collision does not repeat the same
                // key.
                codcot = Global.Dados.dbu.GeneratorID("CDCOTACAO", "CODCOTACAO", enmTypeGenerator.BeforeInsert);

                // The date comes from the server clock in the database's date format. The OBS text
                // names the quotation that left these products unquoted.
                string cmd = " INSERT INTO CDCOTACAO (CODCOTACAO, DTCOTACAO, OBS, STATUS) VALUES (" +
                                        codcot + "," +
                                        Global.Dados.dbu.QuotedStr(Global.Dados.db.getDbDateValue(enmTypeDateField.WithTime, Global.Dados.db.DateTimeServer())) + ",'Produtos não Cotados na Cotação " + VarAv.CodCotacao.ToString() + "','AB')";

                bool ok = Global.Dados.db.ToModify(cmd);

                if (ok)
                    break;

                idx++;
            }

            // The caller uses this code as the parent of the copied items.
            return codcot;
        }

        //-- Função que grava os itens da cotação no banco de dados -- //  
        private void GravarCotacaoItem(int CodCotacao, DataSet D)
        {
            // Rows of D come from the CI.* query in ToConfirm, so the column names read here are
            // those of CDCOTACAOITEM.
            for (int i = 0; i < D.Tables[0].Rows.Count; i++)
            {
                int idx = 0;

                // Each quotation item is retried independently, with at most 100 insert attempts
                // per row.
                while (idx < 100)
                {
                    // Copies the product, quantities, units and stock levels. It takes a new ID
                    // and the new quotation code.
                    string cmd = "INSERT INTO CDCOTACAOITEM (ID, CODCOTACAO, CODBARRA, DESCRNF, QTDE, QTDEEMBAL,QTDETOTAL, UNDCOMPRA, UNIDADE, ESTOMIN, ESTOATU)" +
                                "VALUES (" +
                                Global.Dados.dbu.GeneratorID("CDCOTACAOITEM", "ID", enmTypeGenerator.BeforeInsert) + "," +
                                CodCotacao + "," +
                                Global.Dados.dbu.QuotedStr(ConvertValue.ToString("CODBARRA", i, D)) + "," +
                                Global.Dados.dbu.QuotedStr(ConvertValue.ToString("DESCRNF", i, D)) + "," +
                                ConvertValue.ToDecimal("QTDE", i, D).ToString().Replace(',', '.') + "," +
                                ConvertValue.ToDecimal("QTDEEMBAL", i, D).ToString().Replace(',', '.') + "," +
                                ConvertValue.ToDecimal("QTDETOTAL", i, D).ToString().Replace(',', '.') + "," +
                                Global.Dados.dbu.QuotedStr(ConvertValue.ToString("UNDCOMPRA", i, D)) + "," +
                                Global.Dados.dbu.QuotedStr(ConvertValue.ToString("UNIDADE", i, D)) + "," +
                                ConvertValue.ToDecimal("ESTOMIN", i, D).ToString().Replace(',', '.') + "," +
                                ConvertValue.ToDecimal("ESTOATU", i, D).ToString().Replace(',', '.') + ")";

                    // A failed row does not stop the loop, so later rows are still copied.
                    bool ok = Global.Dados.db.ToModify(cmd);

                    if (ok)
                        break;

                    idx++;
                }
            }
        }

        /// <summary>
        /// The weight boxes accept only 1, 2 or 3, plus backspace (8) and Enter (13). This keeps
        /// every weight a valid index into Peso.
        /// </summary>
        private void KeyPress123(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true discards any other key. Enter is allowed through so it can
            // move focus.
            e.Handled = (e.KeyChar != '1' && e.KeyChar != '2' && e.KeyChar != '3' && e.KeyChar != (char)Keys.Back && e.KeyChar != (char)Keys.Enter);
        }

        private void txtCodCotacao_Leave(object sender, System.EventArgs e)
        {
            // Refreshes the description each time focus leaves the box, using the code as typed,
            // whatever its status.
            lblObservacao.Text = PesquisaCotacao(txtCodCotacao.Text.ToInt());
        }

        private void txtCodCotacao_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter on an empty code opens the search; with a code it moves focus to Avaliar.
            if (e.KeyCode == Keys.Return)
            {
                // Handled marks the Enter key as consumed by this handler.
                e.Handled = true;

                // An empty code opens the lookup. Any other text moves focus to Avaliar without
                // checking the code here.
                if (txtCodCotacao.Text == "")
                    btnPesqCotacao_Click(sender, e);
                else
                    btnAvaliar.Select();
            }
        }
		
		/// <summary>
		/// Acts on the first selected row only. It saves the preferred flag to the database, then
		/// updates the row color and the hidden PREFERENCIAL field so they match without a new
		/// evaluation.
		/// </summary>
		private void setPreferencia()
		{
			// Does nothing when no row is selected.
			if (lstAv.SelectedIndices.Count != 0)
			{
                int idx = lstAv.SelectedIndices[0];
                // The hidden Id field identifies the offer row that receives the updated flag.
                int id = lstAv.getField("IDCOTFORNITEM",idx).ToInt();
				
				// The dialog is filled with the offer's shown values and its current flag, so the
				// user edits the existing state.
				frmCotPreferencia frm = new frmCotPreferencia();
				
				frm.CodBarras = lstAv.getField("CODBARRA",idx).ToString();
 				frm.Fornecedor = lstAv.getField("RAZAOSOCIAL",idx).ToString();
 				frm.Preco = lstAv.getField("VLRFINAL",idx).ToDecimal();
 				frm.Prazo = lstAv.getField("PRAZOENTR",idx).ToInt();
 				frm.Condicao = lstAv.getField("CONDICAO",idx).ToString();
 				frm.Preferencial = lstAv.getField("PREFERENCIAL",idx).ToBool();
				
				// Nothing is written when the dialog is cancelled.
				if (frm.Confirmed())
				{
					// The shared builder is cleared before and after the update, so later
					// statements start empty.
					Global.Dados.sa.Clear();
					Global.Dados.sa.Table = "CDCOTFORNITEM";
					Global.Dados.sa.AddField("PREFERENCIAL",frm.Preferencial);
					Global.Dados.sa.Update("WHERE IDCOTFORNITEM = " + id);
					Global.Dados.sa.Clear();
					
					// Only the color and the hidden field change here. ListaAvaliados, LV and the
					// totals keep the old winner until the next evaluation re-ranks with the new
					// flag.
					if (frm.Preferencial)
					{
						lstAv.Items[idx].ForeColor = Color.Blue;
						lstAv.setField("PREFERENCIAL","S",idx);
					}
					else
					{
						lstAv.Items[idx].ForeColor = Color.Black;
						lstAv.setField("PREFERENCIAL","N",idx);
					}
				}
				
				
			}
			
		}


        private void lstAv_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter on a ranking row opens the preference dialog for the selected offer.
			if (e.KeyChar == (char)Keys.Enter)
			{
				setPreferencia();
			}
		}

        /// <summary>
        /// Runs the evaluation again so suppliers just removed from the excluded list are ranked
        /// again. It does nothing when the list is already empty.
        /// </summary>
        private void LimparEliminados()
        {
            // The excluded list is emptied before re-running, so the new evaluation has no earlier
            // exclusions. Suppliers checked in lstEliminar are still applied.
            if (lstFornEliminado.Items.Count != 0)
            {
                lstFornEliminado.Items.Clear();

                // The evaluation runs with the current inputs, so its validation can stop it and
                // leave the old results displayed.
                btnAvaliar_Click(this, EventArgs.Empty);
            }
        }

        private void limparToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The context menu and the button share the same routine.
            LimparEliminados();
        }

        private void btnLimparEliminados_Click(object sender, EventArgs e)
        {
            LimparEliminados();
        }

        //-- Codigo Gerador pelo designer ( Não alterar ) --//
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer-created components container, then the base form.
            if (disposing && (components != null)) 
            {
              components.Dispose();
            }

            base.Dispose(disposing);
        }

       
        /// <summary>
        /// Creates and lays out the controls and wires their events. The weight boxes start at
        /// Preço 3, Prazo 2 and Condição 1, each limited to one character and filtered by
        /// KeyPress123.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AvaliacaoCotacao));
            this.pnl1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblCondicao = new System.Windows.Forms.Label();
            this.txtCondicao = new Draberix.Controls.kcmTextBox(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.txtPrazo = new Draberix.Controls.kcmTextBox(this.components);
            this.lblPreco = new System.Windows.Forms.Label();
            this.txtPreco = new Draberix.Controls.kcmTextBox(this.components);
            this.lblObservacao = new System.Windows.Forms.Label();
            this.btnAvaliar = new System.Windows.Forms.Button();
            this.txtCodCotacao = new Draberix.Controls.kcmTextBox(this.components);
            this.btnPesqCotacao = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.pbAv = new System.Windows.Forms.ProgressBar();
            this.panel2 = new System.Windows.Forms.Panel();
            this.kcmListview1 = new Draberix.Controls.kcmListview();
            this.label4 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.kcmListview2 = new Draberix.Controls.kcmListview();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lstTotais = new Draberix.Controls.kcmListview();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.panel5 = new System.Windows.Forms.Panel();
            this.mmEliminar = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.limparToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblEliminado = new System.Windows.Forms.Label();
            this.lblTotalCotForn = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lstAv = new Draberix.Controls.kcmListview();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.LV = new System.Windows.Forms.ListView();
            this.clProd = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.clForn = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.clQtdeTot = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.clVlrUnit = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.clPrazo = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.clCond = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.lstFornEliminado = new System.Windows.Forms.ListBox();
            this.btnLimparEliminados = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lstEliminar = new Draberix.Controls.kcmListview();
            this.tbGeneral.SuspendLayout();
            this.tcEdit.SuspendLayout();
            this.pnl1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.mmEliminar.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbGeneral
            // 
            this.tbGeneral.Controls.Add(this.tabControl1);
            this.tbGeneral.Controls.Add(this.pnl1);
            this.tbGeneral.Size = new System.Drawing.Size(720, 393);
            this.tbGeneral.Text = "Avaliação da Cotação";
            // 
            // tcEdit
            // 
            this.tcEdit.Size = new System.Drawing.Size(728, 419);
            this.tcEdit.TabIndex = 0;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(632, 432);
            this.btnCancelar.TabIndex = 2;
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Location = new System.Drawing.Point(328, 432);
            this.btnConfirmar.Size = new System.Drawing.Size(288, 23);
            this.btnConfirmar.TabIndex = 1;
            this.btnConfirmar.Text = "Confirmar / Gerar Pedido de Compra F3";
            // 
            // pnl1
            // 
            this.pnl1.Controls.Add(this.label3);
            this.pnl1.Controls.Add(this.groupBox1);
            this.pnl1.Controls.Add(this.lblObservacao);
            this.pnl1.Controls.Add(this.btnAvaliar);
            this.pnl1.Controls.Add(this.txtCodCotacao);
            this.pnl1.Controls.Add(this.btnPesqCotacao);
            this.pnl1.Controls.Add(this.label1);
            this.pnl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl1.Location = new System.Drawing.Point(3, 3);
            this.pnl1.Name = "pnl1";
            this.pnl1.Size = new System.Drawing.Size(714, 112);
            this.pnl1.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(104, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Obs.";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblCondicao);
            this.groupBox1.Controls.Add(this.txtCondicao);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtPrazo);
            this.groupBox1.Controls.Add(this.lblPreco);
            this.groupBox1.Controls.Add(this.txtPreco);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(648, 40);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Pesos para Avaliação ( Obs : 3 é o maior peso )";
            // 
            // lblCondicao
            // 
            this.lblCondicao.Location = new System.Drawing.Point(440, 21);
            this.lblCondicao.Name = "lblCondicao";
            this.lblCondicao.Size = new System.Drawing.Size(136, 16);
            this.lblCondicao.TabIndex = 5;
            this.lblCondicao.Text = "Condição de Pagamento";
            // 
            // txtCondicao
            // 
            this.txtCondicao.AsDateTime = new System.DateTime(2008, 11, 24, 16, 59, 42, 125);
            this.txtCondicao.AsDecimal = (new decimal(new int[] {
            1,
            0,
            0,
            0}));
            this.txtCondicao.AsInt = 1;
            this.txtCondicao.AutoTypeValue = Draberix.Controls.enmAutoTypeValue.WhenIsInt;
            this.txtCondicao.Location = new System.Drawing.Point(408, 17);
            this.txtCondicao.MaxLength = 1;
            this.txtCondicao.Name = "txtCondicao";
            this.txtCondicao.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtCondicao.Size = new System.Drawing.Size(24, 20);
            this.txtCondicao.TabIndex = 4;
            this.txtCondicao.Text = "1";
            this.txtCondicao.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCondicao.UnSelectedColor = System.Drawing.SystemColors.Window;
            this.txtCondicao.Leave += new System.EventHandler(this.txtCondicao_Leave);
            this.txtCondicao.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPress123);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(248, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Prazo de Entrega";
            // 
            // txtPrazo
            // 
            this.txtPrazo.AsDateTime = new System.DateTime(2008, 11, 24, 16, 59, 42, 141);
            this.txtPrazo.AsDecimal = (new decimal(new int[] {
            2,
            0,
            0,
            0}));
            this.txtPrazo.AsInt = 2;
            this.txtPrazo.AutoTypeValue = Draberix.Controls.enmAutoTypeValue.WhenIsInt;
            this.txtPrazo.Location = new System.Drawing.Point(216, 17);
            this.txtPrazo.MaxLength = 1;
            this.txtPrazo.Name = "txtPrazo";
            this.txtPrazo.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtPrazo.Size = new System.Drawing.Size(24, 20);
            this.txtPrazo.TabIndex = 2;
            this.txtPrazo.Text = "2";
            this.txtPrazo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrazo.UnSelectedColor = System.Drawing.SystemColors.Window;
            this.txtPrazo.Leave += new System.EventHandler(this.txtPrazo_Leave);
            this.txtPrazo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPress123);
            // 
            // lblPreco
            // 
            this.lblPreco.Location = new System.Drawing.Point(40, 21);
            this.lblPreco.Name = "lblPreco";
            this.lblPreco.Size = new System.Drawing.Size(100, 16);
            this.lblPreco.TabIndex = 1;
            this.lblPreco.Text = "Preço";
            // 
            // txtPreco
            // 
            this.txtPreco.AsDateTime = new System.DateTime(2008, 11, 24, 16, 59, 42, 156);
            this.txtPreco.AsDecimal = (new decimal(new int[] {
            3,
            0,
            0,
            0}));
            this.txtPreco.AsInt = 3;
            this.txtPreco.AutoTypeValue = Draberix.Controls.enmAutoTypeValue.WhenIsInt;
            this.txtPreco.Location = new System.Drawing.Point(8, 17);
            this.txtPreco.MaxLength = 1;
            this.txtPreco.Name = "txtPreco";
            this.txtPreco.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtPreco.Size = new System.Drawing.Size(24, 20);
            this.txtPreco.TabIndex = 0;
            this.txtPreco.Text = "3";
            this.txtPreco.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPreco.UnSelectedColor = System.Drawing.SystemColors.Window;
            this.txtPreco.Leave += new System.EventHandler(this.txtPreco_Leave);
            this.txtPreco.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPress123);
            // 
            // lblObservacao
            // 
            this.lblObservacao.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblObservacao.Location = new System.Drawing.Point(87, 81);
            this.lblObservacao.Name = "lblObservacao";
            this.lblObservacao.Size = new System.Drawing.Size(272, 16);
            this.lblObservacao.TabIndex = 4;
            // 
            // btnAvaliar
            // 
            this.btnAvaliar.Location = new System.Drawing.Point(359, 79);
            this.btnAvaliar.Name = "btnAvaliar";
            this.btnAvaliar.Size = new System.Drawing.Size(104, 20);
            this.btnAvaliar.TabIndex = 5;
            this.btnAvaliar.Text = "Avaliar";
            this.btnAvaliar.Click += new System.EventHandler(this.btnAvaliar_Click);
            // 
            // txtCodCotacao
            // 
            this.txtCodCotacao.AsDateTime = new System.DateTime(2008, 11, 24, 16, 59, 42, 172);
            this.txtCodCotacao.AsDecimal = (new decimal(new int[] {
            0,
            0,
            0,
            0}));
            this.txtCodCotacao.AutoFormat = false;
            this.txtCodCotacao.AutoSelectNextControl = false;
            this.txtCodCotacao.AutoTypeValue = Draberix.Controls.enmAutoTypeValue.WhenIsInt;
            this.txtCodCotacao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodCotacao.Location = new System.Drawing.Point(16, 77);
            this.txtCodCotacao.MaxLength = 5;
            this.txtCodCotacao.Name = "txtCodCotacao";
            this.txtCodCotacao.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtCodCotacao.Size = new System.Drawing.Size(37, 20);
            this.txtCodCotacao.TabIndex = 2;
            this.txtCodCotacao.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCodCotacao.UnSelectedColor = System.Drawing.SystemColors.Window;
            this.txtCodCotacao.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodCotacao_KeyDown);
            this.txtCodCotacao.Leave += new System.EventHandler(this.txtCodCotacao_Leave);
            this.txtCodCotacao.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCodCotacao_KeyPress);
            // 
            // btnPesqCotacao
            // 
            this.btnPesqCotacao.ForeColor = System.Drawing.Color.Transparent;
            this.btnPesqCotacao.Image = ((System.Drawing.Image)(resources.GetObject("btnPesqCotacao.Image")));
            this.btnPesqCotacao.Location = new System.Drawing.Point(53, 77);
            this.btnPesqCotacao.Name = "btnPesqCotacao";
            this.btnPesqCotacao.Size = new System.Drawing.Size(32, 20);
            this.btnPesqCotacao.TabIndex = 3;
            this.btnPesqCotacao.Click += new System.EventHandler(this.btnPesqCotacao_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Cotação";
            // 
            // pbAv
            // 
            this.pbAv.Location = new System.Drawing.Point(16, 437);
            this.pbAv.Name = "pbAv";
            this.pbAv.Size = new System.Drawing.Size(304, 11);
            this.pbAv.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.kcmListview1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(700, 230);
            this.panel2.TabIndex = 5;
            // 
            // kcmListview1
            // 
            this.kcmListview1.CheckBoxes = true;
            this.kcmListview1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kcmListview1.FullRowSelect = true;
            this.kcmListview1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.kcmListview1.ItemAlternateBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.kcmListview1.ItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(213)))));
            this.kcmListview1.Location = new System.Drawing.Point(0, 0);
            this.kcmListview1.Name = "kcmListview1";
            this.kcmListview1.OwnerDraw = true;
            this.kcmListview1.Size = new System.Drawing.Size(700, 230);
            this.kcmListview1.TabIndex = 2;
            this.kcmListview1.UseCompatibleStateImageBehavior = false;
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label4.Location = new System.Drawing.Point(3, 233);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(700, 13);
            this.label4.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.kcmListview2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(700, 230);
            this.panel3.TabIndex = 5;
            // 
            // kcmListview2
            // 
            this.kcmListview2.CheckBoxes = true;
            this.kcmListview2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kcmListview2.FullRowSelect = true;
            this.kcmListview2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.kcmListview2.ItemAlternateBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.kcmListview2.ItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(213)))));
            this.kcmListview2.Location = new System.Drawing.Point(0, 0);
            this.kcmListview2.Name = "kcmListview2";
            this.kcmListview2.OwnerDraw = true;
            this.kcmListview2.Size = new System.Drawing.Size(700, 230);
            this.kcmListview2.TabIndex = 2;
            this.kcmListview2.UseCompatibleStateImageBehavior = false;
            // 
            // label5
            // 
            this.label5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label5.Location = new System.Drawing.Point(3, 233);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(700, 13);
            this.label5.TabIndex = 3;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.tabControl2);
            this.tabPage3.Controls.Add(this.lblTotalCotForn);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(706, 249);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Totais";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage6);
            this.tabControl2.Controls.Add(this.tabPage4);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Location = new System.Drawing.Point(3, 3);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(700, 210);
            this.tabControl2.TabIndex = 9;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.panel4);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(692, 184);
            this.tabPage6.TabIndex = 1;
            this.tabPage6.Text = "Totais por fornecedores";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lstTotais);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(686, 178);
            this.panel4.TabIndex = 8;
            // 
            // lstTotais
            // 
            this.lstTotais.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstTotais.FullRowSelect = true;
            this.lstTotais.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstTotais.ItemAlternateBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lstTotais.ItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(213)))));
            this.lstTotais.Location = new System.Drawing.Point(0, 0);
            this.lstTotais.Name = "lstTotais";
            this.lstTotais.OwnerDraw = true;
            this.lstTotais.Size = new System.Drawing.Size(686, 178);
            this.lstTotais.TabIndex = 2;
            this.lstTotais.UseCompatibleStateImageBehavior = false;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.panel1);
            this.tabPage4.Controls.Add(this.panel5);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(692, 184);
            this.tabPage4.TabIndex = 4;
            this.tabPage4.Text = "Eliminar fornecedores desta avaliação";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panel7);
            this.panel5.Controls.Add(this.panel6);
            this.panel5.Controls.Add(this.lblEliminado);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel5.Location = new System.Drawing.Point(424, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(265, 178);
            this.panel5.TabIndex = 8;
            // 
            // mmEliminar
            // 
            this.mmEliminar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.limparToolStripMenuItem});
            this.mmEliminar.Name = "mmEliminar";
            this.mmEliminar.Size = new System.Drawing.Size(117, 26);
            // 
            // limparToolStripMenuItem
            // 
            this.limparToolStripMenuItem.Name = "limparToolStripMenuItem";
            this.limparToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.limparToolStripMenuItem.Text = "Limpar";
            this.limparToolStripMenuItem.Click += new System.EventHandler(this.limparToolStripMenuItem_Click);
            // 
            // lblEliminado
            // 
            this.lblEliminado.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblEliminado.Location = new System.Drawing.Point(0, 0);
            this.lblEliminado.Name = "lblEliminado";
            this.lblEliminado.Size = new System.Drawing.Size(265, 13);
            this.lblEliminado.TabIndex = 8;
            this.lblEliminado.Text = "Fornecedores eliminados : ";
            // 
            // lblTotalCotForn
            // 
            this.lblTotalCotForn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblTotalCotForn.Font = new System.Drawing.Font("Verdana", 15.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalCotForn.Location = new System.Drawing.Point(3, 213);
            this.lblTotalCotForn.Name = "lblTotalCotForn";
            this.lblTotalCotForn.Size = new System.Drawing.Size(700, 33);
            this.lblTotalCotForn.TabIndex = 8;
            this.lblTotalCotForn.Text = "Total : ";
            this.lblTotalCotForn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lstAv);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(706, 249);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Classificação";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // lstAv
            // 
            this.lstAv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstAv.FullRowSelect = true;
            this.lstAv.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstAv.ItemAlternateBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lstAv.ItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(213)))));
            this.lstAv.Location = new System.Drawing.Point(3, 3);
            this.lstAv.Name = "lstAv";
            this.lstAv.OwnerDraw = true;
            this.lstAv.Size = new System.Drawing.Size(700, 243);
            this.lstAv.TabIndex = 0;
            this.lstAv.UseCompatibleStateImageBehavior = false;
            this.lstAv.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lstAv_KeyPress);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.LV);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(706, 249);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Resultado";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // LV
            // 
            this.LV.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.LV.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clProd,
            this.clForn,
            this.clQtdeTot,
            this.clVlrUnit,
            this.clPrazo,
            this.clCond});
            this.LV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LV.FullRowSelect = true;
            this.LV.Location = new System.Drawing.Point(3, 3);
            this.LV.MultiSelect = false;
            this.LV.Name = "LV";
            this.LV.Size = new System.Drawing.Size(700, 243);
            this.LV.TabIndex = 2;
            this.LV.UseCompatibleStateImageBehavior = false;
            this.LV.View = System.Windows.Forms.View.Details;
            // 
            // clProd
            // 
            this.clProd.Text = "Produto";
            this.clProd.Width = 200;
            // 
            // clForn
            // 
            this.clForn.Text = "Fornecedor";
            this.clForn.Width = 200;
            // 
            // clQtdeTot
            // 
            this.clQtdeTot.Text = "Qtde Tot.";
            this.clQtdeTot.Width = 62;
            // 
            // clVlrUnit
            // 
            this.clVlrUnit.Text = "($) Unit.";
            this.clVlrUnit.Width = 65;
            // 
            // clPrazo
            // 
            this.clPrazo.Text = "Prazo";
            this.clPrazo.Width = 50;
            // 
            // clCond
            // 
            this.clCond.Text = "Cond. Pgto";
            this.clCond.Width = 102;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(3, 115);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(714, 275);
            this.tabControl1.TabIndex = 8;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.btnLimparEliminados);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel6.Location = new System.Drawing.Point(0, 146);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(265, 32);
            this.panel6.TabIndex = 11;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.lstFornEliminado);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(0, 13);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(265, 133);
            this.panel7.TabIndex = 12;
            // 
            // lstFornEliminado
            // 
            this.lstFornEliminado.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lstFornEliminado.ContextMenuStrip = this.mmEliminar;
            this.lstFornEliminado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstFornEliminado.FormattingEnabled = true;
            this.lstFornEliminado.Location = new System.Drawing.Point(0, 0);
            this.lstFornEliminado.Name = "lstFornEliminado";
            this.lstFornEliminado.Size = new System.Drawing.Size(265, 121);
            this.lstFornEliminado.TabIndex = 10;
            // 
            // btnLimparEliminados
            // 
            this.btnLimparEliminados.Location = new System.Drawing.Point(82, 6);
            this.btnLimparEliminados.Name = "btnLimparEliminados";
            this.btnLimparEliminados.Size = new System.Drawing.Size(108, 23);
            this.btnLimparEliminados.TabIndex = 0;
            this.btnLimparEliminados.Text = "&Limpar esta lista";
            this.btnLimparEliminados.UseVisualStyleBackColor = true;
            this.btnLimparEliminados.Click += new System.EventHandler(this.btnLimparEliminados_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lstEliminar);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(421, 178);
            this.panel1.TabIndex = 9;
            // 
            // lstEliminar
            // 
            this.lstEliminar.CheckBoxes = true;
            this.lstEliminar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstEliminar.FullRowSelect = true;
            this.lstEliminar.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstEliminar.ItemAlternateBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lstEliminar.ItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(213)))));
            this.lstEliminar.Location = new System.Drawing.Point(0, 0);
            this.lstEliminar.Name = "lstEliminar";
            this.lstEliminar.OwnerDraw = true;
            this.lstEliminar.Size = new System.Drawing.Size(421, 178);
            this.lstEliminar.TabIndex = 2;
            this.lstEliminar.UseCompatibleStateImageBehavior = false;
            // 
            // AvaliacaoCotacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(744, 463);
            this.Controls.Add(this.pbAv);
            this.Name = "AvaliacaoCotacao";
            this.Text = "Avaliação da Cotacao";
            this.Load += new System.EventHandler(this.AvaliacaoCotacao_Load);
            this.Controls.SetChildIndex(this.pbAv, 0);
            this.Controls.SetChildIndex(this.btnConfirmar, 0);
            this.Controls.SetChildIndex(this.btnCancelar, 0);
            this.Controls.SetChildIndex(this.tcEdit, 0);
            this.tbGeneral.ResumeLayout(false);
            this.tcEdit.ResumeLayout(false);
            this.pnl1.ResumeLayout(false);
            this.pnl1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.mmEliminar.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        
    }
}
