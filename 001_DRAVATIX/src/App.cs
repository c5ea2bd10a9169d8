using Xamarin.Forms;

namespace DRAVATIX
{
	/// <summary>
	/// The application that the platform head loads; it opens on the main page with the side menu.
	/// </summary>
	public class App : Application
	{
		public App()
		{
			MainPage = new MainPage();
		}
	}
}
