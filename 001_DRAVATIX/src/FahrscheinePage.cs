/*
 * Shows the fare web page inside the app when a connection exists, otherwise a centred notice;
 * connectivity is checked only once, when the page is built, so the page does not switch later if
 * the connection changes.
 */
using System;
using Xamarin.Forms;
using Plugin.Connectivity;
using DRAVATIX.Resources;


namespace DRAVATIX
{
	class FahrscheinePage : ContentPage
	{
		public FahrscheinePage()
		{
			this.Title = "Tarif & Preise";  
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
						Url = Strings.strUrlFahrscheine
					},
					VerticalOptions = LayoutOptions.FillAndExpand,
				};

				// Only the exact start address loads in place; any other target is handed to the
				// system and cancelled here, and if building the Uri throws, nothing is cancelled
				// and the WebView follows the link itself.
				webView.Navigating += (sender, e) => {
					try
					{
						if (e.Url != Strings.strUrlFahrscheine)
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
