/*
 * DataDefine holds enums that callers write both bare and as DataDefine.X, so it is imported
 * everywhere. The other namespaces are named by using directives only; nothing in them is used.
 */
global using DataDefine;

namespace mars { }
namespace Ballance { }
namespace Global { }
namespace SimpleFramework { }
namespace XNetwork { }
namespace ATFrame.Main { }
namespace ccU3DEngine { }
namespace switchTable { }
namespace CommonUI { }
namespace FENVILIA.Config { }
namespace FENVILIA.UI { }
namespace FENVILIA.Module { }
namespace FENVILIA.Utils { }
namespace FENVILIA.NetWork { }
namespace Command.CommandData { }
