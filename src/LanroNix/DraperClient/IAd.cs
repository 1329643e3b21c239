/*
 * One ad, reporting whether it is loaded and whether it carries a reward. Show reports through
 * ShowCompletedDelegate whether the ad was clicked.
 */
namespace LanroNix.DraperClient
{
    public interface IAd
    {
        void Show(ShowCompletedDelegate ShowCompleted);

        bool IsLoaded { get; }

        bool HasReward { get; }
    }
}
