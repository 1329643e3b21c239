/*
 * Loads a store product by identifier and then shows it; ShowProduct returns a bool.
 */
namespace LanroNix.DraperClient
{
    public interface IAppStoreView
    {
        void LoadProduct(string itemIdentifier);
        
        bool ShowProduct();
    }
}
