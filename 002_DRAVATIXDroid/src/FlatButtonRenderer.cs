/*
 * Registers this renderer for every Xamarin.Forms Button on Android. Both overrides only call the
 * base implementation, so buttons look exactly as the standard ButtonRenderer draws them.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Graphics;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using DRAVATIX.Droid;
using Android.Runtime;
using Android.Graphics.Drawables.Shapes;

[assembly: ExportRenderer(typeof(Button), typeof(FlatButtonRenderer))]
namespace DRAVATIX.Droid
{
    public class FlatButtonRenderer : ButtonRenderer
    {
        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);
        }
    }
}
