/*
 * Shows a form where the user enters or picks a supplier code and sees that supplier's active
 * products, then opens a statistics dialog for one product. A lookup goes from PesquisaFornecedor
 * to PesquisaProdutosFornecedor. That method builds SQL from RetornaSelect, RetornaFrom and
 * RetornaWhere, copies each row into a cls_ItensProdutos in arrProdutos, and redraws lstItens
 * through AtualizaItensList. Editing the code text clears the label, arrProdutos and lstItens
 * together. When Global.Dados.Param.Compras.IdCdTipoEstoque is above zero, the query joins
 * CDESTOQUE and reads QTDE instead of ESTOATU, so the select, from, where and row-copy steps must
 * all agree on that test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Draberix.Class;
using Draberix.Dialog;
using Draberix.Forms;

namespace VELRIVEX.Estatisticas.Fornecedor
{
	/// <summary>
	/// Summary description for mdfEstatisticaFornecedor.
	/// </summary>
	public class mdfEstatisticaFornecedor : BaseMdf 
	{
        //variaveis
        private DataSet dsPesqProdutos = null;
        /// <summary>
        /// Holds one entry per row of the last product query, in query order. AtualizaItensList
        /// draws the list only from this, so it must be filled before that call.
        /// </summary>
        private List<cls_ItensProdutos> arrProdutos = new List<cls_ItensProdutos>();
        private TabPage tbGeral;
        private Panel panel1;
        private Button btnMostrarInformacoes;
        private Label lblClienteFornecedor;
        private TextBox txtCodFornecedor;
        private Button btnPesqFornecedor;
        private Label lblDescrFornecedor;
        private GroupBox gbItens;
        private GroupBox groupBox2;
        private ListView lstItens;
        private System.ComponentModel.IContainer components = null;
        #region "Desenvolvedor"
        public mdfEstatisticaFornecedor() 
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

        }
        #endregion
        #region "Pesquisa de fornecedor"
        /// <summary>
        /// Lookup with the interactive behaviour: it warns on an unknown supplier and moves focus.
        /// </summary>
        private void PesquisaFornecedor()
        {
            PesquisaFornecedor(true);
        }
        /// <summary>
        /// With UsaFocus false the lookup is silent: an unknown code is still cleared, but no
        /// warning is shown and focus does not move.
        /// </summary>
        private void PesquisaFornecedor(bool UsaFocus)
        {
            // An empty code does nothing here; TextChanged has already emptied the label and list.
            if(txtCodFornecedor.Text != "")
            {
                // The code is passed through ConvertValue.ToInt and back to text before it goes
                // into the SQL, and the scalar result is turned into text. An empty trade name is
                // treated the same as "no active supplier".
                string fantasia = Global.Dados.db.SQL("SELECT FANTASIA FROM CDFORNECEDOR WHERE INATIVO = 'N' AND CODFORN = " +
                    ConvertValue.ToInt(txtCodFornecedor.Text).ToString()).ToString();
                if(fantasia != "")
                {
                    lblDescrFornecedor.Text = fantasia;
                    //pesquisa dos produtos para a combo
                    PesquisaProdutosFornecedor(ConvertValue.ToInt(txtCodFornecedor.Text));
                    // Focus goes to the first product only when the query produced rows.
                    if(UsaFocus)
                    {
                        if(lstItens.Items.Count > 0)
                        {
                            lstItens.Select();
                            lstItens.Items[0].Focused = true;
                            lstItens.Items[0].Selected = true;
                        }
                    }
                }else
                {
                    lblDescrFornecedor.Text = "";
                    // Setting the text fires txtCodFornecedor_TextChanged, which also empties
                    // arrProdutos and lstItens.
                    txtCodFornecedor.Text = "";
                    if(UsaFocus)
                    {
                        Msg.Warning("Fornecedor inexistente!");
                        txtCodFornecedor.Select();
                        txtCodFornecedor.SelectAll();
                    }
                }
            }
        }
        /// <summary>
        /// A code of 0 skips the whole refresh, leaving arrProdutos and lstItens as they were.
        /// </summary>
        private void PesquisaProdutosFornecedor(int aCodForn)
        {
            if(aCodForn != 0)
            {
                ///limpa o dataset para refazer o preenchimento
                if(dsPesqProdutos != null)
                {
                    dsPesqProdutos.Dispose();
                }
                dsPesqProdutos = new DataSet();
                // The array is cleared before the query runs, so a null, table-less or empty
                // result leaves it empty and AtualizaItensList is not called.
                arrProdutos.Clear();
                //query de busca
                string SqlPesqProd = RetornaSelect() + RetornaFrom() + RetornaWhere(aCodForn);
                dsPesqProdutos =  Global.Dados.db.AsDataset(SqlPesqProd);
                if(dsPesqProdutos != null)
                {
                    if(dsPesqProdutos.Tables.Count > 0)
                    {
                        if(dsPesqProdutos.Tables[0].Rows.Count > 0)
                        {
                            for(int i = 0; i <= dsPesqProdutos.Tables[0].Rows.Count - 1; i++)
                            {
                                cls_ItensProdutos TmpItens = new cls_ItensProdutos();
                                // A 1-based row position, shown in the first "Sel" column.
                                TmpItens.Numero_ItemArray = i + 1;
                                TmpItens.Descricao = ConvertValue.ToString("DESCRICAO", i, dsPesqProdutos);
                                TmpItens.CodBarra = ConvertValue.ToString("CODBARRA", i, dsPesqProdutos);
                                TmpItens.Unidade = ConvertValue.ToString("UNIDADE", i, dsPesqProdutos);
                                // Must match the column chosen in RetornaSelect: QTDE exists only
                                // when the stock-type parameter is above zero.
                                if(Global.Dados.Param.Compras.IdCdTipoEstoque > 0)
                                {
                                    TmpItens.EstoAtu = ConvertValue.ToDecimal("QTDE", i, dsPesqProdutos);
                                }else
                                {
                                    TmpItens.EstoAtu = ConvertValue.ToDecimal("ESTOATU", i, dsPesqProdutos);
                                }
                                TmpItens.PrecoCusto = ConvertValue.ToDecimal("PRECOCUSTO", i, dsPesqProdutos);
                                TmpItens.PrecoVenda = ConvertValue.ToDecimal("PRECOVEND", i, dsPesqProdutos);
                                TmpItens.CodFabric = ConvertValue.ToString("CODFABRIC", i, dsPesqProdutos);
                                TmpItens.CodGenero = ConvertValue.ToInt("CODGENERO", i, dsPesqProdutos);
                                // A date that reads back as empty text stays empty; any other
                                // value is reformatted as day/month/year with two-digit day and
                                // month.
                                TmpItens.DtCadast = ConvertValue.ToString("DTCADAST", i, dsPesqProdutos) != "" ? ConvertValue.ToDateTime("DTCADAST", i, dsPesqProdutos).ToString("dd/MM/yyyy") : "";
                                TmpItens.DtAlter = ConvertValue.ToString("DTALTER", i, dsPesqProdutos) != "" ? ConvertValue.ToDateTime("DTALTER", i, dsPesqProdutos).ToString("dd/MM/yyyy") : "";
                                TmpItens.CodSetor = ConvertValue.ToInt("CODSETOR", i, dsPesqProdutos);
                                TmpItens.Corredor = ConvertValue.ToString("CORREDOR", i, dsPesqProdutos);
                                TmpItens.Pesavel = ConvertValue.ToString("PESAVEL", i, dsPesqProdutos);
                                TmpItens.Inativo = ConvertValue.ToString("INATIVO", i, dsPesqProdutos);
                                //adiciona ao array
                                arrProdutos.Add(TmpItens);
                            }
                            //atualiza a lista
                            AtualizaItensList();
                        }
                    }
                }
            }
        }
        #endregion
        #region "Estatística p/ produtos"
        /// <summary>
        /// Does nothing on an empty list. Otherwise it makes sure a row is selected, takes its
        /// barcode and shows the statistics dialog modally; the using block disposes the dialog
        /// once it closes.
        /// </summary>
        private void MostraEstatistica()
        {
            if(lstItens.Items.Count > 0)
            {
                SelecionaListview();
                // SubItems[0] holds the sequence number, so index 1 is the "Código" column from
                // AtualizaItensList; changing the column order there breaks this.
                string CodBarra = lstItens.SelectedItems[0].SubItems[1].Text;
                using (Draberix.Solus.frmEstatisticas formEstatistica = new Draberix.Solus.frmEstatisticas(Global.Dados.db, Global.Dados.dbu, CodBarra, Global.Dados.Param.Compras.IdCdTipoEstoque))
                {
                    formEstatistica.ShowDialog();
                }
            }
        }
        #endregion
        #region "Novo select"
        /// <summary>
        /// The trailing space (or the comma after ESTOATU) matters because RetornaFrom is appended
        /// directly. Example: with IdCdTipoEstoque 3 the fourth column is E.QTDE; with 0 it is
        /// P.ESTOATU.
        /// </summary>
        private string RetornaSelect()
        {
            string SqlSelect = "SELECT P.DESCRICAO, P.CODBARRA, P.UNIDADE, ";
            if(Global.Dados.Param.Compras.IdCdTipoEstoque > 0)
            {
                SqlSelect += "E.QTDE, ";
            }else
            {
                SqlSelect += "P.ESTOATU,";
            }
            SqlSelect += "P.PRECOCUSTO, P.PRECOVEND, P.CODFABRIC, P.CODGENERO, P.DTCADAST, P.DTALTER, P.CODSETOR, P.CORREDOR, P.PESAVEL, P.INATIVO ";
            return SqlSelect;
        }
        #endregion
        #region "New from"
        /// <summary>
        /// The inner join with PRODFORN keeps only products linked to a supplier. The optional
        /// inner join with CDESTOQUE drops products that have no stock row.
        /// </summary>
        private string RetornaFrom()
        {
            string SqlFrom = "FROM CDPRODUTOS P INNER JOIN PRODFORN F ON(P.CODBARRA = F.CODBARRA) ";
            if(Global.Dados.Param.Compras.IdCdTipoEstoque > 0)
            {
                SqlFrom += "INNER JOIN CDESTOQUE E ON P.CODBARRA = E.CODBARRA ";
            }
            return SqlFrom;
        }
        #endregion
        #region "New wher"
        /// <summary>
        /// Example: aCodForn 12 and IdCdTipoEstoque 3 give "WHERE P.INATIVO = 'N' AND F.CODFORN =
        /// 12 AND E.IDCDTIPOESTOQUE = 3". Because of the INATIVO filter, every listed row has
        /// INATIVO 'N'.
        /// </summary>
        private string RetornaWhere(int aCodForn)
        {
            string SqlWhere = "WHERE P.INATIVO = 'N' AND F.CODFORN = " + aCodForn.ToString();
            if(Global.Dados.Param.Compras.IdCdTipoEstoque > 0)
            {
                SqlWhere += " AND E.IDCDTIPOESTOQUE = " + Global.Dados.Param.Compras.IdCdTipoEstoque.ToString();
            }
            return SqlWhere;
        }
        #endregion
        #region "Atualiza pesquisa de itens"
        /// <summary>
        /// Rebuilds both the columns and the rows each time. lstItens.Clear in TextChanged removes
        /// the columns too, so they must be re-added here.
        /// </summary>
        private void AtualizaItensList()
        {
            lstItens.Items.Clear();
            lstItens.Columns.Clear();
            lstItens.Columns.Add("Sel", 30, HorizontalAlignment.Right);
            lstItens.Columns.Add("Código", 100, HorizontalAlignment.Right);
            lstItens.Columns.Add("Descrição", 250, HorizontalAlignment.Left);
            lstItens.Columns.Add("Unidade", 72, HorizontalAlignment.Center);
            lstItens.Columns.Add("Estoque Atual", 100, HorizontalAlignment.Right);
            lstItens.Columns.Add("Preço Custo", 100, HorizontalAlignment.Right);
            lstItens.Columns.Add("Preço Venda", 100, HorizontalAlignment.Right);
            lstItens.Columns.Add("Cod. Fabr.", 120, HorizontalAlignment.Right);
            lstItens.Columns.Add("Cod. Gênero", 90, HorizontalAlignment.Right);
            lstItens.Columns.Add("Dt. Cadast.", 80, HorizontalAlignment.Center);
            lstItens.Columns.Add("Dt. Alter.", 80, HorizontalAlignment.Center);
            lstItens.Columns.Add("Cod. Setor", 90, HorizontalAlignment.Right);
            lstItens.Columns.Add("Corredor", 70, HorizontalAlignment.Left);
            lstItens.Columns.Add("Pesável", 70, HorizontalAlignment.Center);
            lstItens.Columns.Add("Inativo", 60, HorizontalAlignment.Center);
            int NumeroSequencia = 1;
            foreach(cls_ItensProdutos TmpItens in arrProdutos)
            {
                // The 14 values follow the headers from "Código" onward. Quantity and prices are
                // formatted with masks built from the digit counts in Param.Geral.
                var subItens = new[] { TmpItens.CodBarra, TmpItens.Descricao, TmpItens.Unidade, 
                                       TmpItens.EstoAtu.ToString(FNC.RetMascara(Global.Dados.Param.Geral.DigitsQtde)),
                                       TmpItens.PrecoCusto.ToString(FNC.RetMascara(Global.Dados.Param.Geral.DigitsValor)),
                                       TmpItens.PrecoVenda.ToString(FNC.RetMascara(Global.Dados.Param.Geral.DigitsValor)),
                                       TmpItens.CodFabric, TmpItens.CodGenero.ToString(), TmpItens.DtCadast, 
                                       TmpItens.DtAlter, TmpItens.CodSetor.ToString(), TmpItens.Corredor,  
                                       TmpItens.Pesavel, TmpItens.Inativo
                };
                var linha = new ListViewItem(TmpItens.Numero_ItemArray.ToString());
                // Without this, the subitems would ignore their own BackColor and take the row's
                // colour, and the striping below would not show.
                linha.UseItemStyleForSubItems = false;
                linha.SubItems.AddRange(subItens);
                //alterna cores de linha
                double dblResto = NumeroSequencia % 2;
                if(dblResto < 0)
                {
                    dblResto *= -1;
                }
                if(dblResto == 0)
                {
                    for(int i = 0; i <= linha.SubItems.Count - 1; i++)
                    {
                        linha.SubItems[i].BackColor = Color.FromArgb(190, 205, 213);
                    }
                    linha.BackColor = SystemColors.Control;
                }else
                {
                    for(int i = 0; i <= linha.SubItems.Count - 1; i++)
                    {
                        linha.SubItems[i].BackColor = Color.FromArgb(232, 232, 232);
                    }
                    linha.BackColor = SystemColors.Control;
                }
                NumeroSequencia++;
                lstItens.Items.Add(linha);
            }
        }
        /// <summary>
        /// Gives the list focus so the following Enter or F6 acts on it.
        /// </summary>
        private void SelecionaListview()
        {
            if(lstItens.Items.Count > 0)
            {
                lstItens.Select();
                // A row the user already selected is kept.
                if(lstItens.SelectedItems.Count == 0)
                {
                    lstItens.Items[0].Focused = true;
                    lstItens.Items[0].Selected = true;
                }
            }
        }
        #endregion
        #region "Eventos de tela"
        private void txtCodFornecedor_Enter(object sender, System.EventArgs e)
        {
            txtCodFornecedor.BackColor = SystemColors.Info;
        }
        /// <summary>
        /// Leaving a non-empty field is what triggers the lookup, including when focus is moved by
        /// code.
        /// </summary>
        private void txtCodFornecedor_Leave(object sender, System.EventArgs e)
        {
            txtCodFornecedor.BackColor = SystemColors.Window;
            if(txtCodFornecedor.Text != "")
            {
                PesquisaFornecedor();
            }
        }
        /// <summary>
        /// FNC.SomenteNumero's result sets Handled, so a true result drops the character. Enter is
        /// always swallowed here because txtCodFornecedor_KeyDown handles it.
        /// </summary>
        private void txtCodFornecedor_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            e.Handled = FNC.SomenteNumero(e.KeyChar);
            if(e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Enter on an empty field opens the search dialog. On a filled field, Enter moves focus to
        /// btnConfirmar, and the resulting Leave runs the lookup.
        /// </summary>
        private void txtCodFornecedor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                if(txtCodFornecedor.Text == "")
                {
                    // The textbox is passed as sender so btnPesqFornecedor_Click skips its own
                    // lookup. lstItens.Select then makes the textbox lose focus, and Leave runs
                    // the lookup instead.
                    btnPesqFornecedor_Click(sender, new System.EventArgs());
                    if(txtCodFornecedor.Text != "")
                    {
                        lstItens.Select();
                    }
                }else
                {
                    btnConfirmar.Select();
                }
            }
        }
	
        /// <summary>
        /// Opens a search over active suppliers. A code of 0 means nothing was confirmed, and then
        /// nothing changes.
        /// </summary>
        private void btnPesqFornecedor_Click(object sender, System.EventArgs e)
        {
            int nCodigo = 0;
            using (AdvancedQuery frmPesq = new AdvancedQuery(Global.Dados.db, this.Name, "VELRIVEXFornecedor"))
            {
                frmPesq.Sql = "SELECT CODFORN, FANTASIA FROM CDFORNECEDOR";
                frmPesq.AdditionalFilter = "INATIVO = 'N'  ";
                frmPesq.AddColumn("Código", "CODFORN", 60, HorizontalAlignment.Right);
                frmPesq.AddColumn("Fantasia", "FANTASIA", 443);
                if(frmPesq.Confirmed())
                {
                    // Repaints the form after the search dialog closes, before the lookup runs.
                    this.Update();
                    nCodigo = frmPesq.ID.ToInt();
                }
            }
            if(nCodigo != 0)
            {
                txtCodFornecedor.Text = nCodigo.ToString();
                // From the button, the lookup runs here. From the textbox, the Leave event runs it
                // once focus moves.
                if(sender != txtCodFornecedor)
                {
                    PesquisaFornecedor();
                }
                SelecionaListview();
            }
        }
        /// <summary>
        /// The code is passed by reference to CadFornecedores.Consultar; this form does not read it
        /// back afterwards.
        /// </summary>
        private void btnMostrarInformacoes_Click(object sender, System.EventArgs e)
        {
            if(txtCodFornecedor.Text != "")
            {
                int codForn = ConvertValue.ToInt(txtCodFornecedor.Text);
                Draberix.Solus.CadFornecedores.Consultar(ref codForn);
            }
        }

        private void btnCancelar_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        private void mdfEstatisticaFornecedor_Load(object sender, System.EventArgs e)
        {
            txtCodFornecedor.Select();
            btnConfirmar.Text = "Estatística   F6";
        }
        /// <summary>
        /// Fires on every change, including the assignments in PesquisaFornecedor and
        /// btnPesqFornecedor_Click. Any edit therefore drops the shown products until a new lookup
        /// completes.
        /// </summary>
        private void txtCodFornecedor_TextChanged(object sender, System.EventArgs e)
        {
            lblDescrFornecedor.Text = "";
            arrProdutos.Clear();
            lstItens.Clear();
        }
        /// <summary>
        /// Keys are matched on the message WParam, the virtual-key code, not on keyData. So F6, F4
        /// or F7 act the same with or without modifier keys, while other keys fall through to the
        /// base form.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if(msg.WParam.ToInt32() == (int)Keys.F6)
            {
                MostraEstatistica();
                return true;
            } else if (msg.WParam.ToInt32() == (int)Keys.F4)
            {
                btnCancelar_Click(this, new System.EventArgs());
                return true;
            } else if (msg.WParam.ToInt32() == (int)Keys.F7)
            {
                btnMostrarInformacoes_Click(this, new System.EventArgs());
                return true;
            } else
                return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Enter on the list opens the statistics for the selected row, like F6 and btnConfirmar.
        /// </summary>
        private void lstItens_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                MostraEstatistica();
            }
        }
        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            MostraEstatistica();
        }
        #endregion
        #region Dispose
        /// <summary>
        /// Releases the designer container before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// tcEditor, btnConfirmar, btnCancelar and Hints come from BaseMdf; this only resizes,
        /// relabels and wires them, and it builds the supplier panel and product list.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mdfEstatisticaFornecedor));
            this.tbGeral = new System.Windows.Forms.TabPage();
            this.gbItens = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lstItens = new System.Windows.Forms.ListView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnMostrarInformacoes = new System.Windows.Forms.Button();
            this.lblClienteFornecedor = new System.Windows.Forms.Label();
            this.txtCodFornecedor = new System.Windows.Forms.TextBox();
            this.btnPesqFornecedor = new System.Windows.Forms.Button();
            this.lblDescrFornecedor = new System.Windows.Forms.Label();
            this.tcEditor.SuspendLayout();
            this.tbGeral.SuspendLayout();
            this.gbItens.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcEditor
            // 
            this.tcEditor.Controls.Add(this.tbGeral);
            this.tcEditor.Size = new System.Drawing.Size(626, 407);
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Location = new System.Drawing.Point(419, 422);
            this.btnConfirmar.Text = "Estatística   F6";
            this.Hints.SetToolTip(this.btnConfirmar, "Confirmar");
            this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(527, 422);
            this.btnCancelar.Text = "Cancelar F4";
            this.Hints.SetToolTip(this.btnCancelar, "Cancelar");
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // tbGeral
            // 
            this.tbGeral.Controls.Add(this.gbItens);
            this.tbGeral.Controls.Add(this.panel1);
            this.tbGeral.Location = new System.Drawing.Point(4, 22);
            this.tbGeral.Name = "tbGeral";
            this.tbGeral.Size = new System.Drawing.Size(618, 381);
            this.tbGeral.TabIndex = 0;
            this.tbGeral.Text = "Geral";
            // 
            // gbItens
            // 
            this.gbItens.Controls.Add(this.groupBox2);
            this.gbItens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbItens.Location = new System.Drawing.Point(0, 68);
            this.gbItens.Name = "gbItens";
            this.gbItens.Size = new System.Drawing.Size(618, 313);
            this.gbItens.TabIndex = 103;
            this.gbItens.TabStop = false;
            this.gbItens.Text = "Relação dos Produtos";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lstItens);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(3, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(612, 294);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            // 
            // lstItens
            // 
            this.lstItens.BackColor = System.Drawing.SystemColors.Control;
            this.lstItens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstItens.FullRowSelect = true;
            this.lstItens.GridLines = true;
            this.lstItens.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstItens.Location = new System.Drawing.Point(3, 16);
            this.lstItens.MultiSelect = false;
            this.lstItens.Name = "lstItens";
            this.lstItens.Size = new System.Drawing.Size(606, 275);
            this.lstItens.TabIndex = 11;
            this.lstItens.UseCompatibleStateImageBehavior = false;
            this.lstItens.View = System.Windows.Forms.View.Details;
            this.lstItens.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstItens_KeyDown);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.btnMostrarInformacoes);
            this.panel1.Controls.Add(this.lblClienteFornecedor);
            this.panel1.Controls.Add(this.txtCodFornecedor);
            this.panel1.Controls.Add(this.btnPesqFornecedor);
            this.panel1.Controls.Add(this.lblDescrFornecedor);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(618, 68);
            this.panel1.TabIndex = 0;
            // 
            // btnMostrarInformacoes
            // 
            this.btnMostrarInformacoes.Location = new System.Drawing.Point(474, 32);
            this.btnMostrarInformacoes.Name = "btnMostrarInformacoes";
            this.btnMostrarInformacoes.Size = new System.Drawing.Size(134, 20);
            this.btnMostrarInformacoes.TabIndex = 96;
            this.btnMostrarInformacoes.Text = "Mostrar Informações F7";
            this.btnMostrarInformacoes.Click += new System.EventHandler(this.btnMostrarInformacoes_Click);
            // 
            // lblClienteFornecedor
            // 
            this.lblClienteFornecedor.AutoSize = true;
            this.lblClienteFornecedor.Location = new System.Drawing.Point(4, 13);
            this.lblClienteFornecedor.Name = "lblClienteFornecedor";
            this.lblClienteFornecedor.Size = new System.Drawing.Size(61, 13);
            this.lblClienteFornecedor.TabIndex = 98;
            this.lblClienteFornecedor.Text = "Fornecedor";
            // 
            // txtCodFornecedor
            // 
            this.txtCodFornecedor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodFornecedor.Location = new System.Drawing.Point(6, 31);
            this.txtCodFornecedor.MaxLength = 5;
            this.txtCodFornecedor.Name = "txtCodFornecedor";
            this.txtCodFornecedor.Size = new System.Drawing.Size(37, 20);
            this.txtCodFornecedor.TabIndex = 94;
            this.txtCodFornecedor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCodFornecedor.Enter += new System.EventHandler(this.txtCodFornecedor_Enter);
            this.txtCodFornecedor.Leave += new System.EventHandler(this.txtCodFornecedor_Leave);
            this.txtCodFornecedor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCodFornecedor_KeyPress);
            this.txtCodFornecedor.TextChanged += new System.EventHandler(this.txtCodFornecedor_TextChanged);
            this.txtCodFornecedor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodFornecedor_KeyDown);
            // 
            // btnPesqFornecedor
            // 
            this.btnPesqFornecedor.ForeColor = System.Drawing.Color.Transparent;
            this.btnPesqFornecedor.Image = ((System.Drawing.Image)(resources.GetObject("btnPesqFornecedor.Image")));
            this.btnPesqFornecedor.Location = new System.Drawing.Point(43, 30);
            this.btnPesqFornecedor.Name = "btnPesqFornecedor";
            this.btnPesqFornecedor.Size = new System.Drawing.Size(32, 23);
            this.btnPesqFornecedor.TabIndex = 95;
            this.btnPesqFornecedor.Click += new System.EventHandler(this.btnPesqFornecedor_Click);
            // 
            // lblDescrFornecedor
            // 
            this.lblDescrFornecedor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDescrFornecedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescrFornecedor.Location = new System.Drawing.Point(78, 35);
            this.lblDescrFornecedor.Name = "lblDescrFornecedor";
            this.lblDescrFornecedor.Size = new System.Drawing.Size(396, 14);
            this.lblDescrFornecedor.TabIndex = 97;
            // 
            // mdfEstatisticaFornecedor
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(639, 453);
            this.Name = "mdfEstatisticaFornecedor";
            this.Text = "Estatística por Fornecedor";
            this.Load += new System.EventHandler(this.mdfEstatisticaFornecedor_Load);
            this.tcEditor.ResumeLayout(false);
            this.tbGeral.ResumeLayout(false);
            this.gbItens.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
    #region "Itens list"
    /// <summary>
    /// A plain holder for one product row. PesquisaProdutosFornecedor fills it and
    /// AtualizaItensList reads it. Dates are kept as preformatted text and are empty when absent.
    /// </summary>
    public class cls_ItensProdutos
    {
        public int Numero_ItemArray = 0;
        public string CodBarra = "";
        public string Descricao = "";
        public string Unidade = "";
        /// <summary>
        /// Holds QTDE from CDESTOQUE when the stock-type parameter is above zero, and P.ESTOATU
        /// otherwise.
        /// </summary>
        public decimal EstoAtu = 0;
        public decimal PrecoCusto = 0;
        public decimal PrecoVenda = 0;
        public string CodFabric = "";
        public int CodGenero = 0;
        public string DtCadast = "";
        public string DtAlter = "";
        public int CodSetor = 0;
        public string Corredor = "";
        public string Pesavel = "";
        public string Inativo = "";
        public cls_ItensProdutos()
        {
        }
    }
    #endregion
}
