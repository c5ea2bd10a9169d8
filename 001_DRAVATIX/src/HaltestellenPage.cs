/*
 * Shows a map centred on the device's last known position, with a pin for that position and a pin
 * for every stop from the local database that lies within umkreis kilometres. The constructor
 * builds the map and starts getAktPos without waiting for it. getAktPos then filters all stops
 * through getHaltestellenInDerNaehe, which measures each one with DistanceInMetres.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Plugin.Geolocator;
using DRAVATIX.Data;

namespace DRAVATIX
{
    class HaltestellenPage : ContentPage
    {
        Map map;
        Position myPos;
        /// <summary>
        /// Also used as the radius of the visible map region, so the shown area and the search
        /// circle share this value.
        /// </summary>
        int umkreis; // in Kilometer

        public HaltestellenPage()
        {
            umkreis = 1;

            this.Title = "Nächste Haltestellen";
            ToolbarItem t = new ToolbarItem { Icon = "headericon.png", Priority = 0, Order = ToolbarItemOrder.Primary };
            ToolbarItems.Add(t);

            map = new Map
            {
                IsShowingUser = true,
                HeightRequest = 100,
                WidthRequest = 960,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            StackLayout stack = new StackLayout { Spacing = 0 };
            stack.Children.Add(map);
            this.Content = stack;

            // async void: the map is centred, the pin is set and the stops are searched once the
            // geolocator has answered, whether at once or later.
            getAktPos();
        }

        async void getAktPos()
        {
            // With no known location, myPos keeps whatever it held before (on the first call, the
            // field's default), and the map, the pin and the search all use that value.
            var posi = await CrossGeolocator.Current.GetLastKnownLocationAsync();
            if (posi != null)
                myPos = new Position(posi.Latitude, posi.Longitude);

            // Move to Location
            map.MoveToRegion(MapSpan.FromCenterAndRadius(myPos, Distance.FromKilometers(umkreis)));

            var pin = new Pin
            {
                Type = PinType.Place,
                Position = myPos,
                Label = "Ihr Standort"
            };
            map.Pins.Add(pin);

            // Place some Pins
            foreach(Data.clHaltestellen akt in getHaltestellenInDerNaehe(myPos))
            {
                map.Pins.Add(new Pin
                {
                    Type = PinType.SearchResult,
                    Position = new Position(akt.geobreite, akt.geolaenge),
                    Label = akt.haltestellenname,
                });                 
            }
        }

        // liefert die Haltestellen im umkreis von [umkreis] in [suchPos]
        public List<Data.clHaltestellen> getHaltestellenInDerNaehe(Position suchPos)
        {
            List<Data.clHaltestellen> erg = new List<Data.clHaltestellen>();

            try
            {
                // With umkreis = 1 the limit is 1000 m, and a stop counts only if it is strictly
                // nearer than that.
                double distanzGrenze = umkreis * 1000; // Abstand in Meter
                List<Data.clHaltestellen> allHst = Global.DB.getAllHaltestellen();

                double sUBreite = suchPos.Latitude;
                double sULaenge = suchPos.Longitude;


                foreach (Data.clHaltestellen akt in allHst)
                {
                    if (DistanceInMetres(sUBreite, sULaenge, akt.geobreite, akt.geolaenge) < distanzGrenze)
                    {
                        erg.Add(akt);
                    }
                }
                // Any exception from the database call or the loop ends the search and returns the
                // stops matched so far, which may be none.
                return erg;
            }
            catch(Exception)
            {
                // wenn bei der Berechnung was schief geht - bisher gefundene Liste zurueck
                return erg;
            }
        }

        // Entfernung anhand der GPS-Koordinaten
        private double DistanceInMetres(double lat1, double lon1, double lat2, double lon2)
        {
            // Identical points return 0 directly and skip the trigonometry.
            if ((lat1 == lat2) && (lon1 == lon2))
            {
                return 0;
            }
            else
            {
                var theta = lon1 - lon2;
                var dist = Math.Sin(deg2rad(lat1)) * Math.Sin(deg2rad(lat2)) + Math.Cos(deg2rad(lat1)) * Math.Cos(deg2rad(lat2)) * Math.Cos(deg2rad(theta));
                // For very close points, rounding can push the cosine slightly past 1, which makes
                // Acos return NaN; that case is treated as distance 0.
                dist = Math.Acos(dist);
                if (Double.IsNaN(dist))
                    return 0;
                dist = rad2deg(dist);
                // Arc in degrees times 60 gives nautical miles, times 1.1515 gives statute miles,
                // and times 1609.344 gives metres; one degree of arc gives 60 × 1.1515 × 1609.344
                // ≈ 111,190 m.
                dist = dist * 60 * 1.1515;
                dist = dist * 1609.344;

                return dist;
            }
        }
        private double deg2rad(double deg)
        {
            return (deg * Math.PI / 180.0);
        }
        private double rad2deg(double rad)
        {
            return (rad / Math.PI * 180.0);
        }

    }
}
