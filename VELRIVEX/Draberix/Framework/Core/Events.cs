// Namespace que frmPrevCompra importa e do qual não usa tipo algum.
namespace Draberix.Framework.Core.Events { }
