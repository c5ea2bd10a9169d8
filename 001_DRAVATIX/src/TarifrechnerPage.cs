/*
 * Fare calculator entry page where the user picks a start and a destination stop. Neither Entry is
 * meant for typing: focusing one pushes a modal SelectHaltestelleListePage created with "Start" or
 * "Ziel", and chosen names live in the shared Global.startHaltestelle and Global.zielHaltestelle
 * fields. OnAppearing copies those fields back into the entries whenever the page shows. The two
 * lazily created commands write into the same fields through SelectStart and SelectZiel. The
 * button pushes TarifUebersichtPage without passing the stops to it, so they remain only in
 * Global.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace DRAVATIX
{
	class TarifrechnerPage : ContentPage
	{

	    private ICommand _selectedItemCommandStart;

	    public ICommand SelectedItemCommandStart
	    {
	        // Created on first read and cached; the lambda casts its parameter to
	        // HaltestellenName, so any other parameter type makes the cast throw when the command
	        // runs.
	        get { return _selectedItemCommandStart ?? (_selectedItemCommandStart = new Command((selectedItem) => SelectStart((HaltestellenName)selectedItem))); }
	    }

	    private ICommand _selectedItemCommandZiel;

	    public ICommand SelectedItemCommandZiel
	    {
	        get { return _selectedItemCommandZiel ?? (_selectedItemCommandZiel = new Command((selectedItem) => SelectZiel((HaltestellenName)selectedItem))); }
	    }

        /// <summary>
        /// Kept as fields so OnAppearing can refresh their text after the constructor has finished.
        /// </summary>
        Entry StartBoxEntry;
        Entry ZielBoxEntry;


		public TarifrechnerPage ()
		{
            try
            {
                Title = DRAVATIX.Resources.Strings.strAppTitel;
                ToolbarItem item = new ToolbarItem
                {
                    Icon = "headericon.png",
                    Priority = 0,
                    Order = ToolbarItemOrder.Primary
                };

                this.ToolbarItems.Add(item);

                var topLabel = new Label()
                {
                    Text = "Start-Haltestelle",
                    Style = Global.HeaderBoxLabelStyle,
                };
                var topBar = new ContentView()
                {
                    Style = Global.HeaderBoxStyle,
                    Content = topLabel
                };

                var bottomLabel = new Label()
                {
                    Text = "Ziel-Haltestelle",
                    Style = Global.HeaderBoxLabelStyle
                };
                var bottomBar = new ContentView()
                {
                    Style = Global.HeaderBoxStyle,
                    Content = bottomLabel
                };

                //  beim Tippen in startBox oder zielBox soll der autocomplete Picker erscheinen

                StartBoxEntry = new Entry()
                {
                    Style = Global.EntryStyle,
                    Placeholder = "Bitte hier eingeben...",
                 Text = Global.startHaltestelle
             };
                // Focusing the entry opens the stop picker instead of allowing free typing.
                StartBoxEntry.Focused += StartBoxEntry_Focused;

                    // Initial text comes from Global, so a stop chosen earlier survives creating a
                    // new instance of this page.
                    ZielBoxEntry = new Entry()
                    {
                    Style = Global.EntryStyle,
			    Placeholder = "Bitte hier eingeben...",
                     Text = Global.zielHaltestelle
                };
                ZielBoxEntry.Focused += ZielBoxEntry_Focused;

                // Zwischenabstand
                var spaceLabel = new Label()
                {
                    HeightRequest = 30
                };
                var spaceLabel2 = new Label()
                {
                    HeightRequest = 30
                };

                var TarifeAnzeigenButton = new Button
                {
                    Text = "   Tarife anzeigen   ",
                    Style = Global.ButtonStyle
                };

                TarifeAnzeigenButton.Clicked += OnButtonTarifeAnzeigenClicked;

                var bottomSpacer = new Label()
                {
                    HeightRequest = 200
                };


                Image imgBackground = new Image
                {
                    Source = "background.png",
                    Aspect = Aspect.AspectFill
                };


                StackLayout vStackLayout = new StackLayout
                {
                    Padding = new Thickness(30),

                    Children = {
                        topBar,
                        StartBoxEntry,
                        spaceLabel,
                        bottomBar,
                        ZielBoxEntry,

                        spaceLabel2,
                        TarifeAnzeigenButton,
                        bottomSpacer
                    }

                };

                // A single-cell grid: both children go to cell (0,0), and the one added later is
                // drawn on top.
                Grid backgroundGrid = new Grid
                {
                    RowDefinitions =
                        {
                            new RowDefinition {Height = new GridLength(1, GridUnitType.Star)}
                        },
                    ColumnDefinitions =
                        {
                            new ColumnDefinition {Width = new GridLength(1,GridUnitType.Star)}
                        }
                };

                // Added first so the background image sits behind the form.
                backgroundGrid.Children.Add(imgBackground, 0, 0);
                backgroundGrid.Children.Add(vStackLayout, 0, 0);

                var scrollView = new ScrollView { Content = backgroundGrid };
                this.Content = scrollView;
                // Focus goes to the scroll view, not an Entry; an Entry gaining focus would push
                // the picker modal.
                scrollView.Focus();

		    }
            catch (Exception)
            {
            }


		}

        /// <summary>
        /// Builds a new page on every click and wraps it in its own NavigationPage with the header
        /// colours before pushing it.
        /// </summary>
        private async void OnButtonTarifeAnzeigenClicked(object sender, EventArgs e)
        {
            var nextPage = new NavigationPage(new TarifUebersichtPage())
            {
                BarBackgroundColor = Global.BoxHeaderHintergrund,
                BarTextColor = Color.White
            };
            await Navigation.PushAsync(nextPage);
        }


	    /// <summary>
	    /// Raises PropertyChanged with the stop name itself as the property name, then stores the
	    /// trimmed name; the Entry text is not set here and only follows in OnAppearing.
	    /// </summary>
	    private void SelectStart(HaltestellenName haltestelle)
		{
            // Text aus autoCompliete Picker  in Entry kopieren
                OnPropertyChanged(haltestelle.haltestellenName);
                Global.startHaltestelle = haltestelle.haltestellenName.Trim();
		}

        private void SelectZiel(HaltestellenName haltestelle)
		{
                OnPropertyChanged(haltestelle.haltestellenName);
                Global.zielHaltestelle = haltestelle.haltestellenName.Trim();

        }

	    /// <summary>
	    /// Every focus event creates and pushes a new modal; only the constructor argument tells
	    /// the two pickers apart.
	    /// </summary>
	    private async void StartBoxEntry_Focused(object sender, EventArgs e)
	    {
            var popUpStart = new SelectHaltestelleListePage("Start");
            await Navigation.PushModalAsync(popUpStart);

        }

	    private async void ZielBoxEntry_Focused(object sender, EventArgs e)
	    {
            var popUpZiel = new SelectHaltestelleListePage("Ziel");
            await Navigation.PushModalAsync(popUpZiel);

	    }

	    /// <summary>
	    /// Runs each time the page becomes visible and syncs the entries from Global.
	    /// </summary>
	    protected override void OnAppearing()
	    {
	        base.OnAppearing();

	        // A null or empty value leaves the current Entry text as is, so clearing a stop in
	        // Global does not clear its box.
	        if (!String.IsNullOrEmpty(Global.startHaltestelle))
	        {
                StartBoxEntry.Text = Global.startHaltestelle;
	        }
	        if (!String.IsNullOrEmpty(Global.zielHaltestelle))
	        {
                ZielBoxEntry.Text = Global.zielHaltestelle;
            }
	    }
	}

}
