/*
 * Works the same way as the fare page but for the partner information address: with a connection
 * it shows a WebView on that address, and without one a centred notice. The check runs only once,
 * when the page is built.
 */
using System;
using Plugin.Connectivity;
using Xamarin.Forms;
using DRAVATIX.Resources;

namespace DRAVATIX
{
	class InformationenPage : ContentPage
	{
		public InformationenPage()
		{
			this.Title = "Partner in der DRAVATIX"; 

			ToolbarItem t = new ToolbarItem { Icon = "headericon.png", Priority = 0, Order = ToolbarItemOrder.Primary };			
			ToolbarItems.Add(t);

			if (!CrossConnectivity.Current.IsConnected)
			{
				StackLayout sl = new StackLayout
				{
					Children =
					{
						new Label
						{
							HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand,
							Text = Tools.FormatResourceString(Strings.strKeineInternetverbindung),
							HorizontalTextAlignment = TextAlignment.Center,
						}
					}
				};
				this.Content = sl;
			}
			else
			{
				WebView webView = new WebView
				{
					Source = new UrlWebViewSource
					{
						Url = Strings.strUrlInformationen
					},
					VerticalOptions = LayoutOptions.FillAndExpand,
				};

				// The load of the start address passes; every other URL is handed to the system
				// via Device.OpenUri and cancelled. If new Uri throws, the exception is swallowed
				// and the WebView navigates anyway.
				webView.Navigating += (sender, e) => {
					try
					{
						if (e.Url != Strings.strUrlInformationen)
						{
							Device.OpenUri(new Uri(e.Url));
							e.Cancel = true;
						}
					}
					catch (Exception)
					{
					}
				};

				StackLayout sl = new StackLayout
				{
					Children =
					{
                        webView
					}
				};

				this.Content = sl;
			}
		}
	}
}
