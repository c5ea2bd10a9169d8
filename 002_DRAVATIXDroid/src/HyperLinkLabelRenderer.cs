/*
 * Draws the shared HyperLinkLabel as a native Android TextView with auto-linking turned on, so
 * that links in its text become tappable. Text, colour and font size are copied from the element
 * into the new view each time the element changes.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Widget;
using Android.Text.Util;
using Android.Util;
using DRAVATIX.Droid;
using Android.Content;
using Android.Views;

[assembly: ExportRenderer(typeof(DRAVATIX.HyperLinkLabel), typeof(HyperLinkLabelRenderer))]
namespace DRAVATIX.Droid
{
    public class HyperLinkLabelRenderer : LabelRenderer
    {
        Context myContext;
        public HyperLinkLabelRenderer(Context context) : base(context)
        {
            myContext = context;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            var view = Element;
            // Element is null when the renderer is detached, and then there is nothing to build.
            if (view == null)
            {
                return;
            }

            var label = new TextView(this.myContext);
            label.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            label.SetTextColor(view.TextColor.ToAndroid());
            // MatchOptions.All turns on detection of web addresses, email addresses, phone numbers
            // and map addresses.
            label.AutoLinkMask = MatchOptions.All;
            label.Text = view.Text;
            // The size is given in Dip so that it matches the device-independent units of
            // Xamarin.Forms.
            label.SetTextSize(ComplexUnitType.Dip, (float)view.FontSize);
            SetNativeControl(label);
        }
    }
}
