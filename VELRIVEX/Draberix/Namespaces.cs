// Namespaces que os arquivos do programa importam e dos quais ainda não usam tipo algum.
namespace Draberix.Controls { }
namespace Draberix.Dialog { }
namespace Draberix.Functions { }
