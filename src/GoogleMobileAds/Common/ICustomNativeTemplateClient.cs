namespace GoogleMobileAds.Common
{
    using System;
    using System.Collections.Generic;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Native custom template ad client.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the template ID for the native ad.
        /// </summary>
        /// <returns> The template ID for the native ad.</returns>
        string GetTemplateId();

        /// <summary>
        /// Gets an image asset within the native ad in the form of a byte array.
        /// A byte[] byte array is returned because Unity's Texture2D and EditorGUIUtility classes
        /// only support storing the image as a Byte[] array.
        /// </summary>
        /// <returns>The image asset for the given key..</returns>
        /// <param name="key">The key that maps to the desired image asset.</param>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Gets the names of all image and string template ad assets.
        /// </summary>
        /// <returns>The available custom template ad assets.</returns>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets a string asset for the given key.
        /// </summary>
        /// <returns>The string value for the given key.</returns>
        /// <param name="key">The key that maps to the desired string asset.</param>
        string GetText(string key);

        /// <summary>
        /// Performs the click action.
        /// </summary>
        /// <param name="assetName">The key that maps to the asset representing the clickable
        /// action.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Records an impression for this instance of the native ad.
        /// </summary>
        void RecordImpression();
    }
}
