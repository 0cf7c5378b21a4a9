namespace VELRIVEX
{
    /// <summary>
    /// Classe que representa uma entrada de produto caso ele seja bonificado.
    /// </summary>
    public class cls_Bonificacoes_Prod : cls_ClassesAuxiliares
    {

        #region Variáveis Itens

        /// <summary>
        /// Número que representa o item a ser inserido no array
        /// </summary>
        public int Numero_ItemArray = 0;
        /// <summary>
        /// Identificador único para cada registro
        /// </summary>
        public int IDBonificacoes_Prod = 0;
        /// <summary>
        /// Id que faz referencia a outra tabela BonificacoesItens
        /// </summary>
        public int IDBonificacoes_Itens = 0;
        /// <summary>
        /// Id que faz referencia a outra tabela que representa as entradas das notas
        /// </summary>
        public int IDEnf = 0;
        /// <summary>
        /// Id que faz referencia ao Itens das notas de entrada
        /// </summary>
        public int IDEnfItens = 0;
        /// <summary>
        /// Referente a quantidade que sera Bonificado
        /// </summary>
        public decimal Qtde = 0;
        /// <summary>
        /// Valor que será guardado na hora do faturamento do produto
        /// </summary>
        public decimal Valor = 0;

        #endregion
    }

}
