/*
 * Edits one price quotation, which is a header holding a date, notes and a status, plus a list of
 * items. The data lives in bsCotacao and is mirrored row for row in listRelacaoItens. On load the
 * form either prepares a new open quotation or loads an existing one, and it locks editing when
 * the status is not "AB". Items are added through the item dialog or the suggestion dialog, and
 * removed online items are remembered for later. Shortcut keys in ProcessCmdKey and the
 * context-menu entries call the same add, edit, remove and statistics methods. ToConfirm validates
 * the form, saves through bsCotacao, records the removed online items in a table and then hands
 * over to the base confirm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Draberix.Sql_Assistant;
using Draberix.Models;
using Draberix.Dialog;
using Draberix.Class;

using VELRIVEX.CRUD;

using Global;
using Draberix.Controls;

namespace VELRIVEX
{
    /// <summary>
    /// Builds on mdlBaseEdit, which supplies the btnConfirmar and btnCancelar buttons, the tcEdit
    /// and tbGeneral tabs, ID, StatusForm, ToConfirm and ToCancel used in this class.
    /// </summary>
    public class frmCotacao : mdlBaseEdit
    {
        /// <summary>
        /// Holds the quotation header in Tab and its items in Itens. Every load, edit and save in
        /// the form goes through this one instance, and new item objects are created against its db
        /// and sa.
        /// </summary>
        private bsCDCOTACAO bsCotacao = new bsCDCOTACAO(Dados.db, Dados.sa);
        /// <summary>
        /// Passed to Save, and stays Add unless Load finds the form in edit mode.
        /// </summary>
        private enmCrud tipo = enmCrud.Add;

        private System.Windows.Forms.Label lblRotuloStats;
        private System.Windows.Forms.Label lblStats;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblCod;
        private System.Windows.Forms.Label label1;
        private GroupBox groupBox1;
        private kcmTextBox txtData;
        private GroupBox groupBox2;
        private Button button1;
        private GroupBox groupBox3;
        private kcmTextBox txtObs;
        private kcmListview listRelacaoItens;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private Label label6;
        private IContainer components = null;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem adicionarF9ToolStripMenuItem;
        private ToolStripMenuItem removerF10ToolStripMenuItem;
        private ToolStripMenuItem estatisticaF6ToolStripMenuItem;
        /// <summary>
        /// Each entry pairs a quotation code with an item's online id. ExcluirItem fills it, and
        /// ToConfirm writes the entries to the database after Save.
        /// </summary>
        private List<KeyValuePair<int, string>> _itensExcluidos = new List<KeyValuePair<int, string>>();
        private Button button2;
        /// <summary>
        /// Shows the selected row's position against the row count.
        /// </summary>
        private Label lblIdx;

        public frmCotacao()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Opens the quotation by the form's ID and copies its date, notes and status into the
        /// controls. ToConfirm later copies them back, including the status label text.
        /// </summary>
        private void CarregaValoresAlteracao()
        {

            bsCotacao.Open(ID.ToInt());

            txtData.AsDateTime = bsCotacao.Tab.DTCOTACAO;
            txtObs.Text = bsCotacao.Tab.OBS;
            lblStats.Text = bsCotacao.Tab.STATUS;

            // Any status other than "AB" locks the form. The date, notes, item menu, suggestion
            // button, date picker and Confirm are disabled, so only viewing remains.
            if (bsCotacao.Tab.STATUS != "AB")
            {
                txtData.Enabled = false;
                txtObs.Enabled = false;
                // With the context menu gone, items can only be added or removed with F9 and F10.
                // Both keys check btnConfirmar, so disabling it below blocks them as well.
                listRelacaoItens.ContextMenuStrip = null;
                button2.Enabled = false;
                this.button1.Enabled = false;
                this.btnConfirmar.Enabled = false;

                Msg.Information("Cotação com Status Diferente de Aberto não permitirá alteração");
            }
        }
        /// <summary>
        /// Clears the list and defines six columns, each with a field key. The F6 handler reads the
        /// barcode through the "CODBARRA" key registered here, and the column order matches the six
        /// values every AddItems call passes.
        /// </summary>
        private void CarregaColunas()
        {
            listRelacaoItens.Clear();
            listRelacaoItens.AddColumn("Cod. Barra", "CODBARRA", 100);
            listRelacaoItens.AddColumn("Descrição", "DESCRICAO", 220);
            listRelacaoItens.AddColumn("Unidade", "UNIDADE", 80);
            listRelacaoItens.AddColumn("Qtde", "QTDE", 80);
            listRelacaoItens.AddColumn("Qtde Emb", "QTDEEMB", 80);
            listRelacaoItens.AddColumn("Qtde Total", "QTDETOTAL", 85);


        }

        /// <summary>
        /// This rebuilds the list from bsCotacao.Itens. Row i always matches Itens[i], which the
        /// index-based edit and remove code depends on.
        /// </summary>
        private void CarregaItem()
        {
            listRelacaoItens.Clear();

            CarregaColunas();

            for (int i = 0; i < bsCotacao.Itens.Count; i++)
            {
                listRelacaoItens.AddItems(
                     bsCotacao.Itens[i].Tab.CODBARRA,
                     bsCotacao.Itens[i].Tab.DESCRNF,
                     bsCotacao.Itens[i].Tab.UNDCOMPRA,
                     bsCotacao.Itens[i].Tab.QTDE.ToString(),
                     bsCotacao.Itens[i].Tab.QTDEEMBAL.ToString(),
                     bsCotacao.Itens[i].Tab.QTDETOTAL.ToString());

                // Rows with a nonzero total are drawn in blue and rows with a zero total in black.
                // The same rule is repeated wherever a row is added or edited.
                if (bsCotacao.Itens[i].Tab.QTDETOTAL == 0)
                {
                    listRelacaoItens.Items[i].ForeColor = Color.Black;
                }
                else
                {
                    listRelacaoItens.Items[i].ForeColor = Color.Blue;
                }
            }
        }
        /// <summary>
        /// Opens the item dialog with a fresh item tied to the same database objects. The dialog's
        /// duplicate-product lookup is answered by CI_OnPesquisaProd.
        /// </summary>
        private void AdicionaItem()
        {
            frmCotacaoItem CI = new frmCotacaoItem();
            CI.OnPesquisaProd += CI_OnPesquisaProd;
            CI.CotItem = new bsCDCOTACAOITEM(bsCotacao.db, bsCotacao.sa);
            // The new item is added to the quotation only when the dialog is confirmed. Cancelling
            // leaves both the list and the data unchanged.
            if (CI.Confirmed())
            {
                bsCotacao.Itens.Add(CI.CotItem);

                //Último Item
                int Idx = bsCotacao.Itens.Count - 1;

                // The list holds one row per item, so the new row lands at the same index Idx,
                // which the colour line below relies on.
                listRelacaoItens.AddItems(
                    bsCotacao.Itens[Idx].Tab.CODBARRA,
                     bsCotacao.Itens[Idx].Tab.DESCRNF,
                     bsCotacao.Itens[Idx].Tab.UNDCOMPRA,
                     bsCotacao.Itens[Idx].Tab.QTDE.ToString(),
                     bsCotacao.Itens[Idx].Tab.QTDEEMBAL.ToString(),
                     bsCotacao.Itens[Idx].Tab.QTDETOTAL.ToString());
                listRelacaoItens.Items[Idx].ForeColor = bsCotacao.Itens[Idx].Tab.QTDETOTAL == 0 ? Color.Black : Color.Blue;

            }
        }

        /// <summary>
        /// This tells the item dialog whether the barcode is already in the quotation, so it can
        /// refuse a duplicate product.
        /// </summary>
        private void CI_OnPesquisaProd(string CodBarra, out bool ProdInserido)
        {
            ProdInserido = bsCotacao.ProdutoExiste(CodBarra);
        }

        /// <summary>
        /// Edits the selected item through a copy, because the dialog works on a new object filled
        /// by Assign. The stored item is overwritten only on confirm, so cancelling leaves it
        /// untouched. With no selection the method returns without any message.
        /// </summary>
        private void AlterarItem()
        {
            if (listRelacaoItens.SelectedIndices.Count != 0)
            {
                if (listRelacaoItens.Focused)
                {
                    // Only the first selected row is edited, and only when the list has focus.
                    // Otherwise the user gets a warning.
                    int Idx = listRelacaoItens.SelectedIndices[0];
                    frmCotacaoItem CI = new frmCotacaoItem();

                    CI.CotItem = new bsCDCOTACAOITEM(bsCotacao.db, bsCotacao.sa);
                    CI.CotItem.Assign(bsCotacao.Itens[Idx]);

                    // The item dialog is locked whenever Confirm is disabled, which means a
                    // quotation not in status "AB" cannot have its items changed.
                    CI.Bloqueio = !this.btnConfirmar.Enabled;

                    if (CI.Confirmed())
                    {
                        bsCotacao.Itens[Idx].Assign(CI.CotItem);

                        // Clearing SubItems also clears the first cell, so the row text is reset
                        // next. The alternating back colour is saved first and restored afterwards
                        // so the row keeps its stripe.
                        Color bkC = listRelacaoItens.Items[Idx].BackColor;

                        listRelacaoItens.Items[Idx].SubItems.Clear();
                        listRelacaoItens.Items[Idx].Text = CI.CotItem.Tab.CODBARRA;
                        listRelacaoItens.Items[Idx].SubItems.AddRange(new string[] { CI.CotItem.Tab.DESCRNF, CI.CotItem.Tab.UNDCOMPRA, CI.CotItem.Tab.QTDE.ToString(), CI.CotItem.Tab.QTDEEMBAL.ToString(), CI.CotItem.Tab.QTDETOTAL.ToString() });
                        listRelacaoItens.Items[Idx].BackColor = bkC;

                        if (CI.CotItem.Tab.QTDETOTAL == 0)
                        {
                            listRelacaoItens.Items[Idx].ForeColor = Color.Black;
                        }
                        else
                        {
                            listRelacaoItens.Items[Idx].ForeColor = Color.Blue;
                        }
                    }
                }
                else
                {
                    // Reached when a row is selected but the list does not have focus, for example
                    // when F11 is pressed while another control is active.
                    Msg.Warning("Nenhum item selecionado!");
                }
            }
        }


        /// <summary>
        /// Removes a row only after the user agrees, and only while the list has focus and has a
        /// selection. In every other case it does nothing.
        /// </summary>
        private void ExcluirItem()
        {
            if (listRelacaoItens.SelectedIndices.Count > 0)
            {
                if (listRelacaoItens.Focused)
                {
                    // Only the first selected row is removed, even when several are selected.
                    int Idx = listRelacaoItens.SelectedIndices[0];

                    if (Msg.Question("Tem certeza que deseja remover o item\n" + bsCotacao.Itens[Idx].Tab.DESCRNF + " ?"))
                    {
                        //Verifica se este item esta na lista da API
                        if (bsCotacao.Itens[Idx].Tab.IDCOTACAOONLINE.IsNotNullOrEmpty())
                        {
                            //Adiciona à lista de Itens Excluidos que serão usados no evento Confirm dessa classe
                            _itensExcluidos.Add(new KeyValuePair<int, string>(bsCotacao.Tab.CODCOTACAO, bsCotacao.Itens[Idx].Tab.IDCOTACAOONLINE));
                        }

                        // The item is removed from the data list and from the ListView at the same
                        // index, so both stay aligned for later edits and removals that use
                        // SelectedIndices.
                        bsCotacao.Itens.RemoveAt(Idx);

                        listRelacaoItens.Items.RemoveAt(Idx);
                    }
                }
            }
        }
        /// <summary>
        /// Returns true when a required field is empty, after showing a warning with one line per
        /// missing field and moving focus to that field. Only the date is checked, so an empty date
        /// produces "Falta Preencher : " followed by "- Data ".
        /// </summary>
        private bool FaltaPreencher()
        {
            string Falta = "";

            if (txtData.Text == "")
            {
                txtData.Select();
                Falta += "- Data \n";
            }

            if (Falta != "")
            {
                Msg.Warning("Falta Preencher : \n" + Falta);
            }

            return Falta != "";
        }



        /// <summary>
        /// Runs its checks in order and stops at the first one that fails: no rows, a missing date,
        /// then a declined zero-quantity question. Only when all of them pass are the controls
        /// copied into Tab, the quotation saved, the removed online items written, and
        /// base.ToConfirm called last.
        /// </summary>
        public override void ToConfirm()
        {
            // Saving needs at least one row in the list. An empty quotation never reaches the date
            // check or Save.
            if (listRelacaoItens.Items.Count <= 0)
            {
                Msg.Warning("Nenhum item adiconado.");

                return;
            }

            if (FaltaPreencher())
            {
                return;
            }

            bool resposta = true;

            // Verifica se tem itens na cotação de preços
            //com quantidade zerada. Item com quantidade zerada não produz uma cotação para este item.
            var itemComQuantidadeZerada = bsCotacao.Itens.Exists(p => p.Tab.QTDE <= 0);

            // Exists is true when any item has a QTDE of zero or less. For example, two items with
            // QTDE 5 and 0 raise the question, and answering no leaves the form open with nothing
            // saved.
            if (itemComQuantidadeZerada)
            {
                resposta = Msg.Question("Existem um ou mais itens com quantidade não especificada. Itens com quantidade não especificada não são adicionados na cotação de preços. Deseja continuar?");
            }

            if (resposta)
            {
                bsCotacao.Tab.DTCOTACAO = txtData.AsDateTime;
                bsCotacao.Tab.OBS = txtObs.Text;
                // The status comes from the label, which Load sets to "AB" for a new quotation and
                // CarregaValoresAlteracao fills from the stored record.
                bsCotacao.Tab.STATUS = lblStats.Text;

                bsCotacao.Save(tipo);
                // The saved code becomes the form's result, so the caller can find the quotation
                // that was just stored.
                ID.CentralObject = bsCotacao.Tab.CODCOTACAO;

                //Salva os itens excluidos para serem usados em: btnConfirmar.Click
                foreach (var item in _itensExcluidos)
                {
                    // Each removed online item is written as one row holding the quotation code
                    // and the online id. Single quotes in the id are doubled so the string literal
                    // stays closed; for example, ab'c is stored as 'ab''c'.
                    string script = $"insert into CD_ITEMS_COTACAO_EXCLUIDOS values({item.Key}, '{item.Value.Replace("'", "''")}')";

                    // These rows are written only after Save returns, so if Save throws, none of
                    // them are written.
                    Dados.db.AsDataset(script);
                }

                // Called last, once the data is saved and ID holds the stored code.
                base.ToConfirm();
            }
        }


        //----------------------------------- SUGESTÃO DE COTAÇÂO --------------

        private void AdicionarItemSugestao()
        {
            if (!VerificaItem())
                return;

            // Suggestions fill an empty quotation only, so the ListView rows and bsCotacao.Itens
            // stay index-aligned from zero and preencheLista(Idx) colours the row it just added.
            frmSugestao sgt = new frmSugestao();

            // Nothing is added if the dialog is cancelled or its result has no table or no rows.
            if (sgt.Confirmed())
            {
                if (sgt.DSFILTRO.Tables.Count > 0)
                {
                    if (sgt.DSFILTRO.Tables[0].Rows.Count > 0)
                    {
                        // The progress window is sized to the row count. BeginUpdate and EndUpdate
                        // stop the list from repainting once per added row.
                        Draberix.Forms.Progress pgr = new Draberix.Forms.Progress(sgt.DSFILTRO.Tables[0].Rows.Count);

                        listRelacaoItens.BeginUpdate();
                        for (int i = 0; i < sgt.DSFILTRO.Tables[0].Rows.Count; i++)
                        {
                            pgr.Show();
                            bsCDCOTACAOITEM CT = new bsCDCOTACAOITEM(bsCotacao.db, bsCotacao.sa);

                            // Each value is taken from row i of the dialog's result, by column
                            // name.
                            CT.Tab.CODBARRA = ConvertValue.ToString("CODBARRA", i, sgt.DSFILTRO);
                            CT.Tab.DESCRNF = ConvertValue.ToString("DESCRICAO", i, sgt.DSFILTRO);
                            CT.Tab.UNDCOMPRA = ConvertValue.ToString("UNDCOMPRA", i, sgt.DSFILTRO);
                            // Suggested items start with a quantity of zero, so the total is
                            // calculated from the package quantity alone. These items trigger the
                            // zero-quantity question when saving.
                            CT.Tab.QTDE = 0;
                            CT.Tab.QTDEEMBAL = ConvertValue.ToDecimal("QTDEMBAL", i, sgt.DSFILTRO);
                            if (CT.Tab.QTDE == 0)
                            {
                                CT.CalculaQtdeTotal();
                            }


                            // The item is added to Itens before preencheLista runs, because
                            // preencheLista reads it back by index.
                            bsCotacao.Itens.Add(CT);

                            int Idx = bsCotacao.Itens.Count - 1;

                            preencheLista(Idx);
                        }
                        listRelacaoItens.EndUpdate();
                        // Closed after EndUpdate, once every row has been added.
                        pgr.Close();
                    }
                    else
                        return;
                }
            }
        }

        /// <summary>
        /// Allows a suggestion only while the list is empty, and warns otherwise.
        /// </summary>
        private bool VerificaItem()
        {
            if (listRelacaoItens.Items.Count != 0)
            {
                Msg.Warning("Não é possivel fazer uma sugestão de compra quando já existem itens adicionados");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Appends the row for Itens[idx] and colours it. Here idx must equal the new row's index,
        /// which holds only while the list and Itens have the same count.
        /// </summary>
        private void preencheLista(int idx)
        {
            //Preenche a ListView
            listRelacaoItens.AddItems(
             bsCotacao.Itens[idx].Tab.CODBARRA,
             bsCotacao.Itens[idx].Tab.DESCRNF,
             bsCotacao.Itens[idx].Tab.UNDCOMPRA,
             bsCotacao.Itens[idx].Tab.QTDE.ToString(),
             bsCotacao.Itens[idx].Tab.QTDEEMBAL.ToString(),
             bsCotacao.Itens[idx].Tab.QTDETOTAL.ToString());

            if (bsCotacao.Itens[idx].Tab.QTDETOTAL == 0)
            {
                listRelacaoItens.Items[idx].ForeColor = Color.Black;
            }
            else
            {
                listRelacaoItens.Items[idx].ForeColor = Color.Blue;
            }
        }
        //----------------------------------------------------------------------



        //=================================================================================
        //---------------------EVENTOS-------------------------------------------

        private void frmCotacao_Load(object sender, EventArgs e)
        {
            // Only the new and edit states are handled. Any other state leaves tipo at Add and
            // just fills the item list.
            if (StatusForm == enmStatusForm.NewRecord)
            {
                tipo = enmCrud.Add;

                // New quotations default to the server date and status "AB". The status label is
                // hidden because an open status is implied.
                txtData.AsDateTime = Dados.db.DateTimeServer();

                lblStats.Visible = false;
                lblRotuloStats.Visible = false;

                lblStats.Text = "AB";

                // A new code is reserved from the generator only for display. The saved code is
                // read back after Save.
                lblCod.Text = Dados.dbu.GeneratorID("CDCOTACAO", "CODCOTACAO").ToString();
            }
            else if (StatusForm == enmStatusForm.EditRecord)
            {
                CarregaValoresAlteracao();
                // The edit mode is set after loading, and Save(tipo) later chooses between insert
                // and update.
                tipo = enmCrud.Edit;
                lblCod.Text = ID.ToString();
            }
            // Runs in both modes and fills the list from Itens after the header fields are set.
            CarregaItem();
        }

        private void button1_Click(object sender, EventArgs e)
        {

            // Overwrites the date with whatever DateWizard.SelectDate returns.
            this.txtData.AsDateTime = DateWizard.SelectDate();

        }

        private void adicionarF9ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AdicionaItem();
        }

        private void listRelacaoItens_DoubleClick(object sender, EventArgs e)
        {
            AlterarItem();
        }

        private void removerF10ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExcluirItem();
        }

        /// <summary>
        /// Builds a key-down message for F6 and passes it to ProcessCmdKey, so the menu entry and
        /// the key share one code path.
        /// </summary>
        private void estatisticaF6ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Message msg = Message.Create(Handle, 0x100, (IntPtr)Keys.F6, IntPtr.Zero);
            ProcessCmdKey(ref msg, Keys.F6);
        }

        /// <summary>
        /// Handles the form's shortcut keys before the focused control sees them. Add, remove and
        /// confirm are gated by btnConfirmar, so they stop working on a locked quotation. Edit with
        /// F11 still opens the dialog, but in locked mode.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Stays false for unlisted keys and for F5, F7 and F8, which are therefore reported as
            // not handled.
            bool processa = false;

            // The key is read from WParam rather than keyData, so modifier keys do not affect
            // which case runs. Returning true on handled keys stops them from reaching the focused
            // control.
            switch ((Keys)msg.WParam.ToInt32())
            {
                case Keys.F6:
                    //F6 - ESTATISTICA
                    if (listRelacaoItens.SelectedIndices.Count != 0)
                    {
                        // Reads the barcode of the first selected row through the list's field
                        // key, then shows the statistics window and disposes it through using.
                        string CodBarra = listRelacaoItens.getField("CODBARRA", listRelacaoItens.SelectedIndices[0]).ToString();

                        using (var frm = new Draberix.Solus.frmEstatisticas(Dados.db, Dados.dbu, CodBarra, 0))
                            frm.Confirmed();
                    }
                    // Marked as handled even when nothing is selected, in which case no window
                    // opens.
                    processa = true;
                    break;

                case Keys.F9:
                    //F9 - Adiciona Item;
                    if (btnConfirmar.Enabled)
                        AdicionaItem();
                    processa = true;
                    break;

                case Keys.F10:
                    //F10 - Remover;
                    if (btnConfirmar.Enabled)
                        ExcluirItem();
                    processa = true;
                    break;

                case Keys.F11:
                    //F11 - Alterar;
                    AlterarItem();
                    processa = true;
                    break;

                case Keys.Enter:
                    // Enter opens the editor only when the list has focus, but it is marked
                    // handled in every case except in the notes, so it never triggers AcceptButton.
                    if (listRelacaoItens.Focused)
                    {
                        AlterarItem();
                    }
                    processa = !txtObs.Focused;
                    break;

                case Keys.F3:
                    //F3-Confirmar
                    if (btnConfirmar.Enabled)
                        this.ToConfirm();
                    processa = true;
                    break;

                case Keys.F4:
                    //F4-Cancelar
                    this.ToCancel();
                    // Cancel runs whatever the status, since nothing here checks it.
                    processa = true;
                    break;

                case Keys.F5:
                    break;

                case Keys.F7:
                    break;

                case Keys.F8:
                    break;
            }
            return processa;
        }

        private void btSugestaoCotacaoClick(object sender, EventArgs e)
        {
            AdicionarItemSugestao();
        }


        private void txtData_Leave(object sender, EventArgs e)
        {
            // Leaving the date box empty or with an invalid date sets it to today's local date.
            if (!DateTime.TryParse(txtData.Text, out DateTime _))
                txtData.Text = DateTime.Now.ToShortDateString();
        }

        private void listRelacaoItens_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the selection is cleared, the label keeps its last text.
            if (listRelacaoItens.SelectedIndices.Count != 0)
            {
                // The position is shown 1-based; for example, the third of ten rows reads "3/10".
                lblIdx.Text = (listRelacaoItens.SelectedIndices[0] + 1).ToString() + "/" + listRelacaoItens.Items.Count.ToString();
            }
        }


        /// <summary>
        /// Disposes the container that owns the context menu and the two text boxes before the base
        /// form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The list gets contextMenuStrip1, whose entries call the same methods
        /// as F9, F10 and F6. The notes box accepts Enter for new lines, which matches the Enter
        /// case in ProcessCmdKey, and btnConfirmar is the form's AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCotacao));
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("ListViewGroup", System.Windows.Forms.HorizontalAlignment.Left);
            this.label1 = new System.Windows.Forms.Label();
            this.lblCod = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblStats = new System.Windows.Forms.Label();
            this.lblRotuloStats = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.txtData = new Draberix.Controls.kcmTextBox(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblIdx = new System.Windows.Forms.Label();
            this.listRelacaoItens = new Draberix.Controls.kcmListview();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.adicionarF9ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removerF10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.estatisticaF6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtObs = new Draberix.Controls.kcmTextBox(this.components);
            this.button2 = new System.Windows.Forms.Button();
            this.tbGeneral.SuspendLayout();
            this.tcEdit.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbGeneral
            // 
            this.tbGeneral.Controls.Add(this.button2);
            this.tbGeneral.Controls.Add(this.groupBox3);
            this.tbGeneral.Controls.Add(this.groupBox2);
            this.tbGeneral.Controls.Add(this.groupBox1);
            this.tbGeneral.Size = new System.Drawing.Size(673, 360);
            // 
            // tcEdit
            // 
            this.tcEdit.Location = new System.Drawing.Point(4, 0);
            this.tcEdit.Size = new System.Drawing.Size(681, 386);
            this.tcEdit.TabIndex = 0;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(595, 390);
            this.btnCancelar.TabIndex = 2;
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Location = new System.Drawing.Point(499, 390);
            this.btnConfirmar.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Código :";
            // 
            // lblCod
            // 
            this.lblCod.AutoSize = true;
            this.lblCod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCod.Location = new System.Drawing.Point(62, 20);
            this.lblCod.Name = "lblCod";
            this.lblCod.Size = new System.Drawing.Size(28, 13);
            this.lblCod.TabIndex = 1;
            this.lblCod.Text = "007";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(241, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Data :";
            // 
            // lblStats
            // 
            this.lblStats.AutoSize = true;
            this.lblStats.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStats.Location = new System.Drawing.Point(182, 20);
            this.lblStats.Name = "lblStats";
            this.lblStats.Size = new System.Drawing.Size(0, 13);
            this.lblStats.TabIndex = 3;
            // 
            // lblRotuloStats
            // 
            this.lblRotuloStats.AutoSize = true;
            this.lblRotuloStats.Location = new System.Drawing.Point(134, 20);
            this.lblRotuloStats.Name = "lblRotuloStats";
            this.lblRotuloStats.Size = new System.Drawing.Size(43, 13);
            this.lblRotuloStats.TabIndex = 2;
            this.lblRotuloStats.Text = "Status :";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.txtData);
            this.groupBox1.Controls.Add(this.lblRotuloStats);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lblStats);
            this.groupBox1.Controls.Add(this.lblCod);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(441, 48);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Informações Gerais";
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(389, 14);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(27, 23);
            this.button1.TabIndex = 6;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtData
            // 
            this.txtData.AsDateTime = new System.DateTime(2009, 3, 2, 11, 15, 43, 281);
            this.txtData.AsDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtData.AutoTypeValue = Draberix.Controls.enmAutoTypeValue.StringDate;
            this.txtData.Location = new System.Drawing.Point(282, 16);
            this.txtData.Name = "txtData";
            this.txtData.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtData.Size = new System.Drawing.Size(105, 20);
            this.txtData.TabIndex = 5;
            this.txtData.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtData.UnSelectedColor = System.Drawing.SystemColors.Window;
            this.txtData.Leave += new System.EventHandler(this.txtData_Leave);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblIdx);
            this.groupBox2.Controls.Add(this.listRelacaoItens);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Location = new System.Drawing.Point(6, 61);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(661, 207);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Relação de Items";
            // 
            // lblIdx
            // 
            this.lblIdx.AutoSize = true;
            this.lblIdx.Location = new System.Drawing.Point(6, 184);
            this.lblIdx.Name = "lblIdx";
            this.lblIdx.Size = new System.Drawing.Size(24, 13);
            this.lblIdx.TabIndex = 2;
            this.lblIdx.Text = "1/1";
            // 
            // listRelacaoItens
            // 
            this.listRelacaoItens.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.listRelacaoItens.ContextMenuStrip = this.contextMenuStrip1;
            this.listRelacaoItens.FullRowSelect = true;
            listViewGroup1.Header = "ListViewGroup";
            listViewGroup1.Name = "listViewGroup1";
            this.listRelacaoItens.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1});
            this.listRelacaoItens.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listRelacaoItens.ItemAlternateBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.listRelacaoItens.ItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(213)))));
            this.listRelacaoItens.Location = new System.Drawing.Point(6, 14);
            this.listRelacaoItens.Name = "listRelacaoItens";
            this.listRelacaoItens.OwnerDraw = true;
            this.listRelacaoItens.Size = new System.Drawing.Size(649, 167);
            this.listRelacaoItens.TabIndex = 0;
            this.listRelacaoItens.UseCompatibleStateImageBehavior = false;
            this.listRelacaoItens.SelectedIndexChanged += new System.EventHandler(this.listRelacaoItens_SelectedIndexChanged);
            this.listRelacaoItens.DoubleClick += new System.EventHandler(this.listRelacaoItens_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Código";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Descrição";
            this.columnHeader2.Width = 310;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Unidade";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Qtde. Total";
            this.columnHeader4.Width = 70;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "R$ Embalagem";
            this.columnHeader5.Width = 85;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Total";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.adicionarF9ToolStripMenuItem,
            this.removerF10ToolStripMenuItem,
            this.estatisticaF6ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(150, 70);
            // 
            // adicionarF9ToolStripMenuItem
            // 
            this.adicionarF9ToolStripMenuItem.Name = "adicionarF9ToolStripMenuItem";
            this.adicionarF9ToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.adicionarF9ToolStripMenuItem.Text = "Adicionar F9";
            this.adicionarF9ToolStripMenuItem.Click += new System.EventHandler(this.adicionarF9ToolStripMenuItem_Click);
            // 
            // removerF10ToolStripMenuItem
            // 
            this.removerF10ToolStripMenuItem.Name = "removerF10ToolStripMenuItem";
            this.removerF10ToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.removerF10ToolStripMenuItem.Text = "Remover F10";
            this.removerF10ToolStripMenuItem.Click += new System.EventHandler(this.removerF10ToolStripMenuItem_Click);
            // 
            // estatisticaF6ToolStripMenuItem
            // 
            this.estatisticaF6ToolStripMenuItem.Name = "estatisticaF6ToolStripMenuItem";
            this.estatisticaF6ToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.estatisticaF6ToolStripMenuItem.Text = "Estatistica F6";
            this.estatisticaF6ToolStripMenuItem.Click += new System.EventHandler(this.estatisticaF6ToolStripMenuItem_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(90, 187);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(468, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "F9 - INSERIR ITEM       F10 - EXCLUIR ITEM       F11 -  ALTERAR ITEM        F" +
    "6 - ESTATISTICA";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtObs);
            this.groupBox3.Location = new System.Drawing.Point(6, 274);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(661, 84);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Observação";
            // 
            // txtObs
            // 
            this.txtObs.AsDateTime = new System.DateTime(2009, 3, 2, 11, 15, 43, 125);
            this.txtObs.AsDecimal = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtObs.Location = new System.Drawing.Point(6, 16);
            this.txtObs.AcceptsReturn = true;
            this.txtObs.Multiline = true;
            this.txtObs.Name = "txtObs";
            this.txtObs.SelectedColor = System.Drawing.SystemColors.Info;
            this.txtObs.Size = new System.Drawing.Size(649, 62);
            this.txtObs.TabIndex = 0;
            this.txtObs.UnSelectedColor = System.Drawing.SystemColors.Window;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(476, 12);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(167, 42);
            this.button2.TabIndex = 3;
            this.button2.Text = "Sugestão de Cotação";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.btSugestaoCotacaoClick);
            // 
            // frmCotacao
            // 
            this.AcceptButton = this.btnConfirmar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(690, 415);
            this.KeyPreview = true;
            this.Name = "frmCotacao";
            this.Text = "Itens para Cotação de Preços";
            this.Load += new System.EventHandler(this.frmCotacao_Load);
            this.Controls.SetChildIndex(this.tcEdit, 0);
            this.Controls.SetChildIndex(this.btnCancelar, 0);
            this.Controls.SetChildIndex(this.btnConfirmar, 0);
            this.tbGeneral.ResumeLayout(false);
            this.tcEdit.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
