/*
 * Builds a fixed contact screen once, in the constructor. Two resource strings become a styled
 * header box and an info box holding a HyperLinkLabel, and both sit below a spacer in a padded
 * stack.
 */
using Xamarin.Forms;

using DRAVATIX.Resources;

namespace DRAVATIX
{
    class KontaktPage : ContentPage
    {
        public KontaktPage()
        {
            this.Title = "Kontakt";

            var toolbar = new ToolbarItem
            {
                Icon = "headericon.png",
                Priority = 0,
                Order = ToolbarItemOrder.Secondary
            };

            this.ToolbarItems.Add(toolbar);

            // Both texts come from the Strings resources and pass through
            // Tools.FormatResourceString before they are shown. Nothing updates them after
            // construction.
            string Titel    = Tools.FormatResourceString(Strings.strKontaktTitel);
            string Text     = Tools.FormatResourceString(Strings.strKontaktText);

            Label Header = new Label
            {
                Text     = Titel,
                Style    = Global.ErgebnisBoxTitelLabelStyle
            };

            ContentView Headline = new ContentView
            {
                Style    = Global.ErgebnisBoxTitelStyle,
                Content  = Header
            };

            HyperLinkLabel KontaktLabel = new HyperLinkLabel
            { 
                Text       = Text,
                Style      = Global.ErgebnisBoxInfoLabelStyle
            };

            ContentView KontaktInfo = new ContentView
            {
                Style   = Global.ErgebnisBoxInfoStyle,
                Content = KontaktLabel
            };

            // This label has no text and only AbstandStyle, so it serves as vertical spacing above
            // the header box.
            Label Abstand = new Label
            {
                Style  = Global.AbstandStyle
            };

            StackLayout stackView = new StackLayout
            {
                Margin          = new Thickness(10, 10, 10, 10),
                BackgroundColor = Color.Transparent,
                Children        = {
                    Abstand,
                    Headline,
                    KontaktInfo
                }
            };

            // The stack goes into a plain ContentView rather than a ScrollView, unlike the tariff
            // overview page.
            ContentView contentView = new ContentView();
            contentView.Content = stackView;

            this.Content = contentView;
        }
    }
}
