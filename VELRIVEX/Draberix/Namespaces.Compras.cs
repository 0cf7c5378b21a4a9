// Namespaces que as telas de compras importam sem usar tipo algum deles.
namespace Draberix.Security { }
