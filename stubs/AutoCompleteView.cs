// Replacement for Xamarin.CustomControls.AutoCompleteView (not served here): the view type with the
// one bindable property that the app's style sets.
using Xamarin.Forms;

namespace Xamarin.CustomControls
{
    public class AutoCompleteView : View
    {
        public static readonly BindableProperty SeparatorColorProperty =
            BindableProperty.Create("SeparatorColor", typeof(Color), typeof(AutoCompleteView), Color.Default);
    }
}
