/*
 * Cancels an open purchase order by overriding the search and write hooks of
 * frmBaixaCancelamentoBase. A search loads the order's note into lblObsPedido and its items into
 * the inherited arrItens list. Cancelling sets the order status to 'CA', marks its items 'C' and
 * sets its linked financial entries to 'CA'. BaixaPedido runs these updates in that order, each as
 * its own statement.
 */
using System;
using System.ComponentModel;
using System.Data;
using Draberix.Database;
using Draberix.Dialog;

namespace VELRIVEX.Compras.Pedido
{
    /// <summary>
    /// Cancelamento do pedido de compra.
    /// </summary>
    public class frmCancelamentoPedido : frmBaixaCancelamentoBase
    {
        private IContainer components = null;

        public frmCancelamentoPedido()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Lookup query for the search button: distinct order codes with their notes. The inner
        /// join keeps only orders with at least one item, and there is no status filter here.
        /// </summary>
        protected override string RetornaSqlBotaoPesquisa()
        {
            return "SELECT DISTINCT P.CODPEDCOMPRA, P.OBS FROM CDPEDCOMPRA P INNER JOIN CDPEDCOMPRAITEM PI ON (P.CODPEDCOMPRA = PI.CODPEDCOMPRA) ";
        }

        /// <summary>
        /// Rebuilds arrItens with the barcode, description and BAIXADO flag of each item of the
        /// order, but only while the order status is 'AB'. A code of zero does nothing.
        /// </summary>
        protected override void PesquisaItens(int aCodPedido)
        {
            if (aCodPedido != 0)
            {
                string strSql;
                DataSet ds = new DataSet();

                strSql = "SELECT PI.CODBARRA, PI.DESCRICAO, PI.BAIXADO "
                         + "FROM CDPEDCOMPRAITEM PI "
                         + "INNER JOIN CDPEDCOMPRA P ON(P.CODPEDCOMPRA = PI.CODPEDCOMPRA) "
                         + "WHERE PI.CODPEDCOMPRA = "
                         + aCodPedido + " AND P.STATUS = " + Global.Dados.dbu.QuotedStr("AB");

                ds = Global.Dados.db.AsDataset(strSql);

                // Cleared before the row check, so a search that finds nothing leaves an empty
                // list instead of the items of an earlier order.
                arrItens.Clear();
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                        {
                            clsItensPedido clsItem;
                            clsItem = new clsItensPedido();
                            clsItem.CodBarra = ds.Tables[0].Rows[i]["CODBARRA"].ToString();
                            clsItem.Descricao = ds.Tables[0].Rows[i]["DESCRICAO"].ToString();
                            clsItem.Status = ds.Tables[0].Rows[i]["BAIXADO"].ToString();

                            arrItens.Add(clsItem);
                        }
                    }
                    else
                    {
                        // No rows means the order does not exist or is not 'AB'. The code box is
                        // emptied, focused and selected for a new entry.
                        Msg.Warning("Pedido inexistente. Favor verificar!");
                        txtCodPedCompra.Text = "";
                        txtCodPedCompra.Select();
                        txtCodPedCompra.SelectAll();
                    }
                }
                else
                {
                    Msg.Warning("Pedido inexistente. Favor verificar!");
                    txtCodPedCompra.Text = "";
                    txtCodPedCompra.Select();
                    txtCodPedCompra.SelectAll();
                }

