// Namespaces the scripts import that hold none of the types built so far: declared so that their
// using directives resolve.
namespace Bejeweled.Util { }
namespace Bejeweled.Util.Factory { }
namespace Bejeweled.Controller { }
namespace Bejeweled.Graphics { }
namespace Bejeweled.Content.Templating { }
namespace Bejeweled.Content.Imports { }
namespace Bejeweled.EditorAttributes { }
namespace Bejeweled.Main { }
namespace Bejeweled.Client { }
namespace Bejeweled.Monetizer { }
// Namespaces the saga map and its dialogs import (SagaMap, UIButtonMapLevelNode, GameOverDialog) that
// hold nothing the build has.
namespace Bejeweled.Meta.Gifting { }
namespace Bejeweled.Meta.Leagues { }
namespace Bejeweled.Meta.UI { }
namespace Bejeweled.Meta.Inventory { }
namespace Bejeweled.Store { }
namespace Bejeweled.Ui.Menus { }
namespace Bejeweled.Tune { }
namespace Bejeweled.Gifting { }
namespace Bejeweled.Ads { }
namespace Bejeweled.Analytics { }
namespace Bejeweled.Sessions { }
// Namespaces the constellations' files import (PostLevelShowConstellation, ConstellationSurpriseChickenButton).
namespace Bejeweled.Meta.Saga.Constellation { }
namespace Bejeweled.Content.Proto.UI { }
// Imported by CellHighlightController.
namespace Bejeweled.DynamicData { }
// Imported by AchievementToaster.
namespace Bejeweled.Content.Defaults { }
