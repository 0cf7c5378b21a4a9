namespace Draberix.Solus
{
    /// <summary>
    /// Produto encontrado pelo FindProd: unidade e regras de venda.
    /// </summary>
    public class Prod
    {
        public class ProdFlags
        {
            public bool PermiteFracionar { get; set; }
        }

        public ProdFlags Flags { get; set; } = new ProdFlags();
        public string Unidade { get; set; } = "";
    }

    /// <summary>
    /// Produto com o código de barras de cadastro, que pode diferir do código digitado.
    /// </summary>
    public class ProdSerialized : Prod
    {
        public string CodBarra { get; set; } = "";
    }
}
