using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Argument passed to an AdFailedToLoad event.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the message of the failure.
        /// </summary>
        public string Message { get; set; }
    }
}
