/*
 * Drives the fare calculator inside the test process through the screen's text commands (picking
 * stops, filtering the picker and reading the result page) and also calls Global.DB's zone and
 * price queries directly. Each test begins with Phone.Start, which launches the app before
 * Global.DB is used. The expected numbers follow the bundled prices.
 */
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace DRAVATIX.Tests
{
    public class FareTests
    {
        [Fact]
        public void PickingTwoStopsShowsTheZoneCountAndTheThirteenPrices()
        {
            var screen = Phone.Start();
            // tap 2 opens the picker for the start stop and tap 4 the one for the destination;
            // type narrows the list.
            screen.Do("tap 2");
            screen.Do("type süd");
            screen.Do("tap Bahnhof Süd");
            screen.Do("tap 4");
            screen.Do("tap Hauptbahnhof");
            Assert.Contains("[ Bahnhof Süd ]\n", screen.Show());

            screen.Do("tap Tarife anzeigen");

            var page = screen.Show();
            Assert.StartsWith("=== Ergebnisse ===", page);
            Assert.Contains("Ihre Fahrt von Bahnhof Süd nach Hauptbahnhof ergab nachfolgende Tarife. Gemäß Wabenplan wurden für diese Fahrt 2 Waben ermittelt.", page);
            // The bundled prices are 0.5 per ticket type plus 0.75 per zone.
            var prices = Enumerable.Range(1, 13).Select(t => $"{0.5 * t + 1.5:0.00} €".Replace('.', ','));
            // Substring(5) drops the five-character row prefix such as "  5. ".
            Assert.Equal(prices, page.Split('\n').Where(l => l.EndsWith("€")).Select(l => l.Substring(5)));
        }

        [Fact]
        public void ClearingThePickersSelectionKeepsThePickedStop()
        {
            var screen = Phone.Start();
            screen.Do("tap 2");
            // The picker is the single modal page; its ListView is fetched before a stop is tapped
            // so it can still be changed afterwards.
            var picker = (ContentPage)screen.App.MainPage.Navigation.ModalStack.Single();
            var list = ((StackLayout)picker.Content).Children.OfType<ListView>().Single();
            screen.Do("tap Hauptbahnhof");

            // ItemSelected fires again, with no item, when the selection is cleared.
            list.SelectedItem = null;
            screen.Do("tap Tarife anzeigen");

            Assert.Contains("Ihre Fahrt von Hauptbahnhof nach ", screen.Show());
        }

        [Fact]
        public void EmptyFieldsGiveMinusOneZonesAndNoPrice()
        {
            var screen = Phone.Start();
            screen.Do("tap Tarife anzeigen");

            var page = screen.Show();
            // With no stops picked, each of the 13 price rows gets the same text as getTarifPreis
            // for -1 zones.
            Assert.Contains("-1 Waben ermittelt", page);
            Assert.Equal(13, page.Split('\n').Count(l => l.EndsWith(". kein Preis")));
        }

        [Fact]
        public void PickerFindsPartOfANameInAnyCase()
        {
            var screen = Phone.Start();
            screen.Do("tap 2");
            Assert.Contains("Sportplatz", screen.Show());

            screen.Do("type BAHN");

            // Skip(3) passes over the picker's first three lines; only the two stops containing
            // "bahn" may remain, so Sportplatz drops out.
            var rows = screen.Show().Split('\n').Skip(3).Where(l => l != "");
            Assert.Equal(new[] { "  3. Bahnhof Süd", "  4. Hauptbahnhof" }, rows);
        }

        [Fact]
        public void BorderStopTakesTheSmallestCountOverItsZones()
        {
            Phone.Start();
            // Rathaus lies in zones 10 and 11; 10 to 20 is 4 zones, 11 to 20 is 3.
            Assert.Equal(3, Global.DB.getAnzahlWaben("Rathaus", "Industriegebiet"));
            // The count is the same in both directions.
            Assert.Equal(3, Global.DB.getAnzahlWaben("Industriegebiet", "Rathaus"));
        }

        [Fact]
        public void UnknownOrEmptyStopsGiveMinusOne()
        {
            Phone.Start();
            Assert.Equal(-1, Global.DB.getAnzahlWaben("Nirgendwo", "Hauptbahnhof"));
            Assert.Equal(-1, Global.DB.getAnzahlWaben("Hauptbahnhof", ""));
        }

        [Fact]
        public void PricesAreTextWithTwoDecimalsAndCappedAtFifteenZones()
        {
            Phone.Start();
            Assert.Equal("2,50 €", Global.DB.getTarifPreis(2, 2));
            Assert.Equal("3,00 €", Global.DB.getTarifPreis(3, 2));
            // 0.5 + 15 × 0.75 gives 11,75 €; 20 zones is priced as 15.
            Assert.Equal("11,75 €", Global.DB.getTarifPreis(1, 15));
            Assert.Equal("11,75 €", Global.DB.getTarifPreis(1, 20));
            Assert.Equal("kein Preis", Global.DB.getTarifPreis(1, -1));
        }

        [Fact]
        public void LiveIdComesFromItsOwnColumn()
        {
            Phone.Start();
            Assert.Equal("de:09001:1003", Global.DB.getHaltestelleLiveId("Rathaus"));
            Assert.Equal("", Global.DB.getHaltestelleLiveId("Nirgendwo"));
        }
    }
}
