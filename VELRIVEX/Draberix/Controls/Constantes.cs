namespace Draberix.Controls
{
    public class Constantes
    {
        /// <summary>
        /// Domínio do valor de um controle de nota fiscal.
        /// </summary>
        public enum enmDominioControle
        {
            nenhum,
            Valor,
            Qtde,
            Custo,
            Percentual,
            Venda
        }
    }
}
