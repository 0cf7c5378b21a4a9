namespace VELRIVEX.Solus
{
    /// <summary>
    /// A sessão vista de dentro do namespace VELRIVEX, onde "Solus" se refere a este namespace.
    /// </summary>
    public class bsLoginSolus : Draberix.Solus.bsLoginSolus
    {
    }
}
