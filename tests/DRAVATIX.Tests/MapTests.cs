/*
 * Opens the nearest-stops map with a chosen last known position and compares the whole printed
 * page, so every stop within 1 km must appear as a pin and no other may.
 */
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Xunit;

namespace DRAVATIX.Tests
{
    public class MapTests
    {
        static string NearestStops(Position position)
        {
            var screen = Phone.Start();
            // Set after Phone.Start, which resets LastKnownPosition to null.
            CrossGeolocator.Current.LastKnownPosition = position;
            screen.Do("menu");
            screen.Do("tap Nächste Haltestellen");
            return screen.Show();
        }

        [Fact]
        public void MapShowsTheUserAndExactlyTheStopsCloserThanOneKilometre()
        {
            // Hauptbahnhof stands on the point itself, Rathaus 990 m north, Bahnhof Süd 1001 m south.
            var page = NearestStops(new Position { Latitude = 49.0, Longitude = 11.0 });

            // Marktplatz, about 530 m away, lies inside the radius as well.
            Assert.Equal("=== Nächste Haltestellen ===\n"
                + "  1. Map: centre 49.00000, 11.00000, radius 1 km\n"
                + "  2. Pin Ihr Standort (49.00000, 11.00000)\n"
                + "  3. Pin Hauptbahnhof (49.00000, 11.00000)\n"
                + "  4. Pin Marktplatz (49.00400, 11.00400)\n"
                + "  5. Pin Rathaus (49.00890, 11.00000)\n", page);
        }

        [Fact]
        public void WithoutAKnownPositionTheMapStaysAtTheDefault()
        {
            // No stop lies within 1 km of 0, 0, so only the user's pin remains.
            var page = NearestStops(null);

            Assert.Equal("=== Nächste Haltestellen ===\n"
                + "  1. Map: centre 0.00000, 0.00000, radius 1 km\n"
                + "  2. Pin Ihr Standort (0.00000, 0.00000)\n", page);
        }
    }
}
