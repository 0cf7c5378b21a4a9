namespace VELRIVEX
{
    /// <summary>
    ///  Classe que representa a tabela BONIFICACOES_ITENS
    ///  Utilizada para listar o total de todos os produtos a serem bonificados. 
    ///  A cada entrada de bonificação os itens se relacionados serão inseridos nesta tabela
    ///  e exibidos a partir daqui
    /// </summary>
    public class cls_Bonificacoes_Itens : cls_ClassesAuxiliares
    {
        /// <summary>
        /// Atribuir um objeto na classe
        /// </summary>
        public void Assign(cls_Bonificacoes_Itens Origem)
        {
            // Copies every field one by one by value. A field added to the class must also be
            // added here, or it is lost when copying.
            Alterado = Origem.Alterado;
            Bonificado = Origem.Bonificado;
            CodBarra = Origem.CodBarra;
            Numero_ItemArray = Origem.Numero_ItemArray;
            IDBonificacoes_Itens = Origem.IDBonificacoes_Itens;
            IDBonificacoes = Origem.IDBonificacoes;
            DescricaoProduto = Origem.DescricaoProduto;
            QtdeAnterior = Origem.QtdeAnterior;
            Qtde = Origem.Qtde;
            QtdeEmbal = Origem.QtdeEmbal;
            QtdeTotal = Origem.QtdeTotal;
            VlrUnEmbal = Origem.VlrUnEmbal;
            CustoUnitario = Origem.CustoUnitario;
            CustoTotal = Origem.CustoTotal;
            PercICMSDeb = Origem.PercICMSDeb;
            PercICMSCred = Origem.PercICMSCred;
            ISS = Origem.ISS;
            QtdeBonificado = Origem.QtdeBonificado;
            ValorBonificado = Origem.ValorBonificado;
            QtdeTotalDisponivel = Origem.QtdeTotalDisponivel;
            QtdeTotalBonificada = Origem.QtdeTotalBonificada;
            QtdeBonificado_Anterior = Origem.QtdeBonificado_Anterior;
            ValorBonificado_Anterior = Origem.ValorBonificado_Anterior;
        }

        #region Variables

        /// <summary>
        /// Item foi alterado?
        /// </summary>
        public bool Alterado = false;
        /// <summary>
        /// Item foi bonificado?
        /// </summary>
        public bool Bonificado = false;
        /// <summary>
        /// Número que representa o item a ser inserido no array
        /// </summary>
        public int Numero_ItemArray = 0;
        /// <summary>
        /// Numero que representa a chave estrangeira da tabela BONIFICACOES_ITENS
        /// </summary>
        public int IDBonificacoes_Itens = 0;
        /// <summary>
        /// Numero que representa a Chave Estrangeira da Tabela BONIFICACOES
        /// </summary>
        public int IDBonificacoes = 0;
        /// <summary>
        /// Decrição do Produto bonificado
        /// </summary>
        public string DescricaoProduto = "";
        /// <summary>
        /// Quantidade anterior na hora da edição
        /// </summary>
        public decimal QtdeAnterior = 0;
        /// <summary>
        /// Qtde da caixa na hora da ediçao
        /// </summary>
        public decimal Qtde = 0;
        /// <summary>
        /// Qtde da Embalagem na hora de edição
        /// </summary>
        public decimal QtdeEmbal = 0;
        /// <summary>
        /// Qtde total(qtde da caixas multiplicado pela qtdeEmbalagem)
        /// </summary>
        public decimal QtdeTotal = 0;
        /// <summary>
        /// Valor unitario
        /// </summary>
        public decimal VlrUnEmbal = 0;
        /// <summary>
        /// Custo do produto sem impostos embutidos
        /// </summary>
        public decimal CustoUnitario = 0;
        /// <summary>
        /// Custo total do produto
        /// </summary>
        public decimal CustoTotal = 0;
        /// <summary>
        /// ICMS que sera debitado
        /// </summary>
        public decimal PercICMSDeb = 0;
        /// <summary>
        /// ICMS que será creditado
        /// </summary>
        public decimal PercICMSCred = 0;
        /// <summary>
        /// variavel representativa do ISS do produto
        /// </summary>
        public decimal ISS = 0;
        /// <summary>
        /// Qtde bonificada
        /// </summary>
        public decimal QtdeBonificado = 0;
        /// <summary>
        /// Valor bonificado
        /// </summary>
        public decimal ValorBonificado = 0;
        /// <summary>
        /// Total disponível para uso do item bonificado
        /// </summary>
        public decimal QtdeTotalDisponivel = 0;
        /// <summary>
        /// Qtde total que foi bonificada
        /// </summary>
        public decimal QtdeTotalBonificada = 0;
        /// <summary>
        /// Contemporliza a variavel QtdeBonificado
        /// </summary>
        public decimal QtdeBonificado_Anterior = 0;
        /// <summary>
        /// Contemporliza a variavel valor_anterior
        /// </summary>
        public decimal ValorBonificado_Anterior = 0;

        #endregion

    }

}
