namespace VELRIVEX
{
    /// <summary>
    /// Classe que guarda as propriedades de cada item da Entrada
    /// </summary>
    public class cls_ItensEntrada : cls_ClassesAuxiliares
    {
        #region Constructors

        /// <summary>
        /// Construtor da cls_ItensEntrada
        /// </summary>
        public cls_ItensEntrada()
        {
            // Every wrapper starts with its own empty item, so ItemNF is never null unless
            // something sets it to null.
            _ItemNF = new ItemEntrada();
        }
        #endregion
        #region Attributes

        private ItemEntrada _ItemNF;
        private decimal _QtdeAnterior = 0;
        private bool _Alterado = false;

        #endregion

        #region Properties

        /// <summary>
        /// Elementos de um item da Nota Fiscal
        /// </summary>
        public ItemEntrada ItemNF
        {
            get { return _ItemNF; }
            set { _ItemNF = value; }
        }

        /// <summary>
        /// Guarda a quantidade anterior do item selecionado.
        /// UTILIZADO NA SAIDA - VALIDAÇÃO REQUISIÇÃO - NAVEGAR ESTOQUE
        /// </summary>
        public decimal QtdeAnterior
        {
            get { return _QtdeAnterior; }
        }

        /// <summary>
        /// Identica se a variável foi alterada
        /// </summary>
        public bool Alterado
        {
            get { return _Alterado; }
            set 
            { 
                _Alterado = value;
                if (_Alterado)
                {
                    // Only the first change records the previous quantity. Example: QtdeTotal 12
                    // when first marked, then 20 later, keeps 12. A real previous total of 0 gets
                    // overwritten on the next change.
                    if (_QtdeAnterior == 0)
                    {
                        _QtdeAnterior = _ItemNF.QtdeTotal;
                    }
                }
                else
                {
                    // Clearing the flag resets the previous quantity, so the next change records a
                    // new one.
                    _QtdeAnterior = 0;
                }
            }
        }
        #endregion
    }
}
