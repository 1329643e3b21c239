/*
 * Tracks one bundle load: the loader reports progress and the outcome through UpdateProgress,
 * Complete or Fail, and these fan out to the listeners registered with AddListener. A completion
 * with a null bundle means failure. One request can wait on others by subscribing to their
 * completion events. It counts them down and then either hands itself to a callback or fails,
 * which in turn reaches its own listeners.
 */
namespace Bejeweled.Bundles
{
    using System.Collections.Generic;

    /// <summary>
    ///     Used to track the progress of an asset bundle.
    /// </summary>
    public class BundleRequest
    {
        private readonly string bundleName;
        private readonly bool unloadImmediately;

        /// <summary>
        /// Both events start with an empty handler, so they can be raised without a null check even
        /// when no listener was added.
        /// </summary>
        private event CompleteDelegate CompleteEvent = delegate { };

        private event ProgressDelegate ProgressEvent = delegate { };

        /// <summary>
        /// Counts dependencies that have not reported yet. It only grows in WaitForDependencies and
        /// only shrinks in OnDependencyComplete.
        /// </summary>
        private int dependencyCounter;
        private DependenciesLoadedDelegate onDependenciesLoaded;

        private bool HaveDependenciesFailed;

        public BundleRequest(string bundleName, bool unloadImmediately)
        {
            this.bundleName = bundleName;
            this.unloadImmediately = unloadImmediately;
        }

        public bool IsPackaged { get; set; }

        public string BundleName
        {
            get { return this.bundleName; }
        }

        public bool UnloadImmediately
        {
            get { return this.unloadImmediately; }
        }

        public float Progress { get; private set; }

        public void AddListener(ProgressDelegate onProgress, CompleteDelegate onComplete)
        {
            if (onProgress != null)
            {
                this.ProgressEvent += onProgress;
            }

            if (onComplete != null)
            {
                this.CompleteEvent += onComplete;
            }
        }

        /// <summary>
        /// A later call replaces the callback but adds to the pending count. An empty list adds
        /// nothing and subscribes nothing, so this path never calls the callback.
        /// </summary>
        public void WaitForDependencies(IList<BundleRequest> dependencyRequests, DependenciesLoadedDelegate onDependenciesLoaded)
        {
            this.onDependenciesLoaded = onDependenciesLoaded;

            this.dependencyCounter += dependencyRequests.Count;

            for (int i = 0; i < dependencyRequests.Count; i++)
            {
                dependencyRequests[i].AddListener(null, this.OnDependencyComplete);
            }
        }

        /// <summary>
        /// Any null bundle marks failure, but the decision waits for the last dependency. For
        /// example, with three dependencies and the second null, the request fails after the third
        /// reports.
        /// </summary>
        private void OnDependencyComplete(string bundleName, IBundle assetBundle)
        {
            this.dependencyCounter--;

            if (assetBundle == null)
            {
                this.HaveDependenciesFailed = true;
            }

            if (this.dependencyCounter == 0)
            {
                if (this.HaveDependenciesFailed)
                {
                    this.Fail();
                }
                else
                {
                    this.onDependenciesLoaded(this);
                }
            }
        }

        public void UpdateProgress(float progress)
        {
            this.Progress = progress;
            this.ProgressEvent(this.bundleName, progress);
        }

        public void Complete(IBundle assetBundle)
        {
            this.CompleteEvent(this.bundleName, assetBundle);
        }

        /// <summary>
        /// Listeners receive a null bundle, which is what OnDependencyComplete treats as failure.
        /// </summary>
        public void Fail()
        {
            this.CompleteEvent(this.bundleName, null);
        }

        public override string ToString()
        {
            return this.bundleName;
        }

        public delegate void DependenciesLoadedDelegate(BundleRequest request);

        public delegate void CompleteDelegate(string bundleName, IBundle bundle);

        public delegate void ProgressDelegate(string bundleName, float progress);
    }
}
