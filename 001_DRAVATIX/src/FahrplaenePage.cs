/*
 * Shows a timetable page. When the device reports no connection, a centered message label is the
 * only content. Otherwise a WebView loads strUrlFahrplaene, and any navigation to a different URL
 * is sent to the system browser and cancelled inside the view.
 */
using System;
using Xamarin.Forms;
using Plugin.Connectivity;

namespace DRAVATIX
{
	class FahrplaenePage : ContentPage
	{
		public FahrplaenePage()
		{
			Title = "Fahrpläne";

			// Navigation bar settings		
			ToolbarItem refreshButton = new ToolbarItem
			{
				Icon = "headericon.png",
				Priority = 0,
				Order = ToolbarItemOrder.Primary
			};

			ToolbarItems.Add(refreshButton);

			// The check runs only once, in the constructor, so a page built offline keeps showing
			// the message after the connection returns.
			if(!CrossConnectivity.Current.IsConnected)
			{
				StackLayout splash = new StackLayout();	// Container
				Label labelFehler = new Label();
				labelFehler.HorizontalOptions = LayoutOptions.FillAndExpand;
				labelFehler.VerticalOptions = LayoutOptions.CenterAndExpand;
				labelFehler.Text = Tools.FormatResourceString(DRAVATIX.Resources.Strings.strKeineInternetverbindung);
				labelFehler.HorizontalTextAlignment = TextAlignment.Center;
				splash.Children.Add(labelFehler);

				Content = splash;
				return;
			}


			WebView wvFahrplanSeite = new WebView();
			wvFahrplanSeite.Source = new UrlWebViewSource { Url = DRAVATIX.Resources.Strings.strUrlFahrplaene };
			wvFahrplanSeite.VerticalOptions = LayoutOptions.FillAndExpand;
			wvFahrplanSeite.Navigating += (object sender, WebNavigatingEventArgs e) =>
			{
				// If new Uri throws, the exception is swallowed before e.Cancel is set, so the
				// WebView follows that link itself.
				try
				{
					if(e.Url != DRAVATIX.Resources.Strings.strUrlFahrplaene)
					{
						Device.OpenUri(new Uri(e.Url));	// Öffnet den Browser
						e.Cancel = true;				// Bleibt in der App
					}
				}
				catch(Exception)
				{
				}
			};

			StackLayout stack = new StackLayout();
			stack.Children.Add(wvFahrplanSeite);

			Content = stack;
		}
	}
}
