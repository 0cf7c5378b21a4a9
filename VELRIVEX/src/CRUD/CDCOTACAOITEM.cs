/*
 * Holds one item's values as auto-properties, with Assign to overwrite this instance from another;
 * unlike the field-backed classes beside it, its string properties start as null rather than
 * empty.
 */
namespace VELRIVEX.CRUD
{
    public class CDCOTACAOITEM
    {
        public int ID { get; set; }

        public int CODCOTACAO { get; set; }

        public string CODBARRA { get; set; }

        public string DESCRNF { get; set; }

        public decimal QTDEEMBAL { get; set; }

        public string UNDCOMPRA { get; set; }

        public decimal ESTOMIN { get; set; }

        public decimal ESTOATU { get; set; }

        public decimal QTDETOTAL { get; set; }

        public string UNIDADE { get; set; }

        public decimal QTDE { get; set; }

        public string IDCOTACAOONLINE { get; set; }

        /// <summary>
        /// Copies all twelve properties from tb, the key ID included, so afterwards this instance
        /// duplicates tb; a null tb throws NullReferenceException at the first read.
        /// </summary>
        public void Assign(CDCOTACAOITEM tb)
        {
            this.ID = tb.ID;

            this.CODCOTACAO = tb.CODCOTACAO;

            this.CODBARRA = tb.CODBARRA;

            this.DESCRNF = tb.DESCRNF;

            this.QTDEEMBAL = tb.QTDEEMBAL;

            this.UNDCOMPRA = tb.UNDCOMPRA;

            this.ESTOMIN = tb.ESTOMIN;

            this.ESTOATU = tb.ESTOATU;

            this.QTDETOTAL = tb.QTDETOTAL;

            this.UNIDADE = tb.UNIDADE;

            this.QTDE = tb.QTDE;

            this.IDCOTACAOONLINE = tb.IDCOTACAOONLINE;
        }
    }
}
