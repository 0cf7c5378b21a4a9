using System;
using System.Collections.Generic;
using Draberix.Database;

namespace Draberix.Solus.Financeiro
{
    public partial class FinanceiroBL
    {
        /// <summary>
        /// Filtro da soma de títulos: telas de origem (IDLANCTELAS) e faixa de vencimento.
        /// </summary>
        public struct stSomaTitulo
        {
            public DatabaseConnection db;
            public DatabaseUtils dbu;
            public char[] LancTelas;
            public DateTime VencDe;
            public DateTime VencAte;
        }

        /// <summary>
        /// Soma dos títulos a pagar não cancelados, lançados pelas telas do filtro, que vencem na faixa.
        /// </summary>
        public static decimal SomaTitulos(stSomaTitulo filtro)
        {
            List<object> valores = new List<object> { filtro.VencDe, filtro.VencAte };
            string telas = "";
            foreach (char tela in filtro.LancTelas)
            {
                telas += (telas == "" ? "@p" : ", @p") + valores.Count;
                valores.Add(tela.ToString());
            }

            return filtro.db.SQL("SELECT SUM(VLRTITULO) FROM LANC_FIN WHERE TIPOTRANS = 'D' AND STATUS <> 'CA' "
                                 + "AND IDLANCTELAS IN (" + telas + ") AND DTVENC BETWEEN @p0 AND @p1",
                                 valores.ToArray()).ToDecimal();
        }
    }
}
