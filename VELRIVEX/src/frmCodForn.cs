/*
 * Edits a supplier's product code for one product. The caller sets CodProdForn, CodFornecedor and
 * CodBar before showing the form, Load puts the current code in the text box, and confirming
 * writes the box's text to the PRODFORN row matching that supplier and barcode.
 */
using System.Windows.Forms;
using VELRIVEX.CRUD;
using Draberix.Sql_Assistant;
using Global;

namespace VELRIVEX
{
    public partial class frmCodForn : Draberix.Models.mdlBaseEdit
    {
        private string _CodProdForn;
        private string _CodBar;
        private int _CodFornecedor;
        private bsPRODFORN _ProdForn;

        public frmCodForn()
        {
            InitializeComponent();
        }

        public string CodProdForn
        {
            set { _CodProdForn = value; }
            get { return _CodProdForn; }
        }

        public int CodFornecedor
        {
            set { _CodFornecedor = value; }
            get { return _CodFornecedor; }
        }

        public string CodBar
        {
            set { _CodBar = value; }
            get { return _CodBar; }
        }

        public bsPRODFORN ProdForn
        {
            set { _ProdForn = value; }
            get { return _ProdForn; }
        }

        private void gravaFornecedor(){

          bool ok = false;
          frmPedCompraItem frm = new frmPedCompraItem();
          frmPedCompra frmPC = new frmPedCompra();
          SqlAssistant pr = new SqlAssistant(Dados.db, "PRODFORN");
          pr.Clear();
            // An empty box stores SQL NULL rather than an empty string.
            if (txtCodForn.Text == "")
            {
                  pr.AddField("CODPRODFORN", (string)null );
            }
            else
            {
                 pr.AddField("CODPRODFORN", txtCodForn.Text );
            }
          // The barcode has its single quotes doubled, so "78'9" becomes '78''9'; a null barcode
          // matches ''. The supplier id is an int and is inserted unquoted.
          ok = pr.Update("WHERE CODFORN = "+ _CodFornecedor.ToString()+ " AND CODBARRA = '"+ (_CodBar ?? "").Replace("'", "''") + "'");
          // Only a successful update hands the new code to the caller through CentralObject and
          // sets DialogResult to OK.
          if (ok)
          {
                base.ID.CentralObject = txtCodForn.Text;
                this.DialogResult = DialogResult.OK;
          }
        }

        private void frmCodForn_Load(object sender, System.EventArgs e)
        {
            // An unset code shows as an empty field.
            txtCodForn.Text = _CodProdForn;
            frmPedCompraItem frm = new frmPedCompraItem();
            
        }

        public override void ToConfirm()
        {
            // The save runs before the base confirm step.
            gravaFornecedor();
            base.ToConfirm();
        }

    }
}
