namespace VELRIVEX
{
    /// <summary>
    /// Regras de cálculo dos valores dos itens.
    /// </summary>
    public class Regras
    {
        /// <summary>
        /// Construtor
        /// </summary>
        public Regras()
        {
            ;
        }

        #region Funcoes de calculo

        /// <summary>
        /// Percentual/Valor - Calcula o percentual a partir de um valor.
        /// </summary>
        public decimal DRABERIX_Calcula_Percentual(decimal Valor, decimal Total)
        {
            // A zero or negative total returns 0 instead of dividing. Example: 25 of 200 gives
            // 12.5.
            if (Total > 0)
            {
                return ((Valor / Total) * 100);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Percentual/Valor - Calcula o valor a partir de um percentual.
        /// </summary>
        public decimal DRABERIX_Calcula_Valor(decimal ValorUnitario, decimal Percentual)
        {
            // Example: 40 at 15% gives 6.
            return ((ValorUnitario * Percentual) / 100);
        }

        /// <summary>
        /// Margem Bruta/Preco Venda - Calcula a Margem Brutua na base do preco de venda.
        /// Obs.: Percentual
        /// </summary>
        public decimal DRABERIX_Calcula_MargemBruta(decimal PrecoVenda, decimal PrecoCusto)
        {
            // The margin is a markup over cost, not over price. Example: price 150 at cost 100
            // gives 50; a cost of 0 or less gives 0.
            if (PrecoCusto > 0)
            {
                return (100 * ((PrecoVenda / PrecoCusto) - 1));
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Margem Bruta/Preco Venda - Calcula o Preco de Venda na base da margem bruta.
        /// </summary>
        public decimal DRABERIX_Calcula_PrecoVenda(decimal PrecoCusto, decimal VlrMargemBruta)
        {
            // The margin here is an absolute value, not a percentage. Example: cost 100 plus
            // margin 50 gives 150.
            return (PrecoCusto + VlrMargemBruta);
        }

        /// <summary>
        /// Calcula o valor total da substituição, valor da substituição multiplicado pela qtdetotal.
        /// </summary>
        public decimal DRABERIX_Calcula_VlrTotalSubstituicao(decimal VlrSubs, decimal QtdeTotal)
        {
            return (VlrSubs * QtdeTotal);
        }


        public decimal DRABERIX_Calcula_VlrTotalIPI(decimal VlrIPI, decimal QtdeTotal)
        {
            return (VlrIPI * QtdeTotal);
        }

        #endregion
    }
}
