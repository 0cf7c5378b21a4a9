/*
 * Lists purchase orders alongside their supplier names in a register grid, and wires that grid's
 * insert, update and print actions to the static handlers here. Cadastrar builds the grid, query
 * and key, then attaches the handlers before showing it. Insert and update each create a fresh
 * order form in the shared field S and dispose it afterwards.
 */
using Draberix.Forms;
using Draberix.Report;

namespace VELRIVEX
{
    public class CadPedCompra
    {
        /// <summary>
        /// Shared by both form handlers; each call replaces it, so after a handler returns it holds
        /// a disposed form.
        /// </summary>
        public static frmPedCompra S;
        public static void Rg_OnUpdate(ref int Code)
        {
            S = new frmPedCompra();

            // Code is passed by ref, so the helper can change the value the register sees.
            Global.TelaDadosUpdt(ref Code, "Primeiro selecione um registro para alterar", S);

            S.Dispose();
        }

        public static void Rg_OnToPrint(ref int Code)
        {
            Reports.Exibir("PedidoCompra.dll");
        }

        public static void Rg_OnInsert(out int Code)
        {
            S = new frmPedCompra();
            // Code is an out parameter, so it must be assigned before the method returns.
            Code = Global.Run(S);
            S.Dispose();
        }

        public static void Cadastrar()
        {

            BasePedCompra p = new BasePedCompra(Global.Dados.db);
            Register r = new Register(Global.Dados.db) { FormConsult = p };

            r.AddColumn("Código", "CODPEDCOMPRA", 90);
            r.AddColumn("DT Emissao", "DTEMISSAO", 90);
            r.AddColumn("DT Entrega", "DTENTREGA", 90);
            r.AddColumn("Status", "STATUS", 60);
            r.AddColumn("Cod. Forn", "CODFORN", 65);
            r.AddColumn("Fornecedor", "RAZAOSOCIAL", 240);
            r.AddColumn("Fantasia", "FANTASIA", 240);
            r.AddColumn("Cod. Condicao", "CODCOND", 60);
            r.AddColumn("Cod. Forma", "CODFORMA", 50);
            r.AddColumn("Usuario", "CODUSUARIO", 65);
            r.AddColumn("DT Baixa", "DTBAIXA", 70);

            // Field names given to AddColumn must match these selected columns; the INNER JOIN
            // leaves out orders whose CODFORN has no supplier row.
            r.SQL= " SELECT P.CODPEDCOMPRA, P.DTEMISSAO, P.DTENTREGA, P.STATUS, P.CODFORN, "
                   + " F.RAZAOSOCIAL, F.FANTASIA, "
                   + " P.CODCOND, P.CODFORMA, P.CODUSUARIO, P.DTBAIXA "
                   + " FROM CDPEDCOMPRA P"
                   + " INNER JOIN CDFORNECEDOR F ON F.CODFORN = P.CODFORN"
                ;

            r.PrimaryKey = "CODPEDCOMPRA";
            r.Text = "Cadastro de Pedidos de Compras";

            r.OnInsert += new InsertEventHandler(Rg_OnInsert);
            r.OnUpdate += new UpdateConsultEventHandler(Rg_OnUpdate);
            r.OnToPrint += new UpdateConsultEventHandler(Rg_OnToPrint);
            r.Show();
        }
    }
}
