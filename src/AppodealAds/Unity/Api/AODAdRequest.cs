/*
 * Holds a version string and a simulator test-device identifier as constants.
 */
using System;

namespace AppodealAds.Unity.Api
{
    public class AODAdRequest
    {
        public const string Version = "0.0.1";

        public const string TestDeviceSimulator = "SIMULATOR";
    }
}
