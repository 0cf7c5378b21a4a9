// Namespaces que as linhas using das partes de mdfEntradaItens e de CotacaoItens nomeiam sem usar nenhum tipo deles.
namespace Draberix.Controle { }
namespace Draberix.Functions.Properties { }
namespace Draberix.Help { }
namespace Draberix.LogEvents { }
namespace Draberix.MatriculadorConectaVelrivex.Dtos { }
namespace Draberix.Solus.MovEstoque { }
namespace Draberix.Solus.Param { }
namespace Draberix.Solus.FindProd { }
namespace Draberix.Report { }

namespace Draberix.Framework.Data
{
    public static class DataAccess { }
}

namespace Draberix.WebService.Fornecedor
{
    public static class clsFornecedorIntegracaoExterna { }
}

namespace Draberix.Solus
{
    public static class Functions { }
}
