/*
 * Exercises the Register form through RegistroTeste, a subclass that reaches its protected key
 * handling and grid. Keys are sent through ProcessCmdKey, and rows are read from the DefaultView
 * of the grid's DataTable, so AdditionalFilter is reflected in the row count. Each test starts
 * from a fresh test database.
 */
using System.Data;
using System.Windows.Forms;
using Draberix.Database;
using Draberix.Forms;
using Xunit;

namespace VELRIVEX.Tests
{
    public class FormsTests
    {
        private class RegistroTeste : Register
        {
            public RegistroTeste(DatabaseConnection db) : base(db) { }

            public void Tecla(Keys tecla)
            {
                // ProcessCmdKey takes a Message by reference; an empty one is passed and only the
                // key value carries the command.
                Message msg = new Message();
                ProcessCmdKey(ref msg, tecla);
            }

            public DataView Linhas { get { return ((DataTable)GridDados.DataSource).DefaultView; } }

            public int LinhaAtual { get { return GridDados.CurrentRowIndex; } }

            public bool FocaGrade() { return GridDados.Focus(); }
        }

        [Fact]
        public void Register_F2IncluiEPosicionaNoNovo_F6AlteraOSelecionado_FiltroAdicionalRele()
        {
            DatabaseConnection db = BancoTeste.Novo();
            db.ToModify("INSERT INTO CDCOTACAO (CODCOTACAO, OBS, STATUS) VALUES (10, 'a', 'AB')");
            db.ToModify("INSERT INTO CDCOTACAO (CODCOTACAO, OBS, STATUS) VALUES (11, 'b', 'BT')");
            int alterado = -1;
            using (RegistroTeste rg = new RegistroTeste(db))
            {
                rg.AddColumn("Código", "CODCOTACAO", 40);
                rg.SQL = "SELECT CODCOTACAO, OBS, STATUS FROM CDCOTACAO";
                rg.PrimaryKey = "CODCOTACAO";
                // The handler inserts row 12 itself and returns its code through the out
                // parameter. F2 is then expected to reload the grid and place the current row on
                // that code.
                rg.OnInsert += (out int Code) => { db.ToModify("INSERT INTO CDCOTACAO (CODCOTACAO, OBS, STATUS) VALUES (12, 'c', 'AB')"); Code = 12; };
                rg.OnUpdate += (ref int Code) => alterado = Code;
                rg.Show();
                Assert.Equal(2, rg.Linhas.Count);

                rg.Tecla(Keys.F2);
                Assert.Equal(3, rg.Linhas.Count);
                Assert.Equal(12, Draberix.Class.ConvertValue.ToInt(rg.Linhas[rg.LinhaAtual]["CODCOTACAO"]));

                // F6 passes the selected row's code, still 12, by reference to OnUpdate.
                rg.Tecla(Keys.F6);
                Assert.Equal(12, alterado);

                // Of the three rows only code 11 has status BT, so setting the filter re-reads the
                // list down to one row.
                rg.AdditionalFilter = " STATUS = 'BT'";
                Assert.Equal(1, rg.Linhas.Count);
            }
        }

        [Fact]
        public void Register_SemLinhas_AbreEAGradeRecebeOFoco()
        {
            DatabaseConnection db = BancoTeste.Novo();
            using (RegistroTeste rg = new RegistroTeste(db))
            {
                rg.AddColumn("Código", "CODPEDCOMPRA", 40);
                rg.SQL = "SELECT CODPEDCOMPRA FROM CDPEDCOMPRA";
                rg.PrimaryKey = "CODPEDCOMPRA";
                // With an empty CDPEDCOMPRA the form must still open and its grid must accept
                // focus.
                rg.Show();
                Assert.Equal(0, rg.Linhas.Count);
                Assert.True(rg.FocaGrade());
            }
        }
    }
}
