/*
 * Lists quotation records from CDCOTACAO in a Register grid and opens a frmCotacao edit form for
 * inserts and updates. Cadastrar sets up the columns, query and primary key, attaches the insert
 * and update handlers, and shows the grid. Each handler puts a new form into the shared static S,
 * passes it to a Global helper, and disposes it before returning.
 */
using Draberix.Forms;


namespace VELRIVEX
{
	public static class CadCotacao
	{
	 	    /// <summary>
	 	    /// Replaced on every handler call and disposed before that handler returns, so it only
	 	    /// refers to a live form while a handler is running.
	 	    /// </summary>
	 	    public static frmCotacao S;
        #region Eventos

        private static void Rg_OnUpdate(ref int Code)
        {
            S = new frmCotacao();
            Global.TelaDadosUpdt(ref Code, "Primeiro selecione um registro para alterar", S);
            S.Dispose();
            
        }

        private static void Rg_OnConsult(ref int Code)
        {
            S = new frmCotacao();
            Global.TelaDadosConsult(ref Code, "Primeiro selecione uma registro para consultar", S);
            S.Dispose();
        }

        private static void Rg_OnInsert(out int Code)
        {
            S = new frmCotacao();
            // The value returned by Global.Run becomes the out Code given back to the Register.
            Code = Global.Run(S);
            S.Dispose();
        }

        #endregion Eventos

        public static void Cadastrar()
		{
            Register Rg = new Register(Global.Dados.db);
            Rg.AddColumn("Código", "CODCOTACAO", 40);
            Rg.AddColumn("Data Cotação", "DTCOTACAO", 75);
            Rg.AddColumn("Observação", "OBS", 175);
            Rg.AddColumn("Status", "STATUS", 60);
            Rg.SQL = "SELECT CODCOTACAO, DTCOTACAO,OBS, STATUS FROM CDCOTACAO";
            Rg.PrimaryKey = "CODCOTACAO";
            Rg.Text = "Cotação";
            Rg.OnInsert += Rg_OnInsert;
            Rg.OnUpdate += Rg_OnUpdate;
            Rg.Show();
        }



    }
}
