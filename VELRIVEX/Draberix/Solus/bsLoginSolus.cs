/*
 * Session data with the user's code. The nested CustomLogin adds a store object holding a CNPJ,
 * created along with each instance.
 */
namespace Draberix.Solus
{
    /// <summary>
    /// Sessão do usuário no sistema.
    /// </summary>
    public class bsLoginSolus
    {
        public int CodUsuario { get; set; }

        public class DadosLoja
        {
            public string CNPJ { get; set; }
        }

        public class CustomLogin : bsLoginSolus
        {
            public DadosLoja Loja { get; set; } = new DadosLoja();
        }
    }
}
