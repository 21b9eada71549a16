// Namespaces that the scripts name in their using directives but hold no types.
namespace WelbeVel.Modules.Common.Controllers { }
namespace WelbeVel.Modules.Data.LoadFiles.Config { }
namespace WelbeVel.Modules.Data.LoadFiles.Controllers { }
namespace WelbeVel.Modules.Persistent.Config { }
