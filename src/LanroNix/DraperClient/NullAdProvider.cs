/*
 * An ad provider that yields a placeholder ad: CreateAd ignores the payload and passes the shared
 * NullAd instance straight to the callback, and that ad never loads, never rewards, and reports
 * completion as false at once when shown.
 */
namespace LanroNix.DraperClient
{
    public class NullAdProvider : IAdProvider
    {
        public static NullAdProvider Instance = new NullAdProvider();

        private class NullAd : IAd
        {
            public static NullAdProvider.NullAd Instance = new NullAdProvider.NullAd();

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

            protected NullAd()
            {
            }

            public void Show(ShowCompletedDelegate ShowCompleted)
            {
                // Invoked synchronously, before Show returns.
                ShowCompleted(false);
            }
        }

        public string AdType
        {
            get
            {
                return "null";
            }
        }

        /// <summary>
        /// Protected, so outside code uses Instance rather than creating providers.
        /// </summary>
        protected NullAdProvider()
        {
        }

        public void CreateAd(System.Collections.Hashtable Payload, System.Action<IAd> CreateAdCallback)
        {
            CreateAdCallback.Invoke(NullAd.Instance);
        }
    }
}
