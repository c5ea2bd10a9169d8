/*
 * Builds the navigation menu page. The constructor creates a fixed list of seven NaviElement
 * entries, each pairing a caption, an icon file and a target page type, and shows them in a
 * ListView whose rows are two-column grids. The ListView is exposed read-only through
 * NaviListeView, and this class attaches no selection handler of its own. All layout is built once
 * in the constructor.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace DRAVATIX
{
	class MasterPage : ContentPage
	{
	    ListView naviListeView;


	    /// <summary>
	    /// Returns the same ListView instance the constructor created.
	    /// </summary>
	    public ListView NaviListeView
	    {
	        get { return naviListeView; }       
	    }

        

		public MasterPage ()
		{
		    var naviList = new List<NaviElement>();
		    // The order of these Add calls is the order of the rows in the menu.
		    naviList.Add(new NaviElement{ Titel = "Tarif-Rechner",IconSource = "tarifrechner.png" , TargetType =  typeof(TarifrechnerPage)});
		    naviList.Add(new NaviElement{ Titel = "Nächste Haltestellen", IconSource = "haltestellen.png", TargetType = typeof(HaltestellenPage) });
		    naviList.Add(new NaviElement { Titel = "Tarif & Preise", IconSource = "fahrscheine.png", TargetType = typeof(FahrscheinePage)});
            naviList.Add(new NaviElement { Titel = "Fahrpläne", IconSource = "fahrplaene.png", TargetType = typeof(FahrplaenePage) });
            naviList.Add(new NaviElement { Titel = "Partner in der DRAVATIX", IconSource = "informationen.png", TargetType = typeof(InformationenPage) });
            naviList.Add(new NaviElement { Titel = "Kontakt" , IconSource = "kontakt.png", TargetType = typeof(KontaktPage)});
            naviList.Add(new NaviElement { Titel = "Impressum", IconSource = "impressum.png", TargetType = typeof(ImpressumPage)});


            

            naviListeView = new ListView
		    {
		        ItemsSource = naviList,

		       ItemTemplate = new DataTemplate(()=> {
                        // The template runs once per row; column 0 is fixed at 30 units for the
                        // icon and column 1 takes the remaining width for the caption.
                        var grid = new Xamarin.Forms.Grid();
                        grid.Padding = new Thickness(5, 10);

            grid.ColumnDefinitions.Add(new ColumnDefinition{Width = new GridLength(30)});
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var icon = new Image();
                // Bindings use string property names, so "IconSource" and "Titel" must match
                // NaviElement exactly, or the row shows nothing instead of throwing.
                icon.SetBinding(Image.SourceProperty, "IconSource");

            var caption = new Label { VerticalOptions = LayoutOptions.FillAndExpand};
                            caption.SetBinding(Label.TextProperty, "Titel");


                            // Added without coordinates, the icon lands in column 0, row 0, next
                            // to the caption in column 1.
                            grid.Children.Add(icon);
                            grid.Children.Add(caption, 1,0);

                            return new ViewCell { View = grid };
                        }),
            SeparatorVisibility =  SeparatorVisibility.None
		    };

            Icon = "hamburger.png";
		    Title = DRAVATIX.Resources.Strings.strAppTitel;
		  
            this.Padding = new Thickness(0,40,0,0);
		    ToolbarItem item = new ToolbarItem
                            {
                                Icon = "headericon.png",
                                Priority = 0,
                                Order = ToolbarItemOrder.Primary
		    };
		    
            this.ToolbarItems.Add(item);

		    var normalPage = new StackLayout
		    {
		        Children = {naviListeView}
		    };

            this.Content = normalPage;
        }



    }
}
