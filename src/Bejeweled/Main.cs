// The namespace that ConstellationsSceneNavigator imports; none of its types is left in src/.
namespace Bejeweled.Main
{
}
