/*
 * A do-nothing ad singleton that never reports itself loaded or rewarded.
 */
namespace LanroNix.DraperClient
{
    internal class EmptyAd : IAd
    {
        public static EmptyAd Instance = new EmptyAd();

        public EmptyAd()
        {
        }

        #region IAd implementation

        /// <summary>
        /// Does nothing, so the completion callback is never invoked, unlike NullAd, which reports
        /// false.
        /// </summary>
        public void Show(ShowCompletedDelegate ShowCompleted)
        {
        }

        public bool IsLoaded
        {
            get
            {
                return false;
            }
        }

        public bool HasReward
        {
            get
            {
                return false;
            }
        }
        #endregion
    }
}
