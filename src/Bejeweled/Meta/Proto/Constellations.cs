// The namespace that ConstellationsSceneNavigator imports; of its types only ConstellationsMetagame is
// in src/, and it is not in the build yet.
namespace Bejeweled.Meta.Proto.Constellations
{
}
