/*
 * Holds system parameters in three nested groups, one for each parameter table. The constructor
 * that takes a connection runs one SELECT * per table and copies named columns into the group's
 * properties through ConvertValue. The parameterless constructor leaves every value at its type
 * default: 0, false or 0m.
 */
using System.Data;
using Draberix.Class;
using Draberix.Database;

namespace Draberix.Params
{
    /// <summary>
    /// Parâmetros do sistema, lidos da primeira linha de cada tabela de parâmetros.
    /// </summary>
    public class clsParmGeral
    {
        public class ParmCompras
        {
            public int IdCdTipoEstoque { get; set; }
            public bool CompraGeraPrevisao { get; set; }
            public bool NfNaoConsiderarIcmsCr { get; set; }
        }

        public class ParmGeral
        {
            public int DigitsQtde { get; set; }
            public int DigitsValor { get; set; }
            public int DigitsPercentual { get; set; }
            public int DigitsPrecoCusto { get; set; }
            public int DigitsPrecoVenda { get; set; }
            public decimal PercentualDespesasFixas { get; set; }
            public decimal PercentualDespesasVariaveis { get; set; }
        }

        public class ParmFinanceiro
        {
            public decimal PercentualJuros { get; set; }
        }

        /// <summary>
        /// The groups are created in their field initializers, so both constructors expose non-null
        /// groups and the loading constructor only fills their properties.
        /// </summary>
        public ParmCompras Compras = new ParmCompras();
        public ParmGeral Geral = new ParmGeral();
        public ParmFinanceiro Financeiro = new ParmFinanceiro();

        public clsParmGeral()
        {
        }

        /// <summary>
        /// One DataSet variable is reused for each table in turn, so each group reads only its own
        /// query and the three reads don't depend on each other's order. The column names for the
        /// expense and interest percentages differ from the property names: PERCDESPFIXAS,
        /// PERCDESPVAR and PERCJUROS.
        /// </summary>
        public clsParmGeral(DatabaseConnection db)
        {
            DataSet d = db.AsDataset("SELECT * FROM PARAM_COMPRAS");
            Compras.IdCdTipoEstoque = ConvertValue.ToInt("IDCDTIPOESTOQUE", d);
            Compras.CompraGeraPrevisao = ConvertValue.ToBool("COMPRAGERAPREVISAO", d);
            Compras.NfNaoConsiderarIcmsCr = ConvertValue.ToBool("NFNAOCONSIDERARICMSCR", d);

            d = db.AsDataset("SELECT * FROM PARAM_GERAL");
            Geral.DigitsQtde = ConvertValue.ToInt("DIGITSQTDE", d);
            Geral.DigitsValor = ConvertValue.ToInt("DIGITSVALOR", d);
            Geral.DigitsPercentual = ConvertValue.ToInt("DIGITSPERCENTUAL", d);
            Geral.DigitsPrecoCusto = ConvertValue.ToInt("DIGITSPRECOCUSTO", d);
            Geral.DigitsPrecoVenda = ConvertValue.ToInt("DIGITSPRECOVENDA", d);
            Geral.PercentualDespesasFixas = ConvertValue.ToDecimal("PERCDESPFIXAS", d);
            Geral.PercentualDespesasVariaveis = ConvertValue.ToDecimal("PERCDESPVAR", d);

            d = db.AsDataset("SELECT * FROM PARAM_FINANCEIRO");
            Financeiro.PercentualJuros = ConvertValue.ToDecimal("PERCJUROS", d);
        }
    }
}
