using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Connectivity;

namespace DRAVATIX
{
	// durch die Übernahme der MasterPage wird eine Harmburger Menü ausgegeben im iOS, bei Android ist dies native 
	// durch Ableitung von MasterDetailPage und Master=masterPage erscheint das Menü nur beim Wischen von links nach rechts

	public class MainPage : MasterDetailPage  
	{
		MasterPage masterPage;

		public MainPage()
		{
			masterPage = new MasterPage();	// menü page with navigation elements
			Master = masterPage;


			Detail = new NavigationPage(new TarifrechnerPage())
					 {				
						BarBackgroundColor = Global.BoxHeaderHintergrund,
						BarTextColor = Global.KontrastFarbe
					 };

			// Menu taps replace the whole detail page.
			masterPage.NaviListeView.ItemSelected += OnItemSelected;
		}

		void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			var item = e.SelectedItem as NaviElement;
			if (item != null)
			{
				// TargetType must be a Page type with a parameterless constructor. A new instance
				// is created on every tap, so page state is not kept.
				Detail = new NavigationPage((Page)Activator.CreateInstance(item.TargetType))
						 {
							BarBackgroundColor = Global.BoxHeaderHintergrund,
							BarTextColor = Global.KontrastFarbe
						 };

				// Clearing the selection lets the same entry fire again when tapped next time.
				masterPage.NaviListeView.SelectedItem = null;	// clear selected row
				// Closes the slide-out menu after navigating.
				IsPresented = false;
			}
		}
	}
}
