// Namespaces the scripts import that hold none of the types built so far: declared so that their
// using directives resolve.
namespace Bejeweled.Util { }
namespace Bejeweled.Util.Factory { }
namespace Bejeweled.Controller { }
namespace Bejeweled.Event { }
namespace Bejeweled.Graphics { }
namespace Bejeweled.Content.Templating { }
namespace Bejeweled.Content.Imports { }
namespace Bejeweled.EditorAttributes { }
