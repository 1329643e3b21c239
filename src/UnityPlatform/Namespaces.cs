// Namespaces the platform files import (Executable, SyneRenEditorAdapter, SyneRenUnityPlatform)
// that hold nothing the build has.
namespace Chronos { }
namespace Bejeweled.Api { }
namespace Bejeweled.Iap { }
namespace Endure.Assertions { }
