using Draberix.Controls;
using Draberix.LogEvents;
using Draberix.Params;
using Draberix.Solus;

namespace VELRIVEX
{
    public struct stcICMSDebito
    {
        /// <summary>
        /// Both fields must be given. new stcICMSDebito(0, 0) is used as the "no debit rate"
        /// default.
        /// </summary>
        public stcICMSDebito(int aCodAliq, decimal aPercentual)
        {
            CodAliq = aCodAliq;
            Percentual = aPercentual;
        }
        public int CodAliq;
        public decimal Percentual;
    }
}
