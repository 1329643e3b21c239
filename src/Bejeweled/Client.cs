// The namespace that the charm content lists import (CharmChestList, CharmCategoryList,
// CharmCategoryDescription); none of its types is left in src/.
namespace Bejeweled.Client
{
}
