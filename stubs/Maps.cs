// Replacement for Xamarin.Forms.Maps (not served here). The map drawing is a renderer and is not
// rebuilt; Map keeps its pins and the region it was moved to, which the screen shows.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Xamarin.Forms;

namespace Xamarin
{
    public static class FormsMaps
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// Only records that Init ran, where the Android version also sets up the Google Maps
        /// services.
        /// </summary>
        public static void Init(Context activity, Bundle bundle) => IsInitialized = true;
    }
}

namespace Xamarin.Forms.Maps
{
    public struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public struct Distance
    {
        const double MetersPerKilometer = 1000;

        Distance(double meters) { Meters = meters; }

        public double Meters { get; }
        public double Kilometers => Meters / MetersPerKilometer;

        public static Distance FromKilometers(double kilometers) => new Distance(kilometers * MetersPerKilometer);
    }

    public sealed class MapSpan
    {
        // Mean length of one degree of latitude on the earth.
        const double KilometersPerDegree = 111.195;

        public MapSpan(Position center, double latitudeDegrees, double longitudeDegrees)
        {
            Center = center;
            LatitudeDegrees = latitudeDegrees;
            LongitudeDegrees = longitudeDegrees;
        }

        public Position Center { get; }
        public double LatitudeDegrees { get; }
        public double LongitudeDegrees { get; }

        /// <summary>Half the smaller side of the span.</summary>
        public Distance Radius => Distance.FromKilometers(Math.Min(LatitudeDegrees * KilometersPerDegree,
            LongitudeDegrees * KilometersPerDegree * Math.Cos(Center.Latitude * Math.PI / 180)) / 2);

        public static MapSpan FromCenterAndRadius(Position center, Distance radius)
        {
            double latitudeDegrees = 2 * radius.Kilometers / KilometersPerDegree;
            double longitudeDegrees = latitudeDegrees / Math.Cos(center.Latitude * Math.PI / 180);
            return new MapSpan(center, latitudeDegrees, longitudeDegrees);
        }
    }

    public enum PinType { Generic, Place, SavedPin, SearchResult }

    public class Pin
    {
        public PinType Type { get; set; }
        public Position Position { get; set; }
        public string Label { get; set; }
    }

    public class Map : View
    {
        public bool IsShowingUser { get; set; }
        public IList<Pin> Pins { get; } = new List<Pin>();
        public MapSpan VisibleRegion { get; private set; }

        /// <summary>
        /// Sets the visible region at once, where with Xamarin.Forms.Maps the renderer sets it only
        /// after the native map has moved.
        /// </summary>
        public void MoveToRegion(MapSpan mapSpan) => VisibleRegion = mapSpan;
    }
}
