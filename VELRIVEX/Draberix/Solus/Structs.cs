namespace Draberix.Solus.Structs
{
    /// <summary>
    /// Tabela de preço passada à pesquisa de produtos; vazia quando a pesquisa não mostra preços.
    /// </summary>
    public struct stcTabPreco
    {
    }
}
