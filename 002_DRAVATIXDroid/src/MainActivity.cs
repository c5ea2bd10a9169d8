/*
 * Launches the app as a portrait-only activity that hosts the Xamarin.Forms App, after setting up
 * Forms and its maps support.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;

namespace DRAVATIX.Droid
{
    /// <summary>
    /// Screen size and orientation changes are handled by the activity itself instead of recreating
    /// it.
    /// </summary>
    [Activity(Label = "DRAVATIX", Icon = "@drawable/icon", Theme = "@style/MainTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            // The tab bar and toolbar layouts must be assigned before base.OnCreate, which uses
            // them.
            FormsAppCompatActivity.TabLayoutResource = Resource.Layout.Tabbar;
            FormsAppCompatActivity.ToolbarResource = Resource.Layout.Toolbar;
            base.OnCreate(bundle);      

            // Both Init calls must come before LoadApplication, because the App's pages depend on
            // them.
            global::Xamarin.Forms.Forms.Init(this, bundle);
            global::Xamarin.FormsMaps.Init(this, bundle);
            LoadApplication(new App());
        }
    }
}
