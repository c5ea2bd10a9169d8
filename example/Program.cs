// The start: does Android's part and no more. It sets the device stand-ins from its options
// (--offline, --location LAT,LON), lets the launcher start the app's MainActivity, and runs the
// text screen on standard input and output (see README.md).
using System;
using System.Globalization;
using Plugin.Connectivity;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;

for (int i = 0; i < args.Length; i++)
{
    if (args[i] == "--offline") CrossConnectivity.Current.IsConnected = false;
    else if (args[i] == "--location" && i + 1 < args.Length)
    {
        var parts = args[++i].Split(',');
        CrossGeolocator.Current.LastKnownPosition = new Position
        {
            Latitude = double.Parse(parts[0], CultureInfo.InvariantCulture),
            Longitude = double.Parse(parts[1], CultureInfo.InvariantCulture)
        };
    }
    else
    {
        Console.Error.WriteLine("usage: example [--offline] [--location LAT,LON]");
        return 2;
    }
}

var screen = new Stubs.Screen(Console.Out);
screen.Launch(typeof(DRAVATIX.Droid.MainActivity).Assembly);
screen.Run(Console.In);
return 0;
