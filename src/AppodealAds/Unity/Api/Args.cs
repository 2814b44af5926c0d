/*
 * Event arguments for ad load failures, carrying a message, and for user rewards, carrying an
 * amount.
 */
using System;

namespace AppodealAds.Unity.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class AdRewardUserEventArgs : EventArgs
    {
        public int Amount { get; set; }
    }
}
