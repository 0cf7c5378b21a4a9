namespace VELRIVEX.Cotacao
{
	/// <summary>
	/// Extends cls_ItensEntrada with two decimal fields, each starting at zero.
	/// </summary>
	public class CotacaoItens : cls_ItensEntrada
	{
		public decimal EstoMin = 0;
		public decimal EstoAtu = 0;
		public CotacaoItens()
		{
		}
	}
}
