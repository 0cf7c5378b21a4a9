// Namespaces que a estatística por fornecedor importa sem usar tipo algum deles.
namespace Draberix.Framework.Core { }
namespace Draberix.Framework.Data { }
namespace Draberix.Framework.Security { }
namespace Draberix.Report { }
namespace Draberix.Security { }
namespace Draberix.Security.Data { }
namespace Draberix.Static { }
