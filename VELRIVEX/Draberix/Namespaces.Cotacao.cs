// Namespaces que as telas da cotação importam sem usar tipo algum deles.
namespace Draberix.Framework.Core.Events { }
namespace Draberix.Help { }
namespace Draberix.Report.ReportLib { }
namespace VELRIVEX.Functions { }
