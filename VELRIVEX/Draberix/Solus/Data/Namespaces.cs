// Namespaces que frmCotaFacil importa e dos quais não usa tipo algum.
namespace Draberix.Solus.Data.Entidade { }
namespace Draberix.Solus.Data.Persistencia { }
