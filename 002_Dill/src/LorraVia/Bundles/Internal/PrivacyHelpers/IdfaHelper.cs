using UnityEngine;

namespace LorraVia.Bundles.Internal.PrivacyHelpers
{
    // ReSharper disable once InconsistentNaming
    public static class IdfaHelper
    {
        public const string LimitedAdTrackingId = "00000000-0000-0000-0000-000000000000";

        public delegate void RequestAdvertisingIdCallback(string advertisingId, bool trackingEnabled, string error);

        /// <summary>
        /// The result arrives asynchronously. With a null callback it is dropped.
        /// </summary>
        public static void RequestAdvertisingId(
            RequestAdvertisingIdCallback callBack,
            bool forceZerosForLimitedAdTrackingIos,
            bool forceZerosForLimitedAdTrackingAndroid)
        {
            Application.RequestAdvertisingIdentifierAsync((advertisingId, adTrackingEnabled, error) =>
            {
                // When tracking is off and the flag of the platform it runs on (iOS or Android) is
                // set, LimitedAdTrackingId replaces the ID the platform returned.
                bool forceZeros = Application.platform == RuntimePlatform.IPhonePlayer ? forceZerosForLimitedAdTrackingIos
                    : Application.platform == RuntimePlatform.Android && forceZerosForLimitedAdTrackingAndroid;
                if (forceZeros && !adTrackingEnabled)
                {
                    advertisingId = LimitedAdTrackingId;
                }

                if (callBack != null)
                {
                    callBack(advertisingId, adTrackingEnabled, error);
                }
            });
        }
    }
}
