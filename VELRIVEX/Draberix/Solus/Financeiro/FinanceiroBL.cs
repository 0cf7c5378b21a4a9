using System;
using System.Collections.Generic;
using Draberix.Class;

namespace Draberix.Solus.Financeiro
{
    /// <summary>
    /// De onde vem a condição de pagamento pesquisada.
    /// </summary>
    public enum enmTipoPesquisaFinanceiro
    {
        Compra
    }

    /// <summary>
    /// Regras do financeiro usadas pelas compras.
    /// </summary>
    public partial class FinanceiroBL
    {
        /// <summary>
        /// Vencimentos da condição de pagamento a partir da emissão: um por parcela (QTDPARC), cada um
        /// a VENCn dias da emissão. Condição inexistente não tem vencimentos.
        /// </summary>
        public static List<DateTime> getVencOfCond(DateTime dtEmissao, int codCond, enmTipoPesquisaFinanceiro tipo)
        {
            var db = VELRIVEX.Global.Dados.db;
            var vencimentos = new List<DateTime>();
            int parcelas = Math.Min(db.SQL("SELECT QTDPARC FROM CDCONDPGTO WHERE CODCOND = @p0", codCond).ToInt(), 12);
            for (int i = 1; i <= parcelas; i++)
            {
                ConvertValue dias = db.SQL("SELECT VENC" + i + " FROM CDCONDPGTO WHERE CODCOND = @p0", codCond);
                if (dias.ToString() != "")
                    vencimentos.Add(dtEmissao.Date.AddDays(dias.ToInt()));
            }
            return vencimentos;
        }
    }
}

namespace Draberix.Solus.Financeiro.DO
{
    public enum TipoTransEnum
    {
        Pagar
    }
}
