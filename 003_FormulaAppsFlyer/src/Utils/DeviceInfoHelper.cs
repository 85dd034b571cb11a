/*
 * Collects device facts for requests: an OS version string that is cached after the first call,
 * the OS bitness, and the ID of the default audio output endpoint, read through NAudio's Core
 * Audio wrapper.
 */
using NAudio.CoreAudioApi;
using System;

namespace Formula.AppsFlyer.Utils
{
    internal static class DeviceInfoHelper
    {
        private static string _osVersion;

        public static string GetOSVersion()
        {
            if (string.IsNullOrEmpty(_osVersion))
            {
                // Puts the bitness after the version: a version of 10.0.19045.0 on 64-bit Windows
                // gives 10.0.19045.0.64.
                _osVersion = $"{Environment.OSVersion.Version}.{GetWindowsOperatingSystem()}";
            }

            return _osVersion;
        }

        public static string GetWindowsOperatingSystem()
        {
            if (!Environment.Is64BitOperatingSystem) return "32";

            return "64";
        }

        public static string GetAudioDeviceId()
        {
            try
            {
                // Any failure, such as having no audio device, falls through to a fixed
                // placeholder ID.
                return new MMDeviceEnumerator().GetDefaultAudioEndpoint(DataFlow.Render, Role.Console).ID;
            }
            catch
            {
                // ignored
            }

            return "{0.0.0.00000000}.{00000000-0000-0000-0000-000000000000}";
        }
    }
}
