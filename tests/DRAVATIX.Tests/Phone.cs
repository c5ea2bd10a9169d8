using System;
using System.IO;
using System.Runtime.CompilerServices;
using Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DRAVATIX.Tests
{
    /// <summary>Starts the app the way the example does, with the device stand-ins reset.</summary>
    static class Phone
    {
        [ModuleInitializer]
        internal static void UseFreshHome() => Environment.SetEnvironmentVariable("HOME", NewHome());

        public static string NewHome()
        {
            var home = Path.Combine(Path.GetTempPath(), "dravatix-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            return home;
        }

        static bool started;

        public static Screen Start()
        {
            // Global's styles need Forms.Init, so it is first touched by the first start.
            if (started) Global.startHaltestelle = Global.zielHaltestelle = string.Empty;
            started = true;
            Plugin.Connectivity.CrossConnectivity.Current.IsConnected = true;
            Plugin.Geolocator.CrossGeolocator.Current.LastKnownPosition = null;
            var screen = new Screen(new StringWriter());
            screen.Launch(typeof(Droid.MainActivity).Assembly);
            return screen;
        }
    }
}