                // The list view is refreshed only when items were found, so a failed search leaves
                // the view untouched.
                if (arrItens.Count > 0)
                {
                    AtualizaItensList();
                }
            }
        }

        /// <summary>
        /// The note query needs status 'AB' and at least one item with BAIXADO 'N'. The item search
        /// has no BAIXADO filter, so an order whose items are all settled shows its items with an
        /// empty note.
        /// </summary>
        protected override void PesquisaPedido(int aCodPedido)
        {
            if (aCodPedido != 0)
            {
                //  Buscando Obs do Pedido de Compra
                string obs = Global.Dados.db.SQL("SELECT DISTINCT P.OBS FROM CDPEDCOMPRA P "
                                                 + "INNER JOIN CDPEDCOMPRAITEM PI ON (P.CODPEDCOMPRA = PI.CODPEDCOMPRA) "
                                                 + "WHERE P.CODPEDCOMPRA = "
                                                 + aCodPedido + " AND P.STATUS = " + Global.Dados.dbu.QuotedStr("AB") + " AND PI.BAIXADO = " + Global.Dados.dbu.QuotedStr("N")).ToString(); 
                if (obs != "")
                {
                    lblObsPedido.Text = obs;
                }
                else
                {
                    lblObsPedido.Text = "";
                }

                PesquisaItens(aCodPedido);
                // base.PesquisaPedido tem que ser chamado no fim
                base.PesquisaPedido(aCodPedido);
            }
        }

        private void frmCancelamentoPedido_Load(object sender, EventArgs e)
        {
            // Inherited prompt for the base form to use when the user leaves the form.
            strMensagemCancelamento = "Confirma sair do Cancelamento do pedido de compra?";
        }

        /// <summary>
        /// Sets to 'CA' every financial entry with IDLANCTELAS 'M' whose IDREF equals this order
        /// code.
        /// </summary>
        protected override void CancelaPrevisoes(int aCodPedido)
        {
            string strSql;

            strSql = "UPDATE LANC_FIN SET STATUS = 'CA' WHERE IDLANCTELAS = 'M' AND IDREF = " + aCodPedido + ";";

            Global.Dados.db.ToModify(strSql);
        }

        protected override void BaixaItens(int aCodPedido)
        {
            string strSql = "";

            // Every item of the order gets 'C' in BAIXADO, whatever its current value, including
            // items already settled.
            strSql = "UPDATE CDPEDCOMPRAITEM SET BAIXADO = 'C' WHERE CODPEDCOMPRA = " + aCodPedido + ";";

            Global.Dados.db.ToModify(strSql);
        }

        protected override void BaixaPedido(int aCodPedido)
        {
            string strSql = "";
            // The server clock is read once, so DTBAIXA and HRBAIXA both come from the same
            // instant in Agora.
            DateTime Agora = Global.Dados.db.DateTimeServer();

            // SlsLgn is cast to Solus.bsLoginSolus.CustomLogin to read CodUsuario. The cast throws
            // if the login object is of another type.
            strSql = "UPDATE CDPEDCOMPRA SET STATUS = 'CA', " 
                    + "CODUSUARIO = " + ((Solus.bsLoginSolus.CustomLogin)Global.Dados.SlsLgn).CodUsuario + ", "
                    + "DTBAIXA = " + Global.Dados.dbu.QuotedStr(Global.Dados.db.getDbDateValue(enmTypeDateField.dtDateVal, Agora)) + ", " 
                    + "HRBAIXA = " + Global.Dados.dbu.QuotedStr(Global.Dados.db.getDbDateValue(enmTypeDateField.dtDateVal, Agora)) + " "
                    + "WHERE CODPEDCOMPRA = "
                    + aCodPedido + ";";

            Global.Dados.db.ToModify(strSql);

            // The header is updated first, then the items, then the financial entries, each
            // through a separate ToModify call.
            BaixaItens(aCodPedido);
            CancelaPrevisoes(aCodPedido);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are freed only on an explicit Dispose; the base class always runs
            // afterwards.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: names the inherited controls, sets the size and title, and wires Load so
        /// the exit prompt is set when the form opens.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // txtCodPedCompra
            // 
            this.txtCodPedCompra.Name = "txtCodPedCompra";
            // 
            // btnPesqPedido
            // 
            this.btnPesqPedido.Name = "btnPesqPedido";
            // 
            // lblObsPedido
            // 
            this.lblObsPedido.Name = "lblObsPedido";
            // 
            // lstItensPedido
            // 
            this.lstItensPedido.Name = "lstItensPedido";
            // 
            // frmCancelamentoPedido
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(512, 234);
            this.Name = "frmCancelamentoPedido";
            this.Text = "Cancelamento do pedido de compra";
            this.Load += new System.EventHandler(this.frmCancelamentoPedido_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
