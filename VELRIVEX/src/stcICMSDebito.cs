/*
 * Pairs an aliquot code with an ICMS debit percentage; ItemEntrada starts it at zero.
 */
namespace VELRIVEX
{
    public struct stcICMSDebito
    {
        public stcICMSDebito(int aCodAliq, decimal aPercentual)
        {
            CodAliq = aCodAliq;
            Percentual = aPercentual;
        }
        public int CodAliq;
        public decimal Percentual;
    }
}
