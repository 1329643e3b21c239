/*
 * Takes a GameplayFeature through UseFeature; IModelBoard exposes an instance as Features.
 */
namespace Bejeweled.Model
{
    public interface IGameplayFeatures
    {
        void UseFeature(GameplayFeature feature);
    }
}
