/*
 * Lets the user pick a stop as start or destination. The constructor loads every stop name from
 * Global.DB into a ListView, and a SearchBar narrows that list as its text changes. Picking an
 * entry writes the name to Global.startHaltestelle or Global.zielHaltestelle, and then the page
 * pops itself off the modal stack. The choice is therefore read back through Global by whoever
 * opened the page, not returned.
 */
using System;
using System.Linq;

using System.Threading.Tasks;

using Xamarin.Forms;

namespace DRAVATIX
{
    class SelectHaltestelleListePage : ContentPage
	{
        /// <summary>
        /// Decides which Global field receives the choice. Only the exact string "Start" selects
        /// the start stop; any other value, including null, selects the destination.
        /// </summary>
        string startZiel;

        ListView HaltestellenListe;
        /// <summary>
        /// This is the full, unfiltered name array. The filter always runs against it, so clearing
        /// the search text restores every stop.
        /// </summary>
        string[] Haltestellen;
        SearchBar Suche;

        public SelectHaltestelleListePage (string StartZiel)
		{
            startZiel = StartZiel;

            // For example, "Start" gives the title "Start-Haltestelle auswählen". The same text is
            // repeated in TitelBox, because the navigation bar is hidden below.
            this.Title = StartZiel + "-Haltestelle auswählen";

            Haltestellen = Global.DB.getAllHaltestellenNamenAsArray();

			var toolbar = new ToolbarItem
            {
                Icon = "headericonMono.png",
				Priority = 0, 
				Order = ToolbarItemOrder.Secondary
			};

			this.ToolbarItems.Add(toolbar);

			NavigationPage.SetHasNavigationBar(this, false);

            Label header = new Label
            {
                HeightRequest = 30
            };

            Label Titel = new Label
            {
                Text = this.Title,
                Style = Global.ErgebnisBoxTitelLabelStyle
            };

            ContentView TitelBox = new ContentView
            {
                Style = Global.HeaderBoxStyle,
                Content = Titel
            };

            Label Abstand = new Label
            {
                HeightRequest = 0
            };

            Suche = new SearchBar();
            Suche.TextChanged += (s, e) => this.SearchBar_TextChanged(s, e);

            HaltestellenListe = new ListView
            {
                HeightRequest = 30,
                ItemsSource = Haltestellen
            };
            // ItemSelected also fires when the selection is cleared; that call, with SelectedItem
            // null, takes no stop.
            HaltestellenListe.ItemSelected += (sender, e) => this.HaltestellenListe_ItemSelected(sender, e);

            Suche.Focus();

            Content = new StackLayout
            {
                Margin = new Thickness(10, 10, 10, 10),
                Children = {
                    header,
                    TitelBox,
                    Abstand,
                    Suche,
                    HaltestellenListe
                }
            };
        } 

        /// <summary>
        /// The focus request is repeated 500 ms after the page starts appearing, and
        /// base.OnAppearing runs only after that delay.
        /// </summary>
        protected override async void OnAppearing()
        {
            await Task.Delay(500);
            Suche.Focus();
            base.OnAppearing();
        }

        void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.NewTextValue))
            {
                HaltestellenListe.ItemsSource = Haltestellen;
            }
            else
            {
                // Case is ignored by upper-casing both sides. Typing "bahn" matches "Hauptbahnhof"
                // because "HAUPTBAHNHOF" contains "BAHN". Where is lazy, so the ListView
                // enumerates the filter itself.
                HaltestellenListe.ItemsSource = Haltestellen.Where(x => x.ToUpper().Contains(e.NewTextValue.ToUpper()));
            }
        }

        async void HaltestellenListe_ItemSelected(object sender, EventArgs e)
        {
            if (HaltestellenListe.SelectedItem == null) { return; }
            if (startZiel == "Start")
            {
                Global.startHaltestelle = HaltestellenListe.SelectedItem.ToString();
            }
            else
            {
                Global.zielHaltestelle = HaltestellenListe.SelectedItem.ToString();
            }            

            // PopModalAsync removes the top modal page. That is this page only if it was opened
            // with PushModalAsync.
            await Navigation.PopModalAsync();
        }
    }
}
