/*
 * Edits one price quotation: a header row in CDCOTACAO (code, date, observation, status) and its
 * item rows in CDCOTACAOITEM. In insert mode, Load first shows the stock analysis dialog and
 * AnalisaCotacao fills arrItensCotacao with the products that match. In alter mode,
 * CarregaValoresAlteracao loads the stored header and items instead. Items are added, changed and
 * removed through Inserir_Itens, Alterar_Itens and ExcluirItem, and each of these redraws the list
 * with AtualizaItensList. Saving runs AtualizaCotacao: PreencheVariaveis, then GravaCotacao for
 * the header, then GravaCotacaoItens, which asks PreencheSQLItens for one statement per item based
 * on its Status. List rows and array items are tied only by the Sel text, so any renumbering must
 * keep the two in step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VELRIVEX.Solus;
using Draberix.Class;
using Draberix.Database;
using Draberix.Dialog;
using Draberix.Forms;

namespace VELRIVEX.Cotacao
{
    /// <summary>
    /// Form for including or altering a price quotation. blnIncluindo selects the mode.
    /// arrItensCotacao holds every item, including ones marked for deletion, and the list shows
    /// only the active ones.
    /// </summary>
    public class mdfCadCotacao :BaseMdf
    {
        #region DLC
        private System.Windows.Forms.TabPage tbGeral;

        // == PainelAjuda==
        private System.Windows.Forms.Panel pnAjuda;
        /// <summary>
        /// These labels only display the key bindings handled in ProcessCmdKey. Their text is fixed
        /// in InitializeComponent, so changing a key there does not change what the panel shows.
        /// </summary>
        private System.Windows.Forms.Label lblAjudaConfirmar;
        private System.Windows.Forms.Label lblAjudaCancelar;
        private System.Windows.Forms.Label lblAjudaExcluir;
        private System.Windows.Forms.Label lblAjudaAlterar;
        private System.Windows.Forms.Label lblAjudaInserir;
        private System.Windows.Forms.Label lblAjuda;
        // == FIM PainelAjuda==

        // ===Label Padrões ==
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Holds the quotation code as text. PreencheVariaveis reads it as the UPDATE key, and
        /// PreencheSQLItens and GravaCotacao fall back to it, so it must always hold a numeric
        /// code.
        /// </summary>
        private System.Windows.Forms.Label lblCodigo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        // ==FIM Label Padrões ==

        // ==GroupBox Padrões ==
        private System.Windows.Forms.GroupBox gbItens;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Shows only srNovo and srAntigo_Ativo items. Each row's first column (Sel) carries
        /// Numero_ItemArray, the only link back to the matching entry in arrItensCotacao.
        /// </summary>
        private System.Windows.Forms.ListView lstItens;
        /// <summary>
        /// Attached to lstItens in mdfCadCotacao_Load. lstItens_ColumnClick changes its SortColumn
        /// and Order before calling Sort.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter = new ListViewColumnSorter();
        /// <summary>
        /// These six designer columns are replaced whenever AtualizaItensList rebuilds the list. A
        /// quotation that never gets a rebuild, such as one with no items, keeps showing them.
        /// </summary>
        private System.Windows.Forms.ColumnHeader colCodBarra;
        private System.Windows.Forms.ColumnHeader colDescricao;
        private System.Windows.Forms.ColumnHeader colUnidade;
        private System.Windows.Forms.ColumnHeader colQtde;
        private System.Windows.Forms.ColumnHeader colValEmbal;
        private System.Windows.Forms.ColumnHeader colTotal;
        // ==FIM GroupBox Padrões ==

        // ==TextBox Padroes ==
        private System.Windows.Forms.TextBox txtObs;
        // == Fim TextBox Padroes ==

        private System.Windows.Forms.Button btnPesqDtCotacao;
        /// <summary>
        /// Only an empty box blocks saving in PodeGravar. PreencheVariaveis converts its dd/MM/yyyy
        /// text into the database date literal.
        /// </summary>
        private System.Windows.Forms.TextBox txtDataCotacao;
        /// <summary>
        /// Shows "position/total". AtualizaRegistro, AnalisaCotacao and mdfCadCotacao_Load write
        /// it.
        /// </summary>
        private System.Windows.Forms.Label lblRegistro;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Set together with strStatus in CarregaValoresAlteracao. After that, nothing in this form
        /// changes it.
        /// </summary>
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label label5;

        // ==ContextoMenu Itens==
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        /// <summary>
        /// These menu items call the same methods as F9, F11, F10 and F6 in ProcessCmdKey.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem inseirItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alterarItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excluirItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem estatísticaToolStripMenuItem;
        // == FIM ContextoMenu Itens==

        private System.ComponentModel.IContainer components = null;
        #endregion
        #region Variáveis Públicas
        /// <summary>
        /// Code of the quotation to load in alter mode. It is set to the saved code when the header
        /// is written.
        /// </summary>
        public int CotacaoModificada = 0;
        /// <summary>
        /// Must be set before the form loads. mdfCadCotacao_Load reads it to choose the analysis
        /// path or CarregaValoresAlteracao, GravaCotacao reads it to choose INSERT or UPDATE, and
        /// btnCancelar_Click reads it to choose its prompt.
        /// </summary>
        public bool blnIncluindo = true;
        #endregion
        #region Variáveis Privadas
        /// <summary>
        /// Items are linked to list rows through ItemNF.Numero_ItemArray, which is shown as the
        /// row's first column.
        /// </summary>
        public List<CotacaoItens> arrItensCotacao = new List<CotacaoItens>();

        /// <summary>
        /// Next sequence number for Numero_ItemArray; it starts at 1.
        /// </summary>
        private int NumItem = 1;

        /// <summary>
        /// The code as SQL text. PreencheVariaveis copies it from lblCodigo, and in insert mode
        /// each generator call in GravaCotacao overwrites it.
        /// </summary>
        private string strCodCotacao = "";
        /// <summary>
        /// Already wrapped by QuotedStr in PreencheVariaveis, so GravaCotacao concatenates it
        /// without adding quotes.
        /// </summary>
        private string strObs = "";
        /// <summary>
        /// The quoted date literal built in PreencheVariaveis, or an empty string when the date
        /// text could not be converted.
        /// </summary>
        private string strDataCotacao = "";
        /// <summary>
        /// Written as STATUS on both insert and update; CarregaValoresAlteracao loads the stored one.
        /// </summary>
        private string strStatus = "AB";
        #endregion

        #region Construtor
        /// <summary>
        /// Only builds the controls and clears the observation. Data loading waits for
        /// mdfCadCotacao_Load, so a caller can set blnIncluindo and CotacaoModificada between
        /// construction and showing the form.
        /// </summary>
        public mdfCadCotacao()
        {
            // Must run first, because every control field stays null until InitializeComponent
            // creates it.
            InitializeComponent();

            // Clears the text loaded from resources by InitializeComponent.
            txtObs.Clear();
            // Marks the date box as the control to start on, since the date is the first value a
            // user fills in.
            txtDataCotacao.Select();
        }
        #endregion
        #region Métodos Privados

        /// <summary>
        /// Loads the header and items of quotation CotacaoModificada for editing. Loaded items are
        /// srAntigo_Ativo, so saving updates or deletes them rather than inserting them again.
        /// Items are read only when the header row exists. If it does not exist, the form keeps its
        /// designer defaults.
        /// </summary>
        private void CarregaValoresAlteracao()
        {
            // CotacaoModificada is an int, so the concatenated WHERE value is always a plain
            // number. The using block disposes the DataSet when loading ends.
            using (DataSet ds=Global.Dados.db.AsDataset("SELECT * FROM CDCOTACAO WHERE CODCOTACAO = "+CotacaoModificada.ToString()))
            {
                // Requires a result, at least one table and at least one row. Failing any of these
                // skips all loading, items included.
                if (ds!=null&&ds.Tables.Count>0&&ds.Tables[0].Rows.Count>0)
                {
                    // Filling lblCodigo here ties saving back to this row, because
                    // PreencheVariaveis turns this text into the key of the UPDATE.
                    lblCodigo.Text=ConvertValue.ToString("CODCOTACAO",ds);
                    // An empty DTCOTACAO leaves the box empty instead of converting it.
                    txtDataCotacao.Text=(ConvertValue.ToString("DTCOTACAO",ds)!="")?ConvertValue.ToDateTime("DTCOTACAO",ds).ToString("dd/MM/yyyy"):"";
                    txtObs.Text=ConvertValue.ToString("OBS",ds);
                    // The chained assignment gives the label and the value written back on save
                    // the same status text.
                    lblStatus.Text=strStatus=ConvertValue.ToString("STATUS",ds);

                    // Items are read by the same parent code as the header.
                    using (DataSet dsItens=Global.Dados.db.AsDataset("SELECT * FROM CDCOTACAOITEM WHERE CODCOTACAO = "+CotacaoModificada.ToString()))
                    {
                        if (dsItens!=null&&dsItens.Tables.Count>0&&dsItens.Tables[0].Rows.Count>0)
                        {
                            // Numbering restarts at 1 so each item's Numero_ItemArray matches the
                            // Sel column used to find it from a list row.
                            NumItem=1;
                            // Walks the rows in the order the query returned them, and that order
                            // becomes the Sel numbering.
                            for (int i=0;i<=(dsItens.Tables[0].Rows.Count-1);i++)
                            {
                                CotacaoItens _item=new CotacaoItens();
                                // srAntigo_Ativo makes PreencheSQLItens issue an UPDATE for this
                                // item only when it is later marked Alterado, and a DELETE only
                                // after ExcluirItem sets it inactive.
                                _item.Status=cls_ClassesAuxiliares.StatusRegistro.srAntigo_Ativo;
                                // Post-increment: the first row gets 1 and NumItem ends at row
                                // count + 1, so items added later by Inserir_Itens continue the
                                // sequence.
                                _item.ItemNF.Numero_ItemArray=NumItem++;
                                // The table's ID goes into IDENFITENS, which PreencheSQLItens uses
                                // in WHERE ID for both updates and deletes.
                                _item.ItemNF.IDENFITENS=ConvertValue.ToInt("ID",i,dsItens);
                                // IDENF starts as the stored parent code. GravaCotacaoItens
                                // overwrites it with the saved code before building each
                                // statement.
                                _item.ItemNF.IDENF=ConvertValue.ToInt("CODCOTACAO",i,dsItens);
                                _item.ItemNF.CodBarra=ConvertValue.ToString("CODBARRA",i,dsItens);
                                _item.ItemNF.DescrNf=ConvertValue.ToString("DESCRNF",i,dsItens);
                                _item.ItemNF.QtdeEmbal=ConvertValue.ToDecimal("QTDEEMBAL",i,dsItens);
                                // Minimum and current stock come from the stored item row, not
                                // from CDPRODUTOS or CDESTOQUE, so they show the values saved with
                                // the quotation.
                                _item.EstoMin=ConvertValue.ToDecimal("ESTOMIN",i,dsItens);
                                _item.EstoAtu=ConvertValue.ToDecimal("ESTOATU",i,dsItens);
                                // The stored QTDETOTAL is kept as it is. The list computes its own
                                // Qtde × QtdeEmbal for display.
                                _item.ItemNF.QtdeTotal=ConvertValue.ToDecimal("QTDETOTAL",i,dsItens);
                                // The stored CODTRIB fills both the previous and the current tax
                                // code, and both reduction percentages are reset to 0.
                                _item.ItemNF.Tributacao_Item.CodTributacaoAnterior=ConvertValue.ToInt("CODTRIB",i,dsItens);
                                _item.ItemNF.Tributacao_Item.CodTributacaoAtual=ConvertValue.ToInt("CODTRIB",i,dsItens);
                                _item.ItemNF.Tributacao_Item.PercentualReducaoAnterior=0;
                                _item.ItemNF.Tributacao_Item.PercentualReducaoAtual=0;
                                // The columns from here on map one to one onto the ItemNF fields
                                // that PreencheSQLItens writes back. A new column has to be added
                                // here and in both the INSERT and the UPDATE lists there.
                                _item.ItemNF.AliqICMS=ConvertValue.ToDecimal("ALIQICMS",i,dsItens);
                                _item.ItemNF.AliqIPI=ConvertValue.ToDecimal("ALIQIPI",i,dsItens);
                                _item.ItemNF.BaseICMS=ConvertValue.ToDecimal("BASEICMS",i,dsItens);
                                _item.ItemNF.BaseICMSUn=ConvertValue.ToDecimal("BASEICMSUN",i,dsItens);
                                _item.ItemNF.BaseIPI=ConvertValue.ToDecimal("BASEIPI",i,dsItens);
                                _item.ItemNF.BaseSubs=ConvertValue.ToDecimal("BASESUBS",i,dsItens);
                                _item.ItemNF.MargBrut=ConvertValue.ToDecimal("MARGBRUT",i,dsItens);
                                _item.ItemNF.MargLiq=ConvertValue.ToDecimal("MARGLIQ",i,dsItens);
                                _item.ItemNF.PercDesc=ConvertValue.ToDecimal("PERCDESC",i,dsItens);
                                _item.ItemNF.PercFrete=ConvertValue.ToDecimal("PERCFRETE",i,dsItens);
                                _item.ItemNF.PercDespAces=ConvertValue.ToDecimal("PERCDESPACES",i,dsItens);
                                _item.ItemNF.PercFin=ConvertValue.ToDecimal("PERCFIN",i,dsItens);
                                _item.ItemNF.PercICMSCr=ConvertValue.ToDecimal("PERCICMSCR",i,dsItens);
                                // PERCOFINS goes into PerCofins, the field PreencheSQLItens
                                // writes. CarregaItemEntrada fills both PerCofins and PercCofins
                                // from the editor.
                                _item.ItemNF.PerCofins=ConvertValue.ToDecimal("PERCOFINS",i,dsItens);
                                _item.ItemNF.PercPIS=ConvertValue.ToDecimal("PERCPIS",i,dsItens);
                                _item.ItemNF.PercSegur=ConvertValue.ToDecimal("PERCSEGUR",i,dsItens);
                                _item.ItemNF.PercSubs=ConvertValue.ToDecimal("PERCSUBS",i,dsItens);
                                _item.ItemNF.PercDespFixas=ConvertValue.ToDecimal("PERCDESPFIXAS",i,dsItens);
                                // The column is PERCDESPVAR while the field is PercDespVariaveis.
                                // The same pairing is used in the INSERT and UPDATE.
                                _item.ItemNF.PercDespVariaveis=ConvertValue.ToDecimal("PERCDESPVAR",i,dsItens);
                                _item.ItemNF.PrecoCusto=ConvertValue.ToDecimal("PRECOCUSTO",i,dsItens);
                                _item.ItemNF.PrecoEfetivo=ConvertValue.ToDecimal("PRECOEFETIVO",i,dsItens);
                                _item.ItemNF.PrecoReal=ConvertValue.ToDecimal("PRECOREAL",i,dsItens);
                                _item.ItemNF.PrecoVenda=ConvertValue.ToDecimal("PRECOVENDA",i,dsItens);
                                _item.ItemNF.Unidade=ConvertValue.ToString("UNIDADE",i,dsItens);
                                // UNDCOMPRA maps to UnidadeCmp, the purchase unit, as distinct
                                // from the sale unit in UNIDADE above.
                                _item.ItemNF.UnidadeCmp=ConvertValue.ToString("UNDCOMPRA",i,dsItens);
                                _item.ItemNF.VlrCofins=ConvertValue.ToDecimal("VLRCOFINS",i,dsItens);
                                _item.ItemNF.VlrDesc=ConvertValue.ToDecimal("VLRDESC",i,dsItens);
                                _item.ItemNF.VlrDespAces=ConvertValue.ToDecimal("VLRDESPACES",i,dsItens);
                                _item.ItemNF.VlrDespFin=ConvertValue.ToDecimal("VLRDESPFIN",i,dsItens);
                                _item.ItemNF.VlrFrete=ConvertValue.ToDecimal("VLRFRETE",i,dsItens);
                                _item.ItemNF.VlrICMS=ConvertValue.ToDecimal("VLRICMS",i,dsItens);
                                _item.ItemNF.VlrICMSCr=ConvertValue.ToDecimal("VLRICMSCR",i,dsItens);
                                _item.ItemNF.VlrICMSDeb=ConvertValue.ToDecimal("VLRICMSDEB",i,dsItens);
                                _item.ItemNF.VlrIPI=ConvertValue.ToDecimal("VLRIPI",i,dsItens);
                                _item.ItemNF.VlrMargBrut=ConvertValue.ToDecimal("VLRMARGBRUT",i,dsItens);
                                _item.ItemNF.VlrPIS=ConvertValue.ToDecimal("VLRPIS",i,dsItens);
                                _item.ItemNF.VlrSegur=ConvertValue.ToDecimal("VLRSEGUR",i,dsItens);
                                _item.ItemNF.VlrSubs=ConvertValue.ToDecimal("VLRSUBS",i,dsItens);
                                _item.ItemNF.VlrTotal=ConvertValue.ToDecimal("VLRTOTAL",i,dsItens);
                                _item.ItemNF.VlrUnCaixa=ConvertValue.ToDecimal("VLRUNCAIXA",i,dsItens);
                                _item.ItemNF.VlrUnEmbal=ConvertValue.ToDecimal("VLRUNEMBAL",i,dsItens);
                                _item.ItemNF.VlrTotIPI=ConvertValue.ToDecimal("VLRTOTIPI",i,dsItens);
                                _item.ItemNF.VlrTotSubs=ConvertValue.ToDecimal("VLRTOTSUBS",i,dsItens);
                                _item.ItemNF.VlrTotICMS=ConvertValue.ToDecimal("VLRTOTICMS",i,dsItens);
                                _item.ItemNF.VlrDespFixas=ConvertValue.ToDecimal("VLRDESPFIXAS",i,dsItens);
                                _item.ItemNF.VlrDespVariaveis=ConvertValue.ToDecimal("VLRDESPVAR",i,dsItens);
                                // Only "S" means a service item. Any other value, including an
                                // empty one, reads as false, matching the "S"/"N" written on save.
                                _item.ItemNF.Servico=(ConvertValue.ToString("ISS",i,dsItens)=="S");
                                // An item stored with QTDE 0 loads normally but is skipped by
                                // GravaCotacaoItens on the next save.
                                _item.ItemNF.Qtde=ConvertValue.ToDecimal("QTDE",i,dsItens);

                                // In alter mode the array is empty before this loop, so it ends up
                                // holding exactly the stored items.
                                arrItensCotacao.Add(_item);
                            }

                            // Runs only when at least one item row was read, so a quotation with
                            // no items keeps the designer's columns.
                            AtualizaItensList();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns the screen values into SQL-ready literals for GravaCotacao. The date becomes the
        /// database date format, quoted. If the date text does not convert, strDataCotacao becomes
        /// empty instead of throwing.
        /// </summary>
        private void PreencheVariaveis()
        {
            // In insert mode this is the code placed in the label by Load. GravaCotacao replaces
            // it with a generator value before each INSERT.
            strCodCotacao=lblCodigo.Text;
            try
            {
                // ToDateTime parses the box text, getDbDateValue formats it as a database date,
                // and QuotedStr wraps the result. An exception anywhere in this chain lands in the
                // catch below.
                strDataCotacao=Global.Dados.dbu.QuotedStr(Global.Dados.db.getDbDateValue(enmTypeDateField.date,ConvertValue.ToDateTime(txtDataCotacao.Text)));
            }
            catch
            {
                strDataCotacao="";
            }
            // Quoted here so that GravaCotacao can place it directly into both the INSERT and the
            // UPDATE.
            strObs=Global.Dados.dbu.QuotedStr(txtObs.Text);
        }

        /// <summary>
        /// Counts the rows shown in the list, not arrItensCotacao, so items that are only marked
        /// for deletion do not count.
        /// </summary>
        private bool PodeGravar()
        {
            // Only tests that the date box is non-empty. Whether the text is a real date is
            // settled in PreencheVariaveis.
            return ((txtDataCotacao.Text!="")&&(lstItens.Items.Count>0));
        }

        /// <summary>
        /// Writes the quotation header and returns true on success, with the saved code in
        /// intCodigoCotacao and in CotacaoModificada. In insert mode each attempt draws a fresh
        /// code from the generator, so a code taken in the meantime is replaced on the next try. In
        /// update mode the same statement is repeated. If every attempt fails, intCodigoCotacao
        /// stays 0, and AtualizaCotacao relies on that to skip the items.
        /// </summary>
        private bool GravaCotacao(out int intCodigoCotacao)
        {
            bool _Result=false;
            string _SQL="";
            int _tentativas=0;
            // Set before the loop so that every failing path returns 0, the value AtualizaCotacao
            // tests.
            intCodigoCotacao=0;
            // The loop ends either on a successful statement or through a break once attempts
            // exceed 100.
            while (!_Result)
            {
                if (blnIncluindo)
                {
                    // The check comes before the increment, so attempts 1 through 101 run. On the
                    // next pass the loop leaves with _tentativas at 101, which is what the warning
                    // after the loop tests for.
                    if (_tentativas>100){break;}
                    _tentativas++;
                    try
                    {
                        // A new generator value on every attempt, converted to text for
                        // concatenation into the INSERT.
                        strCodCotacao=Global.Dados.dbu.GeneratorID("CDCOTACAO","CODCOTACAO",enmTypeGenerator.tg_sql).ToString();
                    }
                    catch
                    {
                        // If the generator throws, the code shown in lblCodigo is used instead;
                        // mdfCadCotacao_Load filled it from the generator in tg_pesq mode.
                        strCodCotacao=lblCodigo.Text;
                    }                    
                    _SQL="INSERT INTO CDCOTACAO(CODCOTACAO, DTCOTACAO, OBS, STATUS) VALUES(";
                    // The code goes in unquoted as a number; date and observation arrive already
                    // quoted from PreencheVariaveis.
                    _SQL+=strCodCotacao+", "+strDataCotacao+", "+strObs+", "+Global.Dados.dbu.QuotedStr(strStatus)+");";
                    // ToModify reports whether the statement succeeded. On false the loop runs
                    // again with a freshly drawn code.
                    _Result=Global.Dados.db.ToModify(_SQL);
                    if (_Result)
                    {
                        // The code is converted back from the same text that went into the INSERT,
                        // so the caller gets exactly the stored key.
                        intCodigoCotacao=ConvertValue.ToInt(strCodCotacao);
                    }
                    else
                    {
                        // Logged once per failed attempt, so a header that never saves writes the
                        // message up to 101 times.
                        Global.Log.Save("Erro gravando a Cotação");
                    }
                }
                else
                {
                    // Update attempts share the same cap of 101 as inserts.
                    if (_tentativas>100){break;}
                    _tentativas++;
                    _SQL="UPDATE CDCOTACAO SET DTCOTACAO = "+strDataCotacao+", OBS = "+strObs+", ";
                    _SQL+="STATUS = "+Global.Dados.dbu.QuotedStr(strStatus);
                    // strCodCotacao comes from lblCodigo, which CarregaValoresAlteracao filled
                    // with the stored CODCOTACAO.
                    _SQL+=" WHERE CODCOTACAO = "+strCodCotacao+";";
                    // Each retry sends the identical UPDATE text, since nothing in this branch
                    // changes between attempts.
                    _Result=Global.Dados.db.ToModify(_SQL);
                    if (_Result)
                    {
                        intCodigoCotacao=ConvertValue.ToInt(strCodCotacao);
                    }
                    else
                    {
                        Global.Log.Save("Erro gravando a Cotação");
                    }
                }
            }
            // True only when the loop ended through the cap, that is, when every attempt failed.
            if (_tentativas>100)
            {
                Msg.Warning("O número de tentativas excedeu o limite permitido!");
            }
            if (_Result)
            {
                // CotacaoModificada is public, so a caller can read the saved code after the form
                // closes. In alter mode it stays 0 unless this save succeeded, because Load resets
                // it.
                CotacaoModificada=intCodigoCotacao;
            }
            // AtualizaCotacao ignores this value and tests the out code instead, so the two must
            // stay consistent.
            return _Result;
        }

        /// <summary>
        /// Builds one SQL statement for an item according to its Status. srNovo gives an INSERT
        /// with a freshly generated ID. srAntigo_Ativo gives an UPDATE by IDENFITENS, but only when
        /// Alterado is set, and an empty string otherwise. srAntigo_Inativo gives a DELETE by
        /// IDENFITENS. Decimals are formatted with the current culture and any comma is then turned
        /// into a dot for the SQL text, e.g. 12,5 becomes 12.5. Text values go through QuotedStr.
        /// </summary>
        private string PreencheSQLItens(CotacaoItens Item)
        {
            // Stays 0 for every status except srNovo. The UPDATE and DELETE use the item's
            // existing IDENFITENS instead.
            int intIDCdItens=0;
            // GravaCotacaoItens sets IDENF to the saved header code. Without it the code comes from
            // lblCodigo, or from the generator when that label converts to 0.
            int intIDCdCotacao=Item.ItemNF.IDENF;
            // Every field is copied into a local first, so the INSERT and UPDATE branches below
            // build from the same values.
            string strCodBarra=Item.ItemNF.CodBarra;
            string strDescrNF=Item.ItemNF.DescrNf;
            decimal dblQtdEmbal=Item.ItemNF.QtdeEmbal;
            string strUndCompra=Item.ItemNF.UnidadeCmp;
            decimal dblEstoMin=Item.EstoMin;
            decimal dblEstoAtu=Item.EstoAtu;
            decimal dblQtdeTotal=Item.ItemNF.QtdeTotal;
            // Only the current tax code is stored. The previous code and both reduction
            // percentages are never written.
            int intCodTrib=Item.ItemNF.Tributacao_Item.CodTributacaoAtual;
            decimal dblAliqICMS=Item.ItemNF.AliqICMS;
            decimal dblAliqIPI=Item.ItemNF.AliqIPI;
            decimal dblBaseICMS=Item.ItemNF.BaseICMS;
            decimal dblBaseICMSUn=Item.ItemNF.BaseICMSUn;
            decimal dblBaseIPI=Item.ItemNF.BaseIPI;
            decimal dblBaseSubs=Item.ItemNF.BaseSubs;
            decimal dblMargBrut=Item.ItemNF.MargBrut;
            decimal dblMargLiq=Item.ItemNF.MargLiq;
            decimal dblPercDesc=Item.ItemNF.PercDesc;
            decimal dblPercFrete=Item.ItemNF.PercFrete;
            decimal dblPercDespAces=Item.ItemNF.PercDespAces;
            decimal dblPercFin=Item.ItemNF.PercFin;
            decimal dblPercICMSCr=Item.ItemNF.PercICMSCr;
            decimal dblPercCofins=Item.ItemNF.PerCofins;
            decimal dblPercPis=Item.ItemNF.PercPIS;
            decimal dblPercSegur=Item.ItemNF.PercSegur;
            decimal dblPercSubs=Item.ItemNF.PercSubs;
            decimal dblPercDespFixas=Item.ItemNF.PercDespFixas;
            decimal dblPercDespVariaveis=Item.ItemNF.PercDespVariaveis;
            decimal dblPrecoCusto=Item.ItemNF.PrecoCusto;
            decimal dblPrecoEfetivo=Item.ItemNF.PrecoEfetivo;
            decimal dblPrecoReal=Item.ItemNF.PrecoReal;
            decimal dblPrecoVenda=Item.ItemNF.PrecoVenda;
            string strUnidade=Item.ItemNF.Unidade;
            decimal dblVlrCofins=Item.ItemNF.VlrCofins;
            decimal dblVlrDesc=Item.ItemNF.VlrDesc;
            decimal dblVlrDespAces=Item.ItemNF.VlrDespAces;
            decimal dblVlrDespFin=Item.ItemNF.VlrDespFin;
            decimal dblVlrFrete=Item.ItemNF.VlrFrete;
            decimal dblVlrICMS=Item.ItemNF.VlrICMS;
            decimal dblVlrICMSCr=Item.ItemNF.VlrICMSCr;
            decimal dblVlrICMSDeb=Item.ItemNF.VlrICMSDeb;
            decimal dblVlrIPI=Item.ItemNF.VlrIPI;
            decimal dblVlrMargBrut=Item.ItemNF.VlrMargBrut;
            decimal dblVlrPIS=Item.ItemNF.VlrPIS;
            decimal dblVlrSegur=Item.ItemNF.VlrSegur;
            decimal dblVlrSubs=Item.ItemNF.VlrSubs;
            decimal dblVlrTotal=Item.ItemNF.VlrTotal;
            decimal dblVlrUnCaixa=Item.ItemNF.VlrUnCaixa;
            decimal dblVlrUnEmbal=Item.ItemNF.VlrUnEmbal;
            decimal dblVlrTotIPI=Item.ItemNF.VlrTotIPI;
            decimal dblVlrTotSubs=Item.ItemNF.VlrTotSubs;
            decimal dblVlrTotICMS=Item.ItemNF.VlrTotICMS;
            decimal dblVlrDespFixas=Item.ItemNF.VlrDespFixas;
            decimal dblVlrDespVariaveis=Item.ItemNF.VlrDespVariaveis;
            // Servico is stored as "S" or "N" text, which CarregaValoresAlteracao reads back by
            // comparing with "S".
            string strISS=(Item.ItemNF.Servico)?"S":"N";
            decimal dblQtde=Item.ItemNF.Qtde;

            if (Item.Status==cls_ClassesAuxiliares.StatusRegistro.srNovo)
            {
                // Only new items get an ID. For the other statuses intIDCdItens stays 0 and the
                // existing IDENFITENS identifies the row.
                intIDCdItens=Global.Dados.dbu.GeneratorID("CDCOTACAOITEM","ID",enmTypeGenerator.tg_sql);
            }
            if (intIDCdCotacao==0)
            {
                // ConvertValue.ToInt on the label text. Only a 0 result falls through to the
                // generator below.
                intIDCdCotacao=ConvertValue.ToInt(lblCodigo.Text);
                if (intIDCdCotacao==0)
                {
                    intIDCdCotacao=Global.Dados.dbu.GeneratorID("CDCOTACAO","CODCOTACAO",enmTypeGenerator.tg_sql);
                }
            }
            // Stays empty for any status not handled below, and the caller reads an empty result
            // as nothing to write.
            StringBuilder _SQL=new StringBuilder();
            if (Item.Status==cls_ClassesAuxiliares.StatusRegistro.srNovo)
            {
                // The column list here and the values below must stay in the same order. There are
                // 57 of each, from ID to QTDE.
                _SQL.Append("INSERT INTO CDCOTACAOITEM(ID, CODCOTACAO, CODBARRA, DESCRNF, QTDEEMBAL, ");
                _SQL.Append("UNDCOMPRA, ESTOMIN, ESTOATU, QTDETOTAL, CODTRIB, ALIQICMS, ALIQIPI, ");
                _SQL.Append("BASEICMS, BASEICMSUN, BASEIPI, BASESUBS, MARGBRUT, MARGLIQ, PERCDESC, ");
                _SQL.Append("PERCFRETE, PERCDESPACES, PERCFIN, PERCICMSCR, PERCOFINS, ");
                _SQL.Append("PERCPIS, PERCSEGUR, PERCSUBS, PERCDESPFIXAS, PERCDESPVAR, PRECOCUSTO, ");
                _SQL.Append("PRECOEFETIVO, PRECOREAL, PRECOVENDA, UNIDADE, VLRCOFINS, VLRDESC, ");
                _SQL.Append("VLRDESPACES, VLRDESPFIN, VLRFRETE, VLRICMS, VLRICMSCR, VLRICMSDEB, ");
                _SQL.Append("VLRIPI, VLRMARGBRUT, VLRPIS, VLRSEGUR, VLRSUBS, VLRTOTAL, VLRUNCAIXA, ");
                _SQL.Append("VLRUNEMBAL, VLRTOTIPI, VLRTOTSUBS, VLRTOTICMS, VLRDESPFIXAS, VLRDESPVAR, ");
                _SQL.Append("ISS, QTDE) VALUES(");
                // ID and the parent code are plain integers and need neither quoting nor separator
                // conversion.
                _SQL.Append(intIDCdItens.ToString()+", ");
                _SQL.Append(intIDCdCotacao.ToString()+", ");
                _SQL.Append(Global.Dados.dbu.QuotedStr(strCodBarra)+", ");
                _SQL.Append(Global.Dados.dbu.QuotedStr(strDescrNF)+", ");
                // decimal.ToString() with no format adds no group separators, so the only comma it
                // can produce is the decimal one, and the Replace turns 1234,5 into 1234.5.
                _SQL.Append(dblQtdEmbal.ToString().Replace(",",".")+", ");
                _SQL.Append(Global.Dados.dbu.QuotedStr(strUndCompra)+", ");
                _SQL.Append(dblEstoMin.ToString().Replace(",",".")+", ");
                _SQL.Append(dblEstoAtu.ToString().Replace(",",".")+", ");
                _SQL.Append(dblQtdeTotal.ToString().Replace(",",".")+", ");
                // The tax code is an int, so no separator conversion is needed.
                _SQL.Append(intCodTrib.ToString()+", ");
                _SQL.Append(dblAliqICMS.ToString().Replace(",",".")+", ");
                _SQL.Append(dblAliqIPI.ToString().Replace(",",".")+", ");
                _SQL.Append(dblBaseICMS.ToString().Replace(",",".")+", ");
                _SQL.Append(dblBaseICMSUn.ToString().Replace(",",".")+", ");
                _SQL.Append(dblBaseIPI.ToString().Replace(",",".")+", ");
                _SQL.Append(dblBaseSubs.ToString().Replace(",",".")+", ");
                _SQL.Append(dblMargBrut.ToString().Replace(",",".")+", ");
                _SQL.Append(dblMargLiq.ToString().Replace(",",".")+", ");
                _SQL.Append(dblPercDesc.ToString().Replace(",",".")+", ");
                _SQL.Append(dblPercFrete.ToString().Replace(",",".")+", ");
                _SQL.Append(dblPercDespAces.ToString().Replace(",",".")+", ");
                _SQL.Append(dblPercFin.ToString().Replace(",",".")+", ");
                _SQL.Append(dblPercICMSCr.ToString().Replace(",",".")+", ");
                _SQL.Append(dblPercCofins.ToString().Replace(",",".")+", ");
                _SQL.Append(dblPercPis.ToString().Replace(",",".")+", ");
                _SQL.Append(dblPercSegur.ToString().Replace(",",".")+", ");
                _SQL.Append(dblPercSubs.ToString().Replace(",",".")+", ");
                _SQL.Append(dblPercDespFixas.ToString().Replace(",",".")+", ");
                _SQL.Append(dblPercDespVariaveis.ToString().Replace(",",".")+", ");
                _SQL.Append(dblPrecoCusto.ToString().Replace(",",".")+", ");
                _SQL.Append(dblPrecoEfetivo.ToString().Replace(",",".")+", ");
                _SQL.Append(dblPrecoReal.ToString().Replace(",",".")+", ");
                _SQL.Append(dblPrecoVenda.ToString().Replace(",",".")+", ");
                _SQL.Append(Global.Dados.dbu.QuotedStr(strUnidade)+", ");
                _SQL.Append(dblVlrCofins.ToString().Replace(",",".")+", ");
                _SQL.Append(dblVlrDesc.ToString().Replace(",",".")+", ");
                _SQL.Append(dblVlrDespAces.ToString().Replace(",",".")+", ");
                _SQL.Append(dblVlrDespFin.ToString().Replace(",",".")+", ");
                _SQL.Append(dblVlrFrete.ToString().Replace(",",".")+", ");
                _SQL.Append(dblVlrICMS.ToString().Replace(",",".")+", ");
                _SQL.Append(dblVlrICMSCr.ToString().Replace(",",".")+", ");
                _SQL.Append(dblVlrICMSDeb.ToString().Replace(",",".")+", ");
                _SQL.Append(dblVlrIPI.ToString().Replace(",",".")+", ");
                _SQL.Append(dblVlrMargBrut.ToString().Replace(",",".")+", ");
                _SQL.Append(dblVlrPIS.ToString().Replace(",",".")+", ");
                _SQL.Append(dblVlrSegur.ToString().Replace(",",".")+", ");
                _SQL.Append(dblVlrSubs.ToString().Replace(",",".")+", ");
                _SQL.Append(dblVlrTotal.ToString().Replace(",",".")+", ");
                _SQL.Append(dblVlrUnCaixa.ToString().Replace(",",".")+", ");
                _SQL.Append(dblVlrUnEmbal.ToString().Replace(",",".")+", ");
                _SQL.Append(dblVlrTotIPI.ToString().Replace(",",".")+", ");
                _SQL.Append(dblVlrTotSubs.ToString().Replace(",",".")+", ");
                _SQL.Append(dblVlrTotICMS.ToString().Replace(",",".")+", ");
                _SQL.Append(dblVlrDespFixas.ToString().Replace(",",".")+", ");
                _SQL.Append(dblVlrDespVariaveis.ToString().Replace(",",".")+", ");
                // ISS goes in quoted because it holds the text "S" or "N".
                _SQL.Append(Global.Dados.dbu.QuotedStr(strISS)+", ");
                // The last value closes the VALUES list and ends the statement with a semicolon.
                _SQL.Append(dblQtde.ToString().Replace(",",".")+");");
            }
            else if (Item.Status==cls_ClassesAuxiliares.StatusRegistro.srAntigo_Ativo)
            {
                // An item that was loaded but not changed produces an empty statement.
                if (Item.Alterado)
                {
                    _SQL=new StringBuilder();
                    _SQL.Append("UPDATE CDCOTACAOITEM SET ");
                    // CODCOTACAO is rewritten too, with the header code GravaCotacaoItens placed
                    // in IDENF.
                    _SQL.Append("CODCOTACAO = "+intIDCdCotacao.ToString()+", ");
                    _SQL.Append("CODBARRA = "+Global.Dados.dbu.QuotedStr(strCodBarra)+", ");
                    _SQL.Append("DESCRNF = "+Global.Dados.dbu.QuotedStr(strDescrNF)+", ");
                    _SQL.Append("QTDEEMBAL = "+dblQtdEmbal.ToString().Replace(",",".")+", ");
                    _SQL.Append("UNDCOMPRA = "+Global.Dados.dbu.QuotedStr(strUndCompra)+", ");
                    _SQL.Append("ESTOMIN = "+dblEstoMin.ToString().Replace(",",".")+", ");
                    _SQL.Append("ESTOATU = "+dblEstoAtu.ToString().Replace(",",".")+", ");
                    _SQL.Append("QTDETOTAL = "+dblQtdeTotal.ToString().Replace(",",".")+", ");
                    _SQL.Append("CODTRIB = "+intCodTrib.ToString()+", ");
                    _SQL.Append("ALIQICMS = "+dblAliqICMS.ToString().Replace(",",".")+", ");
                    _SQL.Append("ALIQIPI = "+dblAliqIPI.ToString().Replace(",",".")+", ");
                    _SQL.Append("BASEICMS = "+dblBaseICMS.ToString().Replace(",",".")+", ");
                    _SQL.Append("BASEICMSUN = "+dblBaseICMSUn.ToString().Replace(",",".")+", ");
                    _SQL.Append("BASEIPI = "+dblBaseIPI.ToString().Replace(",",".")+", ");
                    _SQL.Append("BASESUBS = "+dblBaseSubs.ToString().Replace(",",".")+", ");
                    _SQL.Append("MARGBRUT = "+dblMargBrut.ToString().Replace(",",".")+", ");
                    _SQL.Append("MARGLIQ = "+dblMargLiq.ToString().Replace(",",".")+", ");
                    _SQL.Append("PERCDESC = "+dblPercDesc.ToString().Replace(",",".")+", ");
                    _SQL.Append("PERCFRETE = "+dblPercFrete.ToString().Replace(",",".")+", ");
                    _SQL.Append("PERCDESPACES = "+dblPercDespAces.ToString().Replace(",",".")+", ");
                    _SQL.Append("PERCFIN = "+dblPercFin.ToString().Replace(",",".")+", ");
                    _SQL.Append("PERCICMSCR = "+dblPercICMSCr.ToString().Replace(",",".")+", ");
                    _SQL.Append("PERCOFINS = "+dblPercCofins.ToString().Replace(",",".")+", ");
                    _SQL.Append("PERCPIS = "+dblPercPis.ToString().Replace(",",".")+", ");
                    _SQL.Append("PERCSEGUR = "+dblPercSegur.ToString().Replace(",",".")+", ");
                    _SQL.Append("PERCSUBS = "+dblPercSubs.ToString().Replace(",",".")+", ");
                    _SQL.Append("PERCDESPFIXAS = "+dblPercDespFixas.ToString().Replace(",",".")+", ");
                    _SQL.Append("PERCDESPVAR = "+dblPercDespVariaveis.ToString().Replace(",",".")+", ");
                    _SQL.Append("PRECOCUSTO = "+dblPrecoCusto.ToString().Replace(",",".")+", ");
                    _SQL.Append("PRECOEFETIVO = "+dblPrecoEfetivo.ToString().Replace(",",".")+", ");
                    _SQL.Append("PRECOREAL = "+dblPrecoReal.ToString().Replace(",",".")+", ");
                    _SQL.Append("PRECOVENDA = "+dblPrecoVenda.ToString().Replace(",",".")+", ");
                    _SQL.Append("UNIDADE = "+Global.Dados.dbu.QuotedStr(strUnidade)+", ");
                    _SQL.Append("VLRCOFINS = "+dblVlrCofins.ToString().Replace(",",".")+", ");
                    _SQL.Append("VLRDESC = "+dblVlrDesc.ToString().Replace(",",".")+", ");
                    _SQL.Append("VLRDESPACES = "+dblVlrDespAces.ToString().Replace(",",".")+", ");
                    _SQL.Append("VLRDESPFIN = "+dblVlrDespFin.ToString().Replace(",",".")+", ");
                    _SQL.Append("VLRFRETE = "+dblVlrFrete.ToString().Replace(",",".")+", ");
                    _SQL.Append("VLRICMS = "+dblVlrICMS.ToString().Replace(",",".")+", ");
                    _SQL.Append("VLRICMSCR = "+dblVlrICMSCr.ToString().Replace(",",".")+", ");
                    _SQL.Append("VLRICMSDEB = "+dblVlrICMSDeb.ToString().Replace(",",".")+", ");
                    _SQL.Append("VLRIPI = "+dblVlrIPI.ToString().Replace(",",".")+", ");
                    _SQL.Append("VLRMARGBRUT = "+dblVlrMargBrut.ToString().Replace(",",".")+", ");
                    _SQL.Append("VLRPIS = "+dblVlrPIS.ToString().Replace(",",".")+", ");
                    _SQL.Append("VLRSEGUR = "+dblVlrSegur.ToString().Replace(",",".")+", ");
                    _SQL.Append("VLRSUBS = "+dblVlrSubs.ToString().Replace(",",".")+", ");
                    _SQL.Append("VLRTOTAL = "+dblVlrTotal.ToString().Replace(",",".")+", ");
                    _SQL.Append("VLRUNCAIXA = "+dblVlrUnCaixa.ToString().Replace(",",".")+", ");
                    _SQL.Append("VLRUNEMBAL = "+dblVlrUnEmbal.ToString().Replace(",",".")+", ");
                    _SQL.Append("VLRTOTIPI = "+dblVlrTotIPI.ToString().Replace(",",".")+", ");
                    _SQL.Append("VLRTOTSUBS = "+dblVlrTotSubs.ToString().Replace(",",".")+", ");
                    _SQL.Append("VLRTOTICMS = "+dblVlrTotICMS.ToString().Replace(",",".")+", ");
                    _SQL.Append("VLRDESPFIXAS = "+dblVlrDespFixas.ToString().Replace(",",".")+", ");
                    _SQL.Append("VLRDESPVAR = "+dblVlrDespVariaveis.ToString().Replace(",",".")+", ");
                    _SQL.Append("ISS = "+Global.Dados.dbu.QuotedStr(strISS)+", ");
                    // QTDE is the last assignment, so it is followed by a space instead of a comma
                    // before WHERE.
                    _SQL.Append("QTDE = "+dblQtde.ToString().Replace(",",".")+" ");
                    // The row is found by IDENFITENS, which CarregaValoresAlteracao filled from
                    // the table's ID.
                    _SQL.Append("WHERE ID = "+Item.ItemNF.IDENFITENS.ToString()+";");
                }
            }
            else if (Item.Status==cls_ClassesAuxiliares.StatusRegistro.srAntigo_Inativo)
            {
                // Deletes by the same ID as the UPDATE. No other column is needed.
                _SQL.Append("DELETE FROM CDCOTACAOITEM WHERE ID = "+Item.ItemNF.IDENFITENS.ToString());
            }
            return _SQL.ToString();
        }

        /// <summary>
        /// Writes every new, changed or removed item of arrItensCotacao under the saved code
        /// _intCodigo, retrying each one up to 101 times and logging each failed attempt.
        /// </summary>
        private void GravaCotacaoItens(int _intCodigo)
        {
            bool _Result=false;
            string _SQL="";
            int _tentativas=0;
            // With an empty array, nothing is written and no progress window opens.
            if (arrItensCotacao.Count>0)
            {
                // Update repaints the form before the progress window appears.
                Update();
                // Sized to the full array, inactive items included, because every item goes
                // through the loop.
                using (Progress _frmProgress=new Progress(arrItensCotacao.Count,"Gravando..."))
                {
                    try
                    {
                        // Visits every item in array order, including srAntigo_Inativo ones, which
                        // produce their DELETE here.
                        foreach (CotacaoItens Item in arrItensCotacao)
                        {
                            // Called once per item, the same pattern AtualizaItensList and
                            // AnalisaCotacao use with their progress windows.
                            _frmProgress.Show();
                            // Reset for each item, so every item gets its own 101 attempts
                            // regardless of how earlier items fared.
                            _Result=false;
                            _tentativas=0;
                            while (!_Result)
                            {
                                if (_tentativas>100){break;}
                                _tentativas++;
                                // The counter has already been incremented when this skips, so an
                                // item with Qtde 0 passes through all its attempts without any
                                // statement being built. It leaves the loop with no write, which
                                // is the exclusion the confirmation message in AtualizaCotacao
                                // announces.
                                if (Item.ItemNF.Qtde==0)
                                {
                                    continue;
                                }
                                // Set on every attempt before the SQL is built. Because _intCodigo
                                // is non-zero here, PreencheSQLItens never falls back to lblCodigo
                                // or the generator for the parent code.
                                Item.ItemNF.IDENF=_intCodigo;
                                _SQL=PreencheSQLItens(Item);
                                // A loaded item that was not changed has nothing to write.
                                if (_SQL==""){break;}

                                // On false, the loop retries. For srNovo items the retry also
                                // draws a new ID.
                                _Result=Global.Dados.db.ToModify(_SQL);
                                if (!_Result)
                                {
                                    string _Cabec="";
                                    // The log entry names the barcode and description, with the
                                    // date and time on separate lines.
                                    _Cabec="Erro gravando o produto: "+Item.ItemNF.CodBarra+" - "+Item.ItemNF.DescrNf+"\n";
                                    _Cabec+="Data: "+DateTime.Now.ToString("dd/MM/yyyy")+"\n";
                                    _Cabec+="Hora: "+DateTime.Now.ToString("HH:mm:ss")+"\n\n\n";
                                    Global.Log.Save(_Cabec);
                                }
                            }
                        }
                    }
                    finally
                    {
                        // In the finally, so the progress window closes even if building or
                        // running a statement throws.
                        _frmProgress.Close();
                    }
                    // Repaints the form once the progress window is gone.
                    Update();                  
                }
            }
        }

        /// <summary>
        /// Counts items with Qtde 0 across the whole array without checking Status, so inactive
        /// items are counted too. Returns true when the count is above 0.
        /// </summary>
        private bool VerificaQtdeZero(out int QtdeProdutosComQtdeZero)
        {
            bool _Result=false;
            QtdeProdutosComQtdeZero=0;
            foreach (CotacaoItens Item in arrItensCotacao)
            {
                if (Item.ItemNF.Qtde==0)
                {
                    _Result=true;
                    // Each zero-quantity item adds one. With items at 0, 5 and 0, the count is 2.
                    QtdeProdutosComQtdeZero=(QtdeProdutosComQtdeZero+1);
                }
            }
            return _Result;
        }

        /// <summary>
        /// Saves the quotation. It first requires a date and at least one list row. It then asks
        /// for confirmation when any item has Qtde 0. The header is written next, and the items are
        /// written and the form closed only when the header returned a non-zero code.
        /// </summary>
        private void AtualizaCotacao()
        {
            if (PodeGravar())
            {
                // Filled by VerificaQtdeZero only when at least one item has Qtde 0.
                int _QtdeZero=0;
                bool _blnPodeGravar=true;
                if (VerificaQtdeZero(out _QtdeZero))
                {
                    string _Msg="";
                    // The singular wording covers a count of 1; this branch only runs when at
                    // least one item is at zero.
                    if (_QtdeZero<2)
                    {
                        _Msg="Existe "+_QtdeZero.ToString()+" produto ";
                    }
                    else
                    {
                        _Msg="Existem "+_QtdeZero.ToString()+" produtos ";
                    }
                    _Msg+="com qtde igual a zero (0).\n";
                    _Msg+="Se você quiser confirmar a inclusão estes produtos serão excluídos da cotação.\n\n";
                    _Msg+="Deseja continuar?";
                    // Declining leaves the form open with nothing written and every item
                    // unchanged.
                    _blnPodeGravar=Msg.Question(_Msg);
                }
                if (_blnPodeGravar)
                {
                    int _CodCotacao=0;
                    // Must run before GravaCotacao, which reads strCodCotacao, strDataCotacao and
                    // strObs.
                    PreencheVariaveis();
                    // The boolean result is not used. Success is judged by the code left in
                    // _CodCotacao.
                    GravaCotacao(out _CodCotacao);
                    // The code stays 0 when the header could not be written. The items are then
                    // not written and the form stays open.
                    if (_CodCotacao!=0)
                    {
                        GravaCotacaoItens(_CodCotacao);
                        // Closes only after the items have been written, so a header failure keeps
                        // the user's edits on screen.
                        Close();
                    }
                }
            }
            else
            {
                string _Msg="";
                // The date test comes first, so with both the date and the items missing only the
                // date message appears.
                if (txtDataCotacao.Text=="")
                {
                    _Msg="A data da cotação é de preenchimento obrigatório. Favor verificar!";
                }
                else if (lstItens.Items.Count==0)
                {
                    _Msg="É necessário a inclusão de pelo menos 1 item para dar prosseguimento à cotação. Favor verificar!";
                }
                Msg.Warning(_Msg);
            }
        }

        /// <summary>
        /// Selects the first row when none is selected, then looks up the item whose
        /// Numero_ItemArray equals the row's Sel text. A warning appears only when no barcode is
        /// found.
        /// </summary>
        private void MostraEstatistica()
        {
            // Stays empty when the list has no rows or no item matches the selected Sel text, and
            // either case leads to the warning.
            string strCodBarra="";
            if (lstItens.Items.Count>0)
            {
                // Focuses the list so the selection made below is visible to the user.
                lstItens.Select();
                if (lstItens.SelectedItems.Count==0)
                {
                    lstItens.Items[0].Focused=true;
                    lstItens.Items[0].Selected=true;
                }
                // The Sel column text, parsed back into the number used to find the item in the
                // array.
                int IDItem=ConvertValue.ToInt(lstItens.SelectedItems[0].Text);
                foreach (CotacaoItens Item in arrItensCotacao)
                {
                    if (Item.ItemNF.Numero_ItemArray==IDItem)
                    {
                        strCodBarra=Item.ItemNF.CodBarra;
                        break;
                    }
                }
            }
            if (strCodBarra=="")
            {
                Msg.Warning("Selecione primeiro um produto antes de visualizar sua estatística!");
            }
        }

        /// <summary>
        /// Tests msg.WParam, the virtual key code, rather than keyData, so modifier keys are
        /// ignored. Ctrl+F3, for example, confirms just like F3. Returning true stops the key from
        /// reaching the focused control.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg,System.Windows.Forms.Keys keyData)
        {
            // Each branch calls the same method as its button or menu item and returns true. F4
            // cancels, F3 confirms, F9 inserts, F11 alters, F10 deletes and F6 shows statistics,
            // matching the help panel.
            if (msg.WParam.ToInt32()==(int)System.Windows.Forms.Keys.F4)
            {
                btnCancelar_Click(this,new EventArgs());
                return true;
            }
            else if (msg.WParam.ToInt32()==(int)System.Windows.Forms.Keys.F3)
            {
                btnConfirmar_Click(this,new EventArgs());
                return true;
            }
            else if (msg.WParam.ToInt32()==(int)System.Windows.Forms.Keys.F9)
            {
                Inserir_Itens();
                return true;
            }
            else if (msg.WParam.ToInt32()==(int)System.Windows.Forms.Keys.F11)
            {
                Alterar_Itens();
                return true;
            }
            else if (msg.WParam.ToInt32()==(int)System.Windows.Forms.Keys.F10)
            {
                ExcluirItem();
                return true;
            }
            else if (msg.WParam.ToInt32()==(int)System.Windows.Forms.Keys.F6)
            {
                MostraEstatistica();
                return true;
            }
            else
            {
                // Any other key, including the Enter handled by the KeyDown handlers of the boxes
                // and the list, goes on to the base class.
                return base.ProcessCmdKey(ref msg,keyData);
            }
        }

        #endregion
        #region Métodos de Tratamento da Lista de Itens
        /// <summary>
        /// Shows "position/total" for the selected row. When reading the selection throws, it
        /// selects the last row and shows "total/total".
        /// </summary>
        private void AtualizaRegistro()
        {
            bool _Err=false;
            try
            {
                // SelectedItems[0] throws when nothing is selected, and the catch turns that case
                // into the fallback below.
                lblRegistro.Text=(lstItens.SelectedItems[0].Index+1).ToString()+"/"+lstItens.Items.Count.ToString();
                lblRegistro.Update();
            }
            catch
            {
                _Err=true;
            }
            if (_Err)
            {
                lstItens.Select();
                // Needs at least one row, since the index used is Count - 1.
                lstItens.Items[(lstItens.Items.Count-1)].Focused=true;
                // The handler is detached while selecting so this selection does not call
                // AtualizaRegistro again through SelectedIndexChanged.
                lstItens.SelectedIndexChanged-=new EventHandler(lstItens_SelectedIndexChanged);
                lstItens.Items[(lstItens.Items.Count-1)].Selected=true;
                lstItens.SelectedIndexChanged+=new EventHandler(lstItens_SelectedIndexChanged);
                // Scrolls so the newly selected last row is on screen.
                lstItens.SelectedItems[0].EnsureVisible();
                lblRegistro.Text=lstItens.Items.Count.ToString()+"/"+lstItens.Items.Count.ToString();
            }
        }
        /// <summary>
        /// Shorthand for a full rebuild. Callers that change which items exist use this one.
        /// </summary>
        private void AtualizaItensList()
        {
            AtualizaItensList(false);
        }
        /// <summary>
        /// With Alterando false, clears the list and rebuilds it with nine columns, replacing the
        /// six set in the designer: Sel, Código, Descrição, Unid., Qtde., Qtd. Embal, Qtd. Total,
        /// Est. Min., Est. Atual. Only srNovo and srAntigo_Ativo items are listed. With Alterando
        /// true, only the selected row's quantity cells and colour are refreshed.
        /// </summary>
        private void AtualizaItensList(bool Alterando)
        {
            // Counts only the rows actually listed, starting at 1.
            int _zebra=1;
            if (!Alterando)
            {
                lstItens.Items.Clear();
                // The columns are cleared as well as the rows, so the nine headers below replace
                // whatever was there, designer columns included.
                lstItens.Columns.Clear();
                // Sel holds Numero_ItemArray. Alterar_Itens, ExcluirItem and MostraEstatistica all
                // find items by this text.
                lstItens.Columns.Add("Sel",35,HorizontalAlignment.Right);
                lstItens.Columns.Add("Código",95,HorizontalAlignment.Right);
                lstItens.Columns.Add("Descrição",240,HorizontalAlignment.Left);
                lstItens.Columns.Add("Unid.",45,HorizontalAlignment.Center);
                lstItens.Columns.Add("Qtde.",65,HorizontalAlignment.Right);
                lstItens.Columns.Add("Qtd. Embal",70,HorizontalAlignment.Right);
                lstItens.Columns.Add("Qtd. Total",65,HorizontalAlignment.Right);
                lstItens.Columns.Add("Est. Min.",65,HorizontalAlignment.Right);
                lstItens.Columns.Add("Est. Atual",65,HorizontalAlignment.Right);
            }

            // The progress window appears only when the whole list is rebuilt.
            using (Progress _frmProgress=new Progress(arrItensCotacao.Count))
            {
                try
                {
                    if (!Alterando)
                    {
                        _frmProgress.Show();
                    }
                    // BeginUpdate holds off repainting until EndUpdate in the finally, so the list
                    // redraws once instead of once per row.
                    lstItens.BeginUpdate();
                    // Reassigned for every item before either branch reads it.
                    decimal dblQtdeTotal=0;
                    foreach (CotacaoItens Item in arrItensCotacao)
                    {
                        if (!Alterando)
                        {
                            _frmProgress.Show();
                        }
                        // Total = Qtde × QtdeEmbal, e.g. 3 packages of 12 gives 36. It is computed
                        // for display only; the item's QtdeTotal is not updated here.
                        dblQtdeTotal=(Item.ItemNF.Qtde*Item.ItemNF.QtdeEmbal);
                        if (!Alterando)
                        {
                            // srAntigo_Inativo items stay in arrItensCotacao for the pending
                            // DELETE but get no row, so the row count can be lower than the array
                            // count.
                            if ((Item.Status==cls_ClassesAuxiliares.StatusRegistro.srNovo)||(Item.Status==cls_ClassesAuxiliares.StatusRegistro.srAntigo_Ativo))
                            {
                                // Eight subitems follow the Sel text: 1 code, 2 description, 3
                                // unit, 4 Qtde, 5 Qtd. Embal, 6 total, 7 minimum and 8 current
                                // stock.
                                string[] _listItem=new string[8];
                                _listItem[0]=Item.ItemNF.CodBarra;
                                _listItem[1]=Item.ItemNF.DescrNf;
                                _listItem[2]=Item.ItemNF.Unidade;
                                // Every quantity uses the mask FNC.RetMascara builds from
                                // DigitsQtde, so display precision follows that parameter.
                                _listItem[3]=Item.ItemNF.Qtde.ToString(FNC.RetMascara(Global.Dados.Param.Geral.DigitsQtde));
                                _listItem[4]=Item.ItemNF.QtdeEmbal.ToString(FNC.RetMascara(Global.Dados.Param.Geral.DigitsQtde));
                                _listItem[5]=dblQtdeTotal.ToString(FNC.RetMascara(Global.Dados.Param.Geral.DigitsQtde));
                                _listItem[6]=Item.EstoMin.ToString(FNC.RetMascara(Global.Dados.Param.Geral.DigitsQtde));
                                _listItem[7]=Item.EstoAtu.ToString(FNC.RetMascara(Global.Dados.Param.Geral.DigitsQtde));
                                // The row text is the sequence number, so it becomes subitem 0 and
                                // the array above starts at subitem 1.
                                ListViewItem lviList=new ListViewItem(Item.ItemNF.Numero_ItemArray.ToString());
                                // Must be false, or the per-subitem BackColor set below is ignored
                                // and the row style is used instead.
                                lviList.UseItemStyleForSubItems=false;
                                // This order sets the indices that the Alterando branch below
                                // relies on: [1] for the barcode and [4], [5], [6] for the
                                // quantities.
                                lviList.SubItems.AddRange(_listItem);
                                // Zebra striping: odd rows get #E8E8E8 and even rows #BECDD5.
                                // _zebra starts at 1, so the first row is the lighter one.
                                double _i=(_zebra%2);
                                if (_i<0){_i=(_i*-1);}
                                if (_i==0)
                                {
                                    for (int x=0;x<=(lviList.SubItems.Count-1);x++)
                                    {
                                        lviList.SubItems[x].BackColor=ColorTranslator.FromHtml("#BECDD5");
                                    }
                                    // The row's own BackColor is the same in both branches. The
                                    // stripe colour comes only from the subitems.
                                    lviList.BackColor=SystemColors.Control;
                                }
                                else
                                {
                                    for (int x=0;x<=(lviList.SubItems.Count-1);x++)
                                    {
                                        lviList.SubItems[x].BackColor=ColorTranslator.FromHtml("#E8E8E8");
                                    }
                                    lviList.BackColor=SystemColors.Control;
                                }
                                // Advances only for listed rows, so stripes alternate on visible
                                // rows even when inactive items sit between them in the array.
                                _zebra++;
                                lstItens.Items.Add(lviList);
                            }
                        }
                        else
                        {
                            // The selected row is matched by the barcode in subitem 1, since
                            // subitem 0 holds the sequence number. Only the first match is
                            // updated.
                            if (Item.ItemNF.CodBarra==lstItens.SelectedItems[0].SubItems[1].Text)
                            {
                                // Subitems 4, 5 and 6 are Qtde, Qtd. Embal and Qtd. Total in the
                                // layout built by the full rebuild.
                                lstItens.SelectedItems[0].SubItems[4].Text=Item.ItemNF.Qtde.ToString(FNC.RetMascara(Global.Dados.Param.Geral.DigitsQtde));
                                lstItens.SelectedItems[0].SubItems[5].Text=Item.ItemNF.QtdeEmbal.ToString(FNC.RetMascara(Global.Dados.Param.Geral.DigitsQtde));
                                lstItens.SelectedItems[0].SubItems[6].Text=dblQtdeTotal.ToString(FNC.RetMascara(Global.Dados.Param.Geral.DigitsQtde));
                                // Sets both the row colour and each subitem's colour, since
                                // UseItemStyleForSubItems is false for these rows.
                                for (int x=0;x<=(lstItens.SelectedItems[0].SubItems.Count-1);x++)
                                {
                                    // Rows with a quantity entered are drawn in blue; rows still
                                    // at 0 are drawn in black.
                                    if (Item.ItemNF.Qtde==0)
                                    {
                                        lstItens.SelectedItems[0].ForeColor=System.Drawing.Color.Black;
                                        lstItens.SelectedItems[0].SubItems[x].ForeColor=System.Drawing.Color.Black;
                                    }
                                    else
                                    {
                                        lstItens.SelectedItems[0].ForeColor=System.Drawing.Color.Blue;
                                        lstItens.SelectedItems[0].SubItems[x].ForeColor=System.Drawing.Color.Blue;
                                    }
                                }
                                // Stops at the first item with this barcode, even if a later item
                                // shares it.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    // Closes the progress window and ends the update even if filling a row throws.
                    _frmProgress.Close();
                    lstItens.EndUpdate();
                }
            }
        }
        /// <summary>
        /// Copies an entry item into a new srNovo quotation item. The minimum stock is read from
        /// CDPRODUTOS. The current stock is read from CDESTOQUE for the configured stock type when
        /// IdCdTipoEstoque is above 0, and from CDPRODUTOS otherwise.
        /// </summary>
        private CotacaoItens ConverteParaCotacaoItem(cls_ItensEntrada Item)
        {
            CotacaoItens _result=new CotacaoItens();
            // srNovo makes the next save issue an INSERT for this item with a freshly generated
            // ID.
            _result.Status=cls_ClassesAuxiliares.StatusRegistro.srNovo;
            // One scalar query per item, keyed by the quoted barcode.
            _result.EstoMin=Global.Dados.db.SQL("SELECT ESTOMIN FROM CDPRODUTOS WHERE CODBARRA = "+Global.Dados.dbu.QuotedStr(Item.ItemNF.CodBarra)).ToDecimal();
            if (Global.Dados.Param.Compras.IdCdTipoEstoque>0)
            {
                _result.EstoAtu=Global.Dados.db.SQL("SELECT E.QTDE FROM CDESTOQUE E WHERE E.CODBARRA = "+
                    Global.Dados.dbu.QuotedStr(Item.ItemNF.CodBarra)+" AND E.IDCDTIPOESTOQUE = "+Global.Dados.Param.Compras.IdCdTipoEstoque.ToString()).ToDecimal();
            }
            else
            {
                _result.EstoAtu=Global.Dados.db.SQL("SELECT ESTOATU FROM CDPRODUTOS WHERE CODBARRA = "+Global.Dados.dbu.QuotedStr(Item.ItemNF.CodBarra)).ToDecimal();
            }
            // Copied from the entry item as they are. For new items, GravaCotacaoItens overwrites
            // IDENF before saving and PreencheSQLItens ignores IDENFITENS for srNovo.
            _result.ItemNF.IDENFITENS=Item.ItemNF.IDENFITENS;
            _result.ItemNF.IDENF=Item.ItemNF.IDENF;
            _result.ItemNF.AliqICMS=Item.ItemNF.AliqICMS;
            _result.ItemNF.AliqIPI=Item.ItemNF.AliqIPI;
            _result.ItemNF.BaseICMS=Item.ItemNF.BaseICMS;
            _result.ItemNF.BaseICMSUn=Item.ItemNF.BaseICMSUn;
            _result.ItemNF.BaseIPI=Item.ItemNF.BaseIPI;
            _result.ItemNF.BaseSubs=Item.ItemNF.BaseSubs;
            _result.ItemNF.CodBarra=Item.ItemNF.CodBarra;
            // CodProdForn, intIDOrigemItem, QtdeBonif, QtdeEmbalAnterior, strOrigemItem,
            // VlrLiquido and VlrTotBonif are kept in memory, but PreencheSQLItens writes none of
            // them.
            _result.ItemNF.CodProdForn=Item.ItemNF.CodProdForn;
            _result.ItemNF.DescrNf=Item.ItemNF.DescrNf;
            _result.ItemNF.intIDOrigemItem=Item.ItemNF.intIDOrigemItem;
            _result.ItemNF.MargBrut=Item.ItemNF.MargBrut;
            _result.ItemNF.MargLiq=Item.ItemNF.MargLiq;
            // Keeps the number Inserir_Itens drew from NumItem, which becomes this item's Sel
            // text.
            _result.ItemNF.Numero_ItemArray=Item.ItemNF.Numero_ItemArray;
            _result.ItemNF.PercDesc=Item.ItemNF.PercDesc;
            _result.ItemNF.PercDespAces=Item.ItemNF.PercDespAces;
            _result.ItemNF.PercDespFixas=Item.ItemNF.PercDespFixas;
            _result.ItemNF.PercDespVariaveis=Item.ItemNF.PercDespVariaveis;
            _result.ItemNF.PercFin=Item.ItemNF.PercFin;
            _result.ItemNF.PercFrete=Item.ItemNF.PercFrete;
            _result.ItemNF.PercICMSCr=Item.ItemNF.PercICMSCr;
            _result.ItemNF.PerCofins=Item.ItemNF.PerCofins;
            _result.ItemNF.PercPIS=Item.ItemNF.PercPIS;
            _result.ItemNF.PercSegur=Item.ItemNF.PercSegur;
            _result.ItemNF.PercSubs=Item.ItemNF.PercSubs;
            _result.ItemNF.PrecoCusto=Item.ItemNF.PrecoCusto;
            _result.ItemNF.PrecoEfetivo=Item.ItemNF.PrecoEfetivo;
            _result.ItemNF.PrecoReal=Item.ItemNF.PrecoReal;
            _result.ItemNF.PrecoVenda=Item.ItemNF.PrecoVenda;
            _result.ItemNF.Qtde=Item.ItemNF.Qtde;
            _result.ItemNF.QtdeBonif=Item.ItemNF.QtdeBonif;
            _result.ItemNF.QtdeEmbal=Item.ItemNF.QtdeEmbal;
            _result.ItemNF.QtdeEmbalAnterior=Item.ItemNF.QtdeEmbalAnterior;
            _result.ItemNF.QtdeTotal=Item.ItemNF.QtdeTotal;
            _result.ItemNF.Servico=Item.ItemNF.Servico;
            _result.ItemNF.strOrigemItem=Item.ItemNF.strOrigemItem;
            _result.ItemNF.Tributacao_Item.CodTributacaoAnterior=Item.ItemNF.Tributacao_Item.CodTributacaoAnterior;
            _result.ItemNF.Tributacao_Item.CodTributacaoAtual=Item.ItemNF.Tributacao_Item.CodTributacaoAtual;
            _result.ItemNF.Tributacao_Item.PercentualReducaoAnterior=Item.ItemNF.Tributacao_Item.PercentualReducaoAnterior;
            _result.ItemNF.Tributacao_Item.PercentualReducaoAtual=Item.ItemNF.Tributacao_Item.PercentualReducaoAtual;
            _result.ItemNF.Unidade=Item.ItemNF.Unidade;
            _result.ItemNF.UnidadeCmp=Item.ItemNF.UnidadeCmp;
            _result.ItemNF.VlrCofins=Item.ItemNF.VlrCofins;
            _result.ItemNF.VlrDesc=Item.ItemNF.VlrDesc;
            _result.ItemNF.VlrDespAces=Item.ItemNF.VlrDespAces;
            _result.ItemNF.VlrDespFin=Item.ItemNF.VlrDespFin;
            _result.ItemNF.VlrDespFixas=Item.ItemNF.VlrDespFixas;
            _result.ItemNF.VlrDespVariaveis=Item.ItemNF.VlrDespVariaveis;
            _result.ItemNF.VlrFrete=Item.ItemNF.VlrFrete;
            _result.ItemNF.VlrICMS=Item.ItemNF.VlrICMS;
            _result.ItemNF.VlrICMSCr=Item.ItemNF.VlrICMSCr;
            _result.ItemNF.VlrICMSDeb=Item.ItemNF.VlrICMSDeb;
            _result.ItemNF.VlrIPI=Item.ItemNF.VlrIPI;
            _result.ItemNF.VlrLiquido=Item.ItemNF.VlrLiquido;
            _result.ItemNF.VlrMargBrut=Item.ItemNF.VlrMargBrut;
            _result.ItemNF.VlrPIS=Item.ItemNF.VlrPIS;
            _result.ItemNF.VlrSegur=Item.ItemNF.VlrSegur;
            _result.ItemNF.VlrSubs=Item.ItemNF.VlrSubs;
            _result.ItemNF.VlrTotal=Item.ItemNF.VlrTotal;
            _result.ItemNF.VlrTotBonif=Item.ItemNF.VlrTotBonif;
            _result.ItemNF.VlrTotICMS=Item.ItemNF.VlrTotICMS;
            _result.ItemNF.VlrTotIPI=Item.ItemNF.VlrTotIPI;
            _result.ItemNF.VlrTotSubs=Item.ItemNF.VlrTotSubs;
            _result.ItemNF.VlrUnCaixa=Item.ItemNF.VlrUnCaixa;
            _result.ItemNF.VlrUnEmbal=Item.ItemNF.VlrUnEmbal;
            // An empty purchase unit falls back to the product's UNDCOMPRA and then to the sale
            // unit, so it is never left empty when Unidade is set.
            if (_result.ItemNF.UnidadeCmp=="")
            {
                // Looked up only when the editor left the purchase unit empty.
                _result.ItemNF.UnidadeCmp=Global.Dados.db.SQL("SELECT UNDCOMPRA FROM CDPRODUTOS WHERE CODBARRA = "+Global.Dados.dbu.QuotedStr(_result.ItemNF.CodBarra)).ToString();
                if (_result.ItemNF.UnidadeCmp=="")
                {
                    _result.ItemNF.UnidadeCmp=_result.ItemNF.Unidade;
                }
            }
            return _result;
        }

        /// <summary>
        /// Copies the values confirmed in the item editor into a quotation item.
        /// </summary>
        private void CarregaItemEntrada(mdfEntradaItens _frmItem,ItemEntrada _ItemNF)
        {
            // Writes into the given object in place. For Alterar_Itens, that means the item
            // already in arrItensCotacao changes directly, with no copy made.
            _ItemNF.CodBarra=_frmItem.strCodBarra;
            _ItemNF.DescrNf=_frmItem.strDescricaoNF;
            _ItemNF.Unidade=_frmItem.strUnidade;
            _ItemNF.UnidadeCmp=_frmItem.strUndCompra;
            _ItemNF.CodProdForn=_frmItem.strCodProdForn;
            _ItemNF.Servico=_frmItem.blnProdServico;
            _ItemNF.Tributacao_Item=_frmItem.Tributacao;
            _ItemNF.IcmsDeb=_frmItem.IcmsDebito;
            _ItemNF.AliqICMS=_frmItem.PercAliqICMS;
            _ItemNF.Qtde=_frmItem.Qtde;
            _ItemNF.QtdeEmbal=_frmItem.QtdeEmbal;
            _ItemNF.QtdeTotal=_frmItem.QtdeTotal;
            _ItemNF.QtdeBonif=_frmItem.QtdeBonificada;
            _ItemNF.QtdeEmbalAnterior=_frmItem.QtdeEmbalAnterior;
            _ItemNF.VlrUnCaixa=_frmItem.VlrUnCaixa;
            _ItemNF.VlrTotal=_frmItem.vlrTotal;
            _ItemNF.VlrTotalCaixa=_frmItem.vlrTotalCaixa;
            _ItemNF.VlrUnEmbal=_frmItem.vlrUnEmbal;
            _ItemNF.VlrLiquido=_frmItem.vlrLiquido;
            _ItemNF.PercDesc=_frmItem.PercDesc;
            _ItemNF.VlrDesc=_frmItem.vlrDesc;
            _ItemNF.BaseICMS=_frmItem.vlrBaseICMS;
            _ItemNF.BaseICMSUn=_frmItem.vlrBaseICMSUn;
            _ItemNF.VlrICMS=_frmItem.VlrICMS;
            _ItemNF.VlrTotICMS=_frmItem.VlrTotalICMS;
            _ItemNF.PercICMSCr=_frmItem.PercICMSCredito;
            _ItemNF.VlrICMSCr=_frmItem.VlrICMSCredito;
            _ItemNF.PercSubs=_frmItem.PercSubstituicao;
            _ItemNF.VlrSubs=_frmItem.vlrSubstituicao;
            _ItemNF.VlrTotSubs=_frmItem.VlrTotalSubstituicao;
            _ItemNF.PercFrete=_frmItem.PercFrete;
            _ItemNF.VlrFrete=_frmItem.vlrFrete;
            _ItemNF.AliqIPI=_frmItem.PercIPI;
            _ItemNF.VlrIPI=_frmItem.VlrIPI;
            _ItemNF.VlrTotIPI=_frmItem.VlrTotalIPI;
            _ItemNF.PercSegur=_frmItem.PercSeguro;
            _ItemNF.VlrSegur=_frmItem.VlrSeguro;
            _ItemNF.PercFin=_frmItem.PercFinanceiro;
            _ItemNF.VlrDespFin=_frmItem.VlrFinanceiro;
            _ItemNF.PercDespAces=_frmItem.PercAcessorias;
            _ItemNF.VlrDespAces=_frmItem.VlrAcessorias;
            _ItemNF.PrecoCusto=_frmItem.VlrPrecoCusto;
            _ItemNF.PrecoReal=_frmItem.VlrPrecoReal;
            _ItemNF.MargBrut=_frmItem.PercMargemBruta;
            _ItemNF.VlrMargBrut=_frmItem.VlrMargemBruta;
            _ItemNF.PrecoVenda=_frmItem.VlrPrecoVenda;
            _ItemNF.VlrICMSDeb=_frmItem.VlrICMSDebito;
            _ItemNF.PercPIS=_frmItem.PercPIS;
            _ItemNF.VlrPIS=_frmItem.VlrPIS;
            _ItemNF.PerCofins=_frmItem.PercCofins;
            // Both the PerCofins and PercCofins fields get the editor's PercCofins, so whichever
            // field is read later holds the same value.
            _ItemNF.PercCofins=_frmItem.PercCofins;
            _ItemNF.VlrCofins=_frmItem.VlrCofins;
            _ItemNF.PercDespFixas=_frmItem.PercDespFixas;
            _ItemNF.VlrDespFixas=_frmItem.VlrDespFixas;
            _ItemNF.PercDespVariaveis=_frmItem.PercDespVariaveis;
            _ItemNF.VlrDespVariaveis=_frmItem.VlrDespVariaveis;
            _ItemNF.PrecoEfetivo=_frmItem.VlrPrecoEfetivo;
            // MargLiq takes the editor's VlrMargemLiquida, the last of the values copied back.
            _ItemNF.MargLiq=_frmItem.VlrMargemLiquida;
        }

        /// <summary>
        /// Opens the item editor in "IncCot" mode for a new product. The barcodes already in the
        /// quotation go with it, so a repeated product is refused there.
        /// </summary>
        private void Inserir_Itens()
        {
            // Collects the barcodes of every array item, inactive ones included, so a product
            // removed but not yet saved cannot be added again.
            List<string> _ItensIncluidos=new List<string>();
            foreach (CotacaoItens Item in arrItensCotacao)
            {
                _ItensIncluidos.Add(Item.ItemNF.CodBarra);
            }
            using (mdfEntradaItens _frmItem=new mdfEntradaItens())
            {
                _frmItem.strQuemChamou="IncCot";
                _frmItem.ItensIncluidos=_ItensIncluidos;
                // Modal. Nothing below runs until the editor closes.
                _frmItem.ShowDialog();
                // Only a confirmed editor adds an item. Closing it any other way leaves the
                // quotation unchanged.
                if (_frmItem.blnConfirmouItem)
                {
                    cls_ItensEntrada _item=new cls_ItensEntrada();
                    CarregaItemEntrada(_frmItem,_item.ItemNF);
                    // Continues the numbering after the loaded, analysed or renumbered items, so
                    // the new Sel text is unique.
                    _item.ItemNF.Numero_ItemArray=NumItem++;
                    arrItensCotacao.Add(ConverteParaCotacaoItem(_item));
                    // A full rebuild, because a new row has to be inserted and the stripes
                    // recoloured.
                    AtualizaItensList();
                }
            }
        }

        /// <summary>
        /// Opens the item editor in "IncCot" mode for the selected row, or the first one when none
        /// is selected. A confirmed change is marked Alterado so that saving updates the row.
        /// </summary>
        private void Alterar_Itens()
        {
            // With no rows there is nothing to edit, so the method returns without a message.
            if (lstItens.Items.Count==0){return;}
            if (lstItens.SelectedItems.Count==0){lstItens.Items[0].Selected=true;}
            CotacaoItens _Item=null;
            List<string> _OutrosItens=new List<string>();
            foreach (CotacaoItens Item in arrItensCotacao)
            {
                // Matches the array item by the selected row's Sel text. Every other item,
                // inactive ones included, goes into the barcode list the editor uses to refuse
                // duplicates.
                if (Item.ItemNF.Numero_ItemArray.ToString()==lstItens.SelectedItems[0].Text)
                {
                    _Item=Item;
                }
                else
                {
                    _OutrosItens.Add(Item.ItemNF.CodBarra);
                }
            }
            // Returns silently when no array item carries the selected Sel number.
            if (_Item==null){return;}
            using (mdfEntradaItens _frmItem=new mdfEntradaItens())
            {
                _frmItem.strQuemChamou="IncCot";
                // Puts the editor in alter mode for an existing item instead of a new one.
                _frmItem.blnIncluindo=false;
                _frmItem.ItensIncluidos=_OutrosItens;
                // Only these values are handed to the editor. CarregaItemEntrada then rewrites the
                // whole ItemNF from what the editor returns.
                _frmItem.strCodBarra=_Item.ItemNF.CodBarra;
                _frmItem.strCodProdForn=_Item.ItemNF.CodProdForn;
                _frmItem.Tributacao=_Item.ItemNF.Tributacao_Item;
                _frmItem.IcmsDebito=_Item.ItemNF.IcmsDeb;
                _frmItem.Qtde=_Item.ItemNF.Qtde;
                _frmItem.QtdeEmbal=_Item.ItemNF.QtdeEmbal;
                _frmItem.QtdeTotal=_Item.ItemNF.QtdeTotal;
                _frmItem.VlrUnCaixa=_Item.ItemNF.VlrUnCaixa;
                _frmItem.PercDesc=_Item.ItemNF.PercDesc;
                _frmItem.vlrDesc=_Item.ItemNF.VlrDesc;
                _frmItem.PercICMSCredito=_Item.ItemNF.PercICMSCr;
                _frmItem.PercSubstituicao=_Item.ItemNF.PercSubs;
                _frmItem.vlrSubstituicao=_Item.ItemNF.VlrSubs;
                _frmItem.PercFrete=_Item.ItemNF.PercFrete;
                _frmItem.vlrFrete=_Item.ItemNF.VlrFrete;
                _frmItem.PercIPI=_Item.ItemNF.AliqIPI;
                _frmItem.VlrIPI=_Item.ItemNF.VlrIPI;
                _frmItem.PercSeguro=_Item.ItemNF.PercSegur;
                _frmItem.VlrSeguro=_Item.ItemNF.VlrSegur;
                _frmItem.PercFinanceiro=_Item.ItemNF.PercFin;
                _frmItem.VlrFinanceiro=_Item.ItemNF.VlrDespFin;
                _frmItem.PercAcessorias=_Item.ItemNF.PercDespAces;
                _frmItem.VlrAcessorias=_Item.ItemNF.VlrDespAces;
                _frmItem.PercMargemBruta=_Item.ItemNF.MargBrut;
                _frmItem.VlrPrecoVenda=_Item.ItemNF.PrecoVenda;
                _frmItem.PercPIS=_Item.ItemNF.PercPIS;
                _frmItem.PercCofins=_Item.ItemNF.PerCofins;
                _frmItem.ShowDialog();
                if (_frmItem.blnConfirmouItem)
                {
                    // Compared before CarregaItemEntrada overwrites the barcode. Afterwards both
                    // values would be equal.
                    bool _MesmoProduto=(_frmItem.strCodBarra==_Item.ItemNF.CodBarra);
                    CarregaItemEntrada(_frmItem,_Item.ItemNF);
                    // Keeps the item's own CodBarra in step with ItemNF.CodBarra.
                    _Item.CodBarra=_Item.ItemNF.CodBarra;
                    // Also set on srNovo items. PreencheSQLItens reads Alterado only for
                    // srAntigo_Ativo, so new items are still inserted.
                    _Item.Alterado=true;
                    // With the same product, only the selected row is refreshed. A changed barcode
                    // needs a full rebuild, because the partial refresh finds the row by the old
                    // barcode shown in column 1.
                    AtualizaItensList(_MesmoProduto);
                }
            }
        }

        /// <summary>
        /// Removes the selected row's item, or the last row's item when nothing is selected, in
        /// which case the prompt names the last item. An item never saved is dropped from the
        /// array. A saved item is kept as srAntigo_Inativo, so the next save issues its DELETE.
        /// Afterwards every item in the array is renumbered from 1, inactive ones included, and the
        /// list is rebuilt.
        /// </summary>
        private void ExcluirItem()
        {
            string _Msg="Confirma excluir o item?";
            // Focuses the list so that the selection made or kept here is the one the user sees.
            if (!lstItens.Focused){lstItens.Select();}
            if (lstItens.SelectedItems.Count==0)
            {
                _Msg="Confirma excluir o último item?";
                // Guarded by the row count, because indexing Count - 1 on an empty list would
                // fail.
                if (lstItens.Items.Count>0){lstItens.Items[(lstItens.Items.Count-1)].Selected=true;}
            }
            if (lstItens.Items.Count>0)
            {
                if (Msg.Question(_Msg))
                {
                    foreach (CotacaoItens Item in arrItensCotacao)
                    {
                        // Finds the array item whose number matches the selected Sel text. Only
                        // the first match is changed.
                        if (Item.ItemNF.Numero_ItemArray.ToString()==lstItens.SelectedItems[0].Text)
                        {
                            if (Item.Status==cls_ClassesAuxiliares.StatusRegistro.srNovo)
                            {
                                // The break right after Remove is required. Continuing the foreach
                                // over a list that was just modified would throw
                                // InvalidOperationException.
                                arrItensCotacao.Remove(Item);
                            }
                            else
                            {
                                // The item stays in the array so GravaCotacaoItens can issue its
                                // DELETE, but it no longer gets a row.
                                Item.Status=cls_ClassesAuxiliares.StatusRegistro.srAntigo_Inativo;
                                Item.ItemNF.Numero_ItemArray=-1;
                            }
                            break;
                        }
                    }

                    // After renumbering n items NumItem becomes n + 1, so later inserts continue
                    // the sequence.
                    NumItem=1;
                    // Inactive items are numbered too but get no row, so the Sel numbers shown can
                    // skip. With items 1, 2 (inactive) and 3, the rows show Sel 1 and 3.
                    foreach (CotacaoItens Item in arrItensCotacao)
                    {
                        Item.ItemNF.Numero_ItemArray=NumItem++;
                    }

                    AtualizaItensList();
                }
            }
        }

        #endregion
        #region Métodos de Tratamento de Eventos da Janela

        #region txtObs

        /// <summary>
        /// The yellowish Info colour marks the box being edited, and txtObs_Leave restores Window.
        /// </summary>
        private void txtObs_Enter(object sender,EventArgs e)
        {
            txtObs.BackColor=System.Drawing.SystemColors.Info;
        }

        /// <summary>
        /// Trims the text and keeps indices 0 to 400, so at most 401 characters remain; a
        /// 450-character text is cut to 401.
        /// </summary>
        private void FormataObservacao()
        {
            // Trimming first means leading and trailing spaces do not count toward the limit.
            string _texto=txtObs.Text.Trim();
            string result=string.Empty;
            // Starts at -1 so the first character gets index 0 after the increment.
            int cont=-1;
            foreach (char c in _texto)
            {
                cont++;
                // txtObs.MaxLength is 400 for typing, so this cut only shortens text placed in the
                // box by code, such as a longer OBS loaded from the database.
                if (cont>400){break;}
                result+=Convert.ToString(c);
            }
            // The trimmed and cut text replaces the box content, so PreencheVariaveis later quotes
            // this value.
            txtObs.Text=result;
        }

        private void txtObs_Leave(object sender,EventArgs e)
        {
            txtObs.BackColor=System.Drawing.SystemColors.Window;
            FormataObservacao();
        }

        /// <summary>
        /// Enter moves to Confirmar instead of inserting a line break in the multiline box.
        /// </summary>
        private void txtObs_KeyDown(object sender,System.Windows.Forms.KeyEventArgs e)
        {
            // Handled is set so the multiline box does not add a line break.
            if (e.KeyCode==System.Windows.Forms.Keys.Return)
            {
                e.Handled=true;
                btnConfirmar.Select();
            }
        }
        #endregion

        #region AnaliseCotacao

        /// <summary>
        /// Adds to the quotation the products matching the chosen stock conditions: MZ is stock
        /// below zero, IZ is stock equal to zero, MM is stock below the minimum. When
        /// IdCdTipoEstoque is above 0 the stock comes from CDESTOQUE.QTDE through the join.
        /// Otherwise it comes from CDPRODUTOS.ESTOATU. With all three flags false nothing is
        /// queried. New items start with Qtde 0 and continue the numbering from NumItem.
        /// </summary>
        private void AnalisaCotacao(bool MZ,bool IZ,bool MM)
        {

            // The non-short-circuit | gives the same result as || on these bools. With all three
            // flags false, no query runs.
            if (MZ|IZ|MM)
            {
                // QTDEMBAL is the product table's column name, read back under that name when each
                // item is built.
                string _SQLPAC="SELECT P.CODBARRA, P.UNIDADE, P.QTDEMBAL, ";
                if (Global.Dados.Param.Compras.IdCdTipoEstoque>0)
                {
                    // With a stock type configured, E.QTDE replaces P.ESTOATU and is read back as
                    // "QTDE".
                    _SQLPAC+="E.QTDE, ";
                }
                else
                {
                    _SQLPAC+="P.ESTOATU, ";
                }
                _SQLPAC+="P.ESTOMIN, P.DESCRNF FROM CDPRODUTOS P ";
                if (Global.Dados.Param.Compras.IdCdTipoEstoque>0)
                {
                    // INNER JOIN, so products with no CDESTOQUE row for the configured stock type
                    // are not returned.
                    _SQLPAC+="INNER JOIN CDESTOQUE E ON P.CODBARRA = E.CODBARRA AND E.IDCDTIPOESTOQUE = "+Global.Dados.Param.Compras.IdCdTipoEstoque.ToString()+" ";
                }
                // AsDataset replaces this object below, and the finally disposes whichever DataSet
                // _ds then holds.
                DataSet _ds=new DataSet();
                try
                {
                    if (Global.Dados.Param.Compras.IdCdTipoEstoque>0)
                    {
                        // On these bool flags & and && give the same result. Each of the seven
                        // non-empty flag combinations has its own WHERE clause, in the same order
                        // in both branches.
                        if (MZ&&!IZ&&!MM)
                        {
                            _SQLPAC+="WHERE E.QTDE < 0";
                        }
                        else if (MZ&IZ&&!MM)
                        {
                            // MZ with IZ and no MM means stock at or below zero: -3 and 0 are
                            // included, 2 is not.
                            _SQLPAC+="WHERE E.QTDE <= 0";
                        }
                        else if (MZ&IZ&MM)
                        {
                            // With all three flags set, a single "<= 0 OR < ESTOMIN" covers every
                            // case.
                            _SQLPAC+="WHERE E.QTDE <= 0 OR E.QTDE < ESTOMIN";
                        }
                        else if (MZ&&!IZ&MM)
                        {
                            // When MM is combined without IZ, the minimum test also requires stock
                            // above 0, so zero stock stays out. With ESTOMIN 5: stock -2 is
                            // included, 0 is excluded, 3 is included.
                            _SQLPAC+="WHERE (E.QTDE < 0) OR (E.QTDE > 0 AND E.QTDE < ESTOMIN)";
                        }
                        else if (!MZ&IZ&MM)
                        {
                            _SQLPAC+="WHERE E.QTDE = 0 OR (E.QTDE > 0 AND E.QTDE < ESTOMIN)";
                        }
                        else if (!MZ&&!IZ&MM)
                        {
                            // MM alone takes only positive stock below the minimum. With ESTOMIN
                            // 5, stock 0 and stock -1 are both left out.
                            _SQLPAC+="WHERE E.QTDE > 0 AND E.QTDE < ESTOMIN";
                        }
                        else if (!MZ&IZ&&!MM)
                        {
                            // IZ alone keeps only items whose stock is exactly 0.
                            _SQLPAC+="WHERE E.QTDE = 0";
                        }
                    }
                    else
                    {
                        // The same seven cases as above, tested against CDPRODUTOS.ESTOATU instead
                        // of the joined CDESTOQUE quantity.
                        if (MZ&&!IZ&&!MM)
                        {
                            _SQLPAC+="WHERE P.ESTOATU < 0";
                        }
                        else if (MZ&IZ&&!MM)
                        {
                            _SQLPAC+="WHERE P.ESTOATU <= 0";
                        }
                        else if (MZ&IZ&MM)
                        {
                            // Same condition as the joined branch: zero or negative stock, or any
                            // stock below ESTOMIN.
                            _SQLPAC+="WHERE P.ESTOATU <= 0 OR P.ESTOATU < ESTOMIN";
                        }
                        else if (MZ&&!IZ&MM)
                        {
                            _SQLPAC+="WHERE (P.ESTOATU < 0) OR (P.ESTOATU > 0 AND P.ESTOATU < ESTOMIN)";
                        }
                        else if (!MZ&IZ&MM)
                        {
                            // Zero stock, or positive stock below the minimum. Negative stock is
                            // left out because MZ is off.
                            _SQLPAC+="WHERE P.ESTOATU = 0 OR (P.ESTOATU > 0 AND P.ESTOATU < ESTOMIN)";
                        }
                        else if (!MZ&&!IZ&MM)
                        {
                            _SQLPAC+="WHERE P.ESTOATU > 0 AND P.ESTOATU < ESTOMIN";
                        }
                        else if (!MZ&IZ&&!MM)
                        {
                            _SQLPAC+="WHERE P.ESTOATU = 0";
                        }
                    }
                    // Products are listed in description order, which is also the initial row
                    // order.
                    _SQLPAC+=" ORDER BY P.DESCRICAO ";
                    _ds=Global.Dados.db.AsDataset(_SQLPAC);
                    // Checks for a result, a table and at least one row. An empty result adds
                    // nothing and leaves the list as it was.
                    if (_ds!=null&&_ds.Tables.Count>0&&_ds.Tables[0].Rows.Count>0)
                    {
                        // Repaints the form before the progress window appears.
                        Update();
                        using (Progress _frmProgress=new Progress(_ds.Tables[0].Rows.Count))
                        {
                            try
                            {
                                for (int i=0;i<=(_ds.Tables[0].Rows.Count-1);i++)
                                {
                                    _frmProgress.Show();
                                    CotacaoItens _item=new CotacaoItens();
                                    // Continues from NumItem, so the analysed items follow any
                                    // already in the array.
                                    _item.ItemNF.Numero_ItemArray=NumItem++;
                                    _item.ItemNF.CodBarra=ConvertValue.ToString("CODBARRA",i,_ds);
                                    _item.ItemNF.Unidade=ConvertValue.ToString("UNIDADE",i,_ds);
                                    // The purchase unit starts equal to the sale unit, since the
                                    // query reads no purchase unit.
                                    _item.ItemNF.UnidadeCmp=_item.ItemNF.Unidade;
                                    _item.CodBarra=ConvertValue.ToString("CODBARRA",i,_ds);
                                    _item.ItemNF.DescrNf=ConvertValue.ToString("DESCRNF",i,_ds);
                                    _item.ItemNF.QtdeEmbal=ConvertValue.ToDecimal("QTDEMBAL",i,_ds);
                                    _item.ItemNF.Qtde=0;
                                    // The total starts at one package, QtdeEmbal, even though Qtde
                                    // is 0. The list shows Qtde × QtdeEmbal instead.
                                    _item.ItemNF.QtdeTotal=_item.ItemNF.QtdeEmbal;
                                    // Minimum and current stock come from this query, so the list
                                    // shows the figures that made the product match.
                                    _item.EstoMin=ConvertValue.ToDecimal("ESTOMIN",i,_ds);
                                    if (Global.Dados.Param.Compras.IdCdTipoEstoque>0)
                                    {
                                        _item.EstoAtu=ConvertValue.ToDecimal("QTDE",i,_ds);
                                    }
                                    else
                                    {
                                        _item.EstoAtu=ConvertValue.ToDecimal("ESTOATU",i,_ds);
                                    }
                                    // Appended without a duplicate check. Each product appears
                                    // once per run of the query.
                                    arrItensCotacao.Add(_item);
                                }
                            }
                            finally
                            {
                                _frmProgress.Close();
                            }
                            Update();
                            // A full rebuild, so every analysed item gets a row and zebra
                            // striping.
                            AtualizaItensList();
                            // Selecting the first row fires SelectedIndexChanged, which sets
                            // lblRegistro to "1/n". The next line then overwrites it with "0/n".
                            lstItens.Items[0].Focused=true;
                            lstItens.Items[0].Selected=true;
                            lstItens.Items[0].EnsureVisible();
                            // Counts the whole array, so any item already there before the
                            // analysis is included in the total.
                            lblRegistro.Text="0/"+arrItensCotacao.Count.ToString();                            
                        }
                    }
                }
                finally
                {
                    if (_ds!=null)
                    {
                        // Disposes the query's DataSet whether the loop finished or threw.
                        _ds.Dispose();
                    }
                }
            }
        }

        #endregion

        #region mdfCadCotacao

        /// <summary>
        /// Insert mode first shows AnaliseCotacao modally and loads the matching products, then
        /// fills the code, the observation and the server date. Alter mode loads the stored
        /// quotation instead.
        /// </summary>
        private void mdfCadCotacao_Load(object sender,EventArgs e)
        {
            // Set before any rows exist, so later rebuilds and column clicks all use this sorter.
            lstItens.ListViewItemSorter=lvwColumnSorter;
            if (blnIncluindo)
            {
                Text="Incluir itens para a Cotação de Preços";

                // The analysis dialog is shown modally, and its three flags are read only after it
                // closes.
                using (AnaliseCotacao _frmAnaliseCotacao=new AnaliseCotacao())
                {
                    _frmAnaliseCotacao.ShowDialog();
                    // Show and Update paint the form before the product query and its progress
                    // window start.
                    Show();
                    Update();
                    AnalisaCotacao(_frmAnaliseCotacao.blnEstMenorZero,_frmAnaliseCotacao.blnEstIgualZero,_frmAnaliseCotacao.blnEstMenorMini);
                }
                Update();
                // The header INSERT draws its own code with tg_sql. This label value is used only
                // when that call throws or when an item has no IDENF.
                lblCodigo.Text=Global.Dados.dbu.GeneratorID("CDCOTACAO","CODCOTACAO",enmTypeGenerator.tg_pesq).ToString();
                // Clears the observation before the user first sees the box in insert mode.
                txtObs.Clear();
                // The date comes from the database server rather than the local clock.
                txtDataCotacao.Text=Global.Dados.db.DateTimeServer().ToString("dd/MM/yyyy");
            }
            else
            {
                Text="Alterar itens para a Cotação de Preços";
                // Fills the header, items and list from CotacaoModificada, so that field must be
                // set before the form is shown.
                CarregaValoresAlteracao();
                // After this reset, CotacaoModificada becomes non-zero again only when
                // GravaCotacao succeeds.
                CotacaoModificada=0;
                // Shows "0/n" until the user selects a row.
                lblRegistro.Text="0/"+arrItensCotacao.Count.ToString();
            }
        }
        #endregion
        #region txtDataCotacao
        private void txtDataCotacao_Enter(object sender,EventArgs e)
        {
            // Highlights the date box while it has focus, and Leave restores the Window colour.
            txtDataCotacao.BackColor=SystemColors.Info;
        }

        private void txtDataCotacao_Leave(object sender,EventArgs e)
        {
            txtDataCotacao.BackColor=SystemColors.Window;
            // The shared FNC handler runs after the colour reset and receives this box as sender.
            FNC.Leave_Data(sender,e);
        }

        private void txtDataCotacao_KeyPress(object sender,KeyPressEventArgs e)
        {
            // Keystrokes in the date box go through the shared FNC date handler.
            FNC.KeyPress_Data(sender,e);
        }

        private void btnPesqDtCotacao_Click(object sender,EventArgs e)
        {
            // Focus moves on only when the picker leaves a date in the box.
            txtDataCotacao.Text=DateWizard.SelectDate(ConvertValue.ToDateTime(txtDataCotacao.Text)).ToString("dd/MM/yyyy");
            if (txtDataCotacao.Text!="")
            {
                txtObs.Select();
            }
        }

        /// <summary>
        /// Enter on an empty date opens the date picker; with a date already typed it moves to the
        /// observation.
        /// </summary>
        private void txtDataCotacao_KeyDown(object sender,System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode==System.Windows.Forms.Keys.Return)
            {
                e.Handled=true;
                // An empty box opens the picker instead of moving on, so the user is not left on a
                // blank date.
                if (txtDataCotacao.Text=="")
                {
                    btnPesqDtCotacao_Click(sender,new EventArgs());
                }
                else
                {
                    txtObs.Select();
                }
            }
        }

        #endregion
        #region lstItens

        private void lstItens_SelectedIndexChanged(object sender,EventArgs e)
        {
            // Ignores the event when the selection is cleared, because AtualizaRegistro needs a
            // selected row.
            if (lstItens.SelectedItems.Count>0)
            {
                AtualizaRegistro();
            }
        }
        /// <summary>
        /// Clicking the sorted column again reverses the order; clicking another column sorts it
        /// ascending. Rows are found by their Sel text, so sorting does not break the item lookup.
        /// </summary>
        private void lstItens_ColumnClick(object sender,ColumnClickEventArgs e)
        {
            if (e.Column==lvwColumnSorter.SortColumn)
            {
                if (lvwColumnSorter.Order==SortOrder.Ascending)
                {
                    lvwColumnSorter.Order=SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order=SortOrder.Ascending;
                }
            }
            else
            {
                // A new column always starts ascending, whatever order the previous column had.
                lvwColumnSorter.SortColumn=e.Column;
                lvwColumnSorter.Order=SortOrder.Ascending;
            }
            // Sorts with lvwColumnSorter, which is the list's ListViewItemSorter.
            this.lstItens.Sort();
        }
        private void lstItens_KeyDown(object sender,KeyEventArgs e)
        {
            // Enter on the list opens the editor for the selected row, like a double-click.
            if (e.KeyCode==Keys.Return)
            {
                Alterar_Itens();
                e.Handled=true;
            }
        }
        private void lstItens_DoubleClick(object sender,EventArgs e)
        {
            // A double-click edits the selected row through the same path as Enter and F11.
            Alterar_Itens();
        }
        #endregion

        #region btnCancelar
        /// <summary>
        /// Closes without saving anything, after the user confirms.
        /// </summary>
        private void btnCancelar_Click(object sender,EventArgs e)
        {
            string _msg="";
            if (blnIncluindo)
            {
                    _msg="Deseja cancelar a inclusão da cotação?";
            }
            else
            {
                _msg="Deseja cancelar a alteração da cotação?";
            }
            // Cancel writes nothing. Unsaved inserts, changes and removals are discarded when the
            // form closes.
            if (Msg.Question(_msg))
            {
                Close();
            }
        }
        #endregion
        #region btnConfirmar

        private void btnConfirmar_Click(object sender,EventArgs e)
        {
            // Button clicks and F3 both end up in AtualizaCotacao.
            AtualizaCotacao();
        }

        #endregion

        #region ContextoMenu Itens

        private void inseirItemToolStripMenuItem_Click(object sender,EventArgs e)
        {
            // Same action as F9.
            Inserir_Itens();
        }

        private void alterarItemToolStripMenuItem_Click(object sender,EventArgs e)
        {
            // Same action as F11.
            Alterar_Itens();
        }

        private void excluirItemToolStripMenuItem_Click(object sender,EventArgs e)
        {
            // Same action as F10.
            ExcluirItem();
        }

        private void estatísticaToolStripMenuItem_Click(object sender,EventArgs e)
        {
            // Same action as F6.
            MostraEstatistica();
        }
        #endregion
        #endregion

        #region DLC
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container holds the context menu, so it is disposed here together
            // with the form.
            if (disposing&&(components!=null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vizual Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components=new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(mdfCadCotacao));
            this.tbGeral=new System.Windows.Forms.TabPage();
            this.lblStatus=new System.Windows.Forms.Label();
            this.label4=new System.Windows.Forms.Label();
            this.lblRegistro=new System.Windows.Forms.Label();
            this.btnPesqDtCotacao=new System.Windows.Forms.Button();
            this.txtDataCotacao=new System.Windows.Forms.TextBox();
            this.gbItens=new System.Windows.Forms.GroupBox();
            this.groupBox2=new System.Windows.Forms.GroupBox();
            this.lstItens=new System.Windows.Forms.ListView();
            this.colCodBarra=((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colDescricao=((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colUnidade=((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colQtde=((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colValEmbal=((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colTotal=((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.contextMenuStrip1=new System.Windows.Forms.ContextMenuStrip(this.components);
            this.inseirItemToolStripMenuItem=new System.Windows.Forms.ToolStripMenuItem();
            this.alterarItemToolStripMenuItem=new System.Windows.Forms.ToolStripMenuItem();
            this.excluirItemToolStripMenuItem=new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1=new System.Windows.Forms.ToolStripSeparator();
            this.estatísticaToolStripMenuItem=new System.Windows.Forms.ToolStripMenuItem();
            this.txtObs=new System.Windows.Forms.TextBox();
            this.label2=new System.Windows.Forms.Label();
            this.label3=new System.Windows.Forms.Label();
            this.lblCodigo=new System.Windows.Forms.Label();
            this.label1=new System.Windows.Forms.Label();
            this.pnAjuda=new System.Windows.Forms.Panel();
            this.label5=new System.Windows.Forms.Label();
            this.lblAjudaConfirmar=new System.Windows.Forms.Label();
            this.lblAjudaCancelar=new System.Windows.Forms.Label();
            this.lblAjudaExcluir=new System.Windows.Forms.Label();
            this.lblAjudaAlterar=new System.Windows.Forms.Label();
            this.lblAjudaInserir=new System.Windows.Forms.Label();
            this.lblAjuda=new System.Windows.Forms.Label();
            this.tcEditor.SuspendLayout();
            this.tbGeral.SuspendLayout();
            this.gbItens.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.pnAjuda.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcEditor
            // 
            this.tcEditor.Controls.Add(this.tbGeral);
            this.tcEditor.Size=new System.Drawing.Size(795,383);
            this.tcEditor.TabIndex=9;
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Location=new System.Drawing.Point(591,397);
            this.btnConfirmar.TabIndex=4;
            this.btnConfirmar.Text="Confirmar F3";
            this.Hints.SetToolTip(this.btnConfirmar,"Confirmar");
            this.btnConfirmar.Click+=new System.EventHandler(this.btnConfirmar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location=new System.Drawing.Point(699,397);
            this.btnCancelar.TabIndex=5;
            this.btnCancelar.Text="Cancelar F4";
            this.Hints.SetToolTip(this.btnCancelar,"Cancelar");
            this.btnCancelar.Click+=new System.EventHandler(this.btnCancelar_Click);
            // 
            // tbGeral
            // 
            this.tbGeral.Controls.Add(this.lblStatus);
            this.tbGeral.Controls.Add(this.label4);
            this.tbGeral.Controls.Add(this.lblRegistro);
            this.tbGeral.Controls.Add(this.btnPesqDtCotacao);
            this.tbGeral.Controls.Add(this.txtDataCotacao);
            this.tbGeral.Controls.Add(this.gbItens);
            this.tbGeral.Controls.Add(this.txtObs);
            this.tbGeral.Controls.Add(this.label2);
            this.tbGeral.Controls.Add(this.label3);
            this.tbGeral.Controls.Add(this.lblCodigo);
            this.tbGeral.Controls.Add(this.label1);
            this.tbGeral.Controls.Add(this.pnAjuda);
            this.tbGeral.Location=new System.Drawing.Point(4,22);
            this.tbGeral.Name="tbGeral";
            this.tbGeral.Size=new System.Drawing.Size(787,357);
            this.tbGeral.TabIndex=0;
            this.tbGeral.Text="Geral";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize=true;
            this.lblStatus.Font=new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.lblStatus.Location=new System.Drawing.Point(472,8);
            this.lblStatus.Name="lblStatus";
            this.lblStatus.Size=new System.Drawing.Size(23,13);
            this.lblStatus.TabIndex=110;
            this.lblStatus.Text="AB";
            // 
            // label4
            // 
            this.label4.AutoSize=true;
            this.label4.Location=new System.Drawing.Point(418,8);
            this.label4.Name="label4";
            this.label4.Size=new System.Drawing.Size(37,13);
            this.label4.TabIndex=109;
            this.label4.Text="Status";
            // 
            // lblRegistro
            // 
            this.lblRegistro.AutoSize=true;
            this.lblRegistro.Location=new System.Drawing.Point(8,335);
            this.lblRegistro.Name="lblRegistro";
            this.lblRegistro.Size=new System.Drawing.Size(24,13);
            this.lblRegistro.TabIndex=20;
            this.lblRegistro.Text="0/0";
            // 
            // btnPesqDtCotacao
            // 
            this.btnPesqDtCotacao.Font=new System.Drawing.Font("Arial",10F,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.btnPesqDtCotacao.Location=new System.Drawing.Point(280,6);
            this.btnPesqDtCotacao.Name="btnPesqDtCotacao";
            this.btnPesqDtCotacao.Size=new System.Drawing.Size(28,20);
            this.btnPesqDtCotacao.TabIndex=2;
            this.btnPesqDtCotacao.Text="...";
            this.btnPesqDtCotacao.Click+=new System.EventHandler(this.btnPesqDtCotacao_Click);
            // 
            // txtDataCotacao
            // 
            this.txtDataCotacao.Location=new System.Drawing.Point(208,6);
            this.txtDataCotacao.MaxLength=10;
            this.txtDataCotacao.Name="txtDataCotacao";
            this.txtDataCotacao.Size=new System.Drawing.Size(72,20);
            this.txtDataCotacao.TabIndex=1;
            this.txtDataCotacao.Tag="";
            this.txtDataCotacao.TextAlign=System.Windows.Forms.HorizontalAlignment.Center;
            this.txtDataCotacao.Enter+=new System.EventHandler(this.txtDataCotacao_Enter);
            this.txtDataCotacao.Leave+=new System.EventHandler(this.txtDataCotacao_Leave);
            this.txtDataCotacao.KeyPress+=new System.Windows.Forms.KeyPressEventHandler(this.txtDataCotacao_KeyPress);
            this.txtDataCotacao.KeyDown+=new System.Windows.Forms.KeyEventHandler(this.txtDataCotacao_KeyDown);
            // 
            // gbItens
            // 
            this.gbItens.Controls.Add(this.groupBox2);
            this.gbItens.Location=new System.Drawing.Point(4,177);
            this.gbItens.Name="gbItens";
            this.gbItens.Size=new System.Drawing.Size(777,155);
            this.gbItens.TabIndex=8;
            this.gbItens.TabStop=false;
            this.gbItens.Text="Relação dos Itens";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lstItens);
            this.groupBox2.Dock=System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location=new System.Drawing.Point(3,16);
            this.groupBox2.Name="groupBox2";
            this.groupBox2.Size=new System.Drawing.Size(771,136);
            this.groupBox2.TabIndex=7;
            this.groupBox2.TabStop=false;
            // 
            // lstItens
            // 
            this.lstItens.BackColor=System.Drawing.SystemColors.Control;
            this.lstItens.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCodBarra,
            this.colDescricao,
            this.colUnidade,
            this.colQtde,
            this.colValEmbal,
            this.colTotal});
            this.lstItens.ContextMenuStrip=this.contextMenuStrip1;
            this.lstItens.Dock=System.Windows.Forms.DockStyle.Fill;
            this.lstItens.FullRowSelect=true;
            this.lstItens.GridLines=true;
            this.lstItens.Location=new System.Drawing.Point(3,16);
            this.lstItens.MultiSelect=false;
            this.lstItens.Name="lstItens";
            this.lstItens.Size=new System.Drawing.Size(765,117);
            this.lstItens.TabIndex=6;
            this.lstItens.UseCompatibleStateImageBehavior=false;
            this.lstItens.View=System.Windows.Forms.View.Details;
            this.lstItens.DoubleClick+=new System.EventHandler(this.lstItens_DoubleClick);
            this.lstItens.SelectedIndexChanged+=new System.EventHandler(this.lstItens_SelectedIndexChanged);
            this.lstItens.KeyDown+=new System.Windows.Forms.KeyEventHandler(this.lstItens_KeyDown);
            this.lstItens.ColumnClick+=new System.Windows.Forms.ColumnClickEventHandler(this.lstItens_ColumnClick);
            // 
            // colCodBarra
            // 
            this.colCodBarra.Text="Código";
            this.colCodBarra.Width=70;
            // 
            // colDescricao
            // 
            this.colDescricao.Text="Descrição";
            this.colDescricao.Width=349;
            // 
            // colUnidade
            // 
            this.colUnidade.Text="Unid.";
            this.colUnidade.Width=40;
            // 
            // colQtde
            // 
            this.colQtde.Text="Qtd. Total";
            // 
            // colValEmbal
            // 
            this.colValEmbal.Text="Valor Embal.";
            this.colValEmbal.Width=75;
            // 
            // colTotal
            // 
            this.colTotal.Text="Total";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.inseirItemToolStripMenuItem,
            this.alterarItemToolStripMenuItem,
            this.excluirItemToolStripMenuItem,
            this.toolStripMenuItem1,
            this.estatísticaToolStripMenuItem});
            this.contextMenuStrip1.Name="contextMenuStrip1";
            this.contextMenuStrip1.Size=new System.Drawing.Size(144,98);
            // 
            // inseirItemToolStripMenuItem
            // 
            this.inseirItemToolStripMenuItem.Name="inseirItemToolStripMenuItem";
            this.inseirItemToolStripMenuItem.Size=new System.Drawing.Size(143,22);
            this.inseirItemToolStripMenuItem.Text="Inseir Item";
            this.inseirItemToolStripMenuItem.Click+=new System.EventHandler(this.inseirItemToolStripMenuItem_Click);
            // 
            // alterarItemToolStripMenuItem
            // 
            this.alterarItemToolStripMenuItem.Name="alterarItemToolStripMenuItem";
            this.alterarItemToolStripMenuItem.Size=new System.Drawing.Size(143,22);
            this.alterarItemToolStripMenuItem.Text="Alterar Item";
            this.alterarItemToolStripMenuItem.Click+=new System.EventHandler(this.alterarItemToolStripMenuItem_Click);
            // 
            // excluirItemToolStripMenuItem
            // 
            this.excluirItemToolStripMenuItem.Name="excluirItemToolStripMenuItem";
            this.excluirItemToolStripMenuItem.Size=new System.Drawing.Size(143,22);
            this.excluirItemToolStripMenuItem.Text="Excluir Item";
            this.excluirItemToolStripMenuItem.Click+=new System.EventHandler(this.excluirItemToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name="toolStripMenuItem1";
            this.toolStripMenuItem1.Size=new System.Drawing.Size(140,6);
            // 
            // estatísticaToolStripMenuItem
            // 
            this.estatísticaToolStripMenuItem.Name="estatísticaToolStripMenuItem";
            this.estatísticaToolStripMenuItem.Size=new System.Drawing.Size(143,22);
            this.estatísticaToolStripMenuItem.Text="Estatística";
            this.estatísticaToolStripMenuItem.Click+=new System.EventHandler(this.estatísticaToolStripMenuItem_Click);
            // 
            // txtObs
            // 
            this.txtObs.CharacterCasing=System.Windows.Forms.CharacterCasing.Upper;
            this.txtObs.Location=new System.Drawing.Point(56,68);
            this.txtObs.MaxLength=400;
            this.txtObs.Multiline=true;
            this.txtObs.Name="txtObs";
            this.txtObs.Size=new System.Drawing.Size(532,103);
            this.txtObs.TabIndex=3;
            this.txtObs.Text=resources.GetString("txtObs.Text");
            this.txtObs.Enter+=new System.EventHandler(this.txtObs_Enter);
            this.txtObs.Leave+=new System.EventHandler(this.txtObs_Leave);
            this.txtObs.KeyDown+=new System.Windows.Forms.KeyEventHandler(this.txtObs_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize=true;
            this.label2.Location=new System.Drawing.Point(8,68);
            this.label2.Name="label2";
            this.label2.Size=new System.Drawing.Size(26,13);
            this.label2.TabIndex=19;
            this.label2.Text="Obs";
            // 
            // label3
            // 
            this.label3.AutoSize=true;
            this.label3.Location=new System.Drawing.Point(176,8);
            this.label3.Name="label3";
            this.label3.Size=new System.Drawing.Size(30,13);
            this.label3.TabIndex=108;
            this.label3.Text="Data";
            // 
            // lblCodigo
            // 
            this.lblCodigo.AutoSize=true;
            this.lblCodigo.Font=new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.lblCodigo.Location=new System.Drawing.Point(56,8);
            this.lblCodigo.Name="lblCodigo";
            this.lblCodigo.Size=new System.Drawing.Size(28,13);
            this.lblCodigo.TabIndex=18;
            this.lblCodigo.Text="000";
            // 
            // label1
            // 
            this.label1.AutoSize=true;
            this.label1.Location=new System.Drawing.Point(8,8);
            this.label1.Name="label1";
            this.label1.Size=new System.Drawing.Size(40,13);
            this.label1.TabIndex=17;
            this.label1.Text="Código";
            // 
            // pnAjuda
            // 
            this.pnAjuda.BackColor=System.Drawing.Color.AliceBlue;
            this.pnAjuda.BorderStyle=System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnAjuda.Controls.Add(this.label5);
            this.pnAjuda.Controls.Add(this.lblAjudaConfirmar);
            this.pnAjuda.Controls.Add(this.lblAjudaCancelar);
            this.pnAjuda.Controls.Add(this.lblAjudaExcluir);
            this.pnAjuda.Controls.Add(this.lblAjudaAlterar);
            this.pnAjuda.Controls.Add(this.lblAjudaInserir);
            this.pnAjuda.Controls.Add(this.lblAjuda);
            this.pnAjuda.Location=new System.Drawing.Point(592,8);
            this.pnAjuda.Name="pnAjuda";
            this.pnAjuda.Size=new System.Drawing.Size(189,163);
            this.pnAjuda.TabIndex=10;
            // 
            // label5
            // 
            this.label5.Dock=System.Windows.Forms.DockStyle.Top;
            this.label5.Font=new System.Drawing.Font("Courier New",10F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.label5.Location=new System.Drawing.Point(0,96);
            this.label5.Name="label5";
            this.label5.Size=new System.Drawing.Size(185,16);
            this.label5.TabIndex=17;
            this.label5.Text="Estatística    - F6";
            this.label5.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAjudaConfirmar
            // 
            this.lblAjudaConfirmar.Dock=System.Windows.Forms.DockStyle.Top;
            this.lblAjudaConfirmar.Font=new System.Drawing.Font("Courier New",10F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.lblAjudaConfirmar.Location=new System.Drawing.Point(0,80);
            this.lblAjudaConfirmar.Name="lblAjudaConfirmar";
            this.lblAjudaConfirmar.Size=new System.Drawing.Size(185,16);
            this.lblAjudaConfirmar.TabIndex=16;
            this.lblAjudaConfirmar.Text="Confirmar      - F3";
            this.lblAjudaConfirmar.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAjudaCancelar
            // 
            this.lblAjudaCancelar.Dock=System.Windows.Forms.DockStyle.Top;
            this.lblAjudaCancelar.Font=new System.Drawing.Font("Courier New",10F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.lblAjudaCancelar.Location=new System.Drawing.Point(0,64);
            this.lblAjudaCancelar.Name="lblAjudaCancelar";
            this.lblAjudaCancelar.Size=new System.Drawing.Size(185,16);
            this.lblAjudaCancelar.TabIndex=15;
            this.lblAjudaCancelar.Text="Cancelar       - F4";
            this.lblAjudaCancelar.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAjudaExcluir
            // 
            this.lblAjudaExcluir.Dock=System.Windows.Forms.DockStyle.Top;
            this.lblAjudaExcluir.Font=new System.Drawing.Font("Courier New",10F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.lblAjudaExcluir.Location=new System.Drawing.Point(0,48);
            this.lblAjudaExcluir.Name="lblAjudaExcluir";
            this.lblAjudaExcluir.Size=new System.Drawing.Size(185,16);
            this.lblAjudaExcluir.TabIndex=14;
            this.lblAjudaExcluir.Text="Excluir Item   - F10";
            this.lblAjudaExcluir.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAjudaAlterar
            // 
            this.lblAjudaAlterar.Dock=System.Windows.Forms.DockStyle.Top;
            this.lblAjudaAlterar.Font=new System.Drawing.Font("Courier New",10F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.lblAjudaAlterar.Location=new System.Drawing.Point(0,32);
            this.lblAjudaAlterar.Name="lblAjudaAlterar";
            this.lblAjudaAlterar.Size=new System.Drawing.Size(185,16);
            this.lblAjudaAlterar.TabIndex=13;
            this.lblAjudaAlterar.Text="Alterar Item   - F11";
            this.lblAjudaAlterar.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAjudaInserir
            // 
            this.lblAjudaInserir.Dock=System.Windows.Forms.DockStyle.Top;
            this.lblAjudaInserir.Font=new System.Drawing.Font("Courier New",10F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.lblAjudaInserir.Location=new System.Drawing.Point(0,16);
            this.lblAjudaInserir.Name="lblAjudaInserir";
            this.lblAjudaInserir.Size=new System.Drawing.Size(185,16);
            this.lblAjudaInserir.TabIndex=12;
            this.lblAjudaInserir.Text="Inserir Item   - F9";
            this.lblAjudaInserir.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAjuda
            // 
            this.lblAjuda.BackColor=System.Drawing.SystemColors.ActiveCaption;
            this.lblAjuda.Cursor=System.Windows.Forms.Cursors.Hand;
            this.lblAjuda.Dock=System.Windows.Forms.DockStyle.Top;
            this.lblAjuda.ForeColor=System.Drawing.SystemColors.HighlightText;
            this.lblAjuda.Location=new System.Drawing.Point(0,0);
            this.lblAjuda.Name="lblAjuda";
            this.lblAjuda.Size=new System.Drawing.Size(185,16);
            this.lblAjuda.TabIndex=11;
            this.lblAjuda.Tag="0";
            this.lblAjuda.Text="Ajuda";
            this.lblAjuda.TextAlign=System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mdfCadCotacao
            // 
            this.AutoScaleBaseSize=new System.Drawing.Size(5,13);
            this.ClientSize=new System.Drawing.Size(811,428);
            this.Name="mdfCadCotacao";
            this.Text="Incluir Cotação";
            this.Load+=new System.EventHandler(this.mdfCadCotacao_Load);
            this.Controls.SetChildIndex(this.btnConfirmar,0);
            this.Controls.SetChildIndex(this.btnCancelar,0);
            this.Controls.SetChildIndex(this.tcEditor,0);
            this.tcEditor.ResumeLayout(false);
            this.tbGeral.ResumeLayout(false);
            this.tbGeral.PerformLayout();
            this.gbItens.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.pnAjuda.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
