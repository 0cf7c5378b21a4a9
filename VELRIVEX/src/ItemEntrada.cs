namespace VELRIVEX
{
    /// <summary>
    /// Classe que contém os propiedades do Item de uma entrada.
    /// </summary>
    public class ItemEntrada
    {
        /// <summary>
        /// Código de Tributação de ICMS
        /// Percentual Redução da Base de Cálculo
        /// </summary>
        public mdfEntradaItens.strctTributacao Tributacao_Item;

        /// <summary>
        /// Every numeric field starts at zero and every text at "", so an item never filled in
        /// still takes part in calculations.
        /// </summary>
        public int Numero_ItemArray = 0;
        public int IDENFITENS = 0;
        public int IDENF = 0;
        public decimal AliqICMS = 0;
        public decimal AliqIPI = 0;
        public decimal BaseICMS = 0;
        public decimal BaseICMSUn = 0;
        public decimal BaseIPI = 0;
        public decimal BaseSubs = 0;
        public string CodBarra = "";
        public string CodProdForn = "";
        public string DescrNf = "";
        public decimal MargBrut = 0;
        public decimal MargLiq = 0;
        public decimal PercDesc = 0;
        public decimal PercFrete = 0;
        public decimal PercDespAces = 0;
        public decimal PercDespFixas = 0;
        public decimal PercDespVariaveis = 0;
        public decimal PercFin = 0;
        /// <summary>
        /// This holds both the ICMS debit rate code and its percentage, apart from PercICMSCr.
        /// </summary>
        public stcICMSDebito IcmsDeb = new stcICMSDebito(0, 0);
        public decimal PercICMSCr = 0;
        /// <summary>
        /// PerCofins and PercCofins are two separate fields; setting one does not update the other.
        /// </summary>
        public decimal PerCofins = 0;
        public decimal PercPIS = 0;
        public decimal PercCofins = 0;
        public decimal PercSegur = 0;
        public decimal PercSubs = 0;
        public decimal PercDespFin = 0;
        public decimal PrecoCusto = 0;
        public decimal PrecoEfetivo = 0;
        //{variavel publica} Metodo para guardar valor que esta na base e na memória
        //pra efetuar as comparações necessárias.
        public decimal PrecoReal = 0;
        public decimal PrecoVenda = 0;
        public decimal Qtde = 0;
        public decimal QtdeBonif = 0;
        public decimal QtdeEmbal = 0;
        /// <summary>
        /// QtdeTotal is the value cls_ItensEntrada records as the previous quantity when an item is
        /// first marked as changed.
        /// </summary>
        public decimal QtdeTotal = 0;
        public string Unidade = "";
        public string UnidadeCmp = "";
        public decimal VlrCofins = 0;
        public decimal VlrDesc = 0;
        public decimal VlrDespAces = 0;
        public decimal VlrDespFin = 0;
        public decimal VlrDespFixas = 0;
        public decimal VlrDespVariaveis = 0;
        public decimal VlrFrete = 0;
        public decimal VlrICMS = 0;
        public decimal VlrICMSCr = 0;
        public decimal VlrICMSDeb = 0;
        public decimal VlrIPI = 0;
        public decimal VlrMargBrut = 0;
        public decimal VlrPIS = 0;
        public decimal VlrSegur = 0;
        public decimal VlrSubs = 0;
        public decimal VlrTotal = 0;

        public decimal VlrTotalCaixa = 0;
        public decimal VlrTotBonif = 0;
        public decimal VlrUnEmbal = 0;
        public decimal VlrUnCaixa = 0;
        public decimal VlrTotIPI = 0;
        public decimal VlrTotSubs = 0;
        public decimal VlrTotICMS = 0;
        public decimal VlrLiquido = 0;

        /// <summary>
        /// Variavel que guarda a qtde embalagem anterior 
        /// {variavel publica} realiza processo na qtde embalagem e na quantidade
        /// </summary>
        public decimal QtdeEmbalAnterior = 0;

        /// <summary>
        /// {variavel publica} Informa quem gerou o item
        /// </summary>
        public string strOrigemItem = "";

        /// <summary>
        /// {variavel publica} Código (ID) de onde o item foi gerado
        /// </summary>
        public int intIDOrigemItem = 0;

        /// <summary>
        /// {variavel publica} Verifica se o item é servico
        /// </summary>
        public bool Servico = false;
    }
}
