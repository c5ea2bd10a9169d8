// Stand-ins for the device plug-ins Plugin.Connectivity and Plugin.Geolocator (not served here):
// the network state and the last known position are what the run sets.
using System.Threading.Tasks;

namespace Plugin.Connectivity
{
    public class Connectivity
    {
        /// <summary>On, unless the run says the device is offline.</summary>
        public bool IsConnected { get; set; } = true;
    }

    public static class CrossConnectivity
    {
        public static Connectivity Current { get; } = new Connectivity();
    }
}

namespace Plugin.Geolocator.Abstractions
{
    public class Position
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}

namespace Plugin.Geolocator
{
    public class Geolocator
    {
        /// <summary>The position the run set; null when none was set.</summary>
        public Abstractions.Position LastKnownPosition { get; set; }

        /// <summary>Answers from another thread, as a device's location service does.</summary>
        public Task<Abstractions.Position> GetLastKnownLocationAsync() => Task.Run(() => LastKnownPosition);
    }

    public static class CrossGeolocator
    {
        public static Geolocator Current { get; } = new Geolocator();
    }
}
