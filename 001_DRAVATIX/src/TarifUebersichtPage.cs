/*
 * Shows the fares for the trip between Global.startHaltestelle and Global.zielHaltestelle, which
 * the stop selection page fills in, so both must be set before this page is constructed. The
 * constructor asks Global.DB for the number of Waben between the two stops, then fetches thirteen
 * prices through getTarifPreis, passing tariff ids 1 to 13 together with that count. The page is a
 * vertical list: a result header with a summary text, then seven tariff sections, each a title box
 * followed by a two-column grid of descriptions and prices, with spacer labels between them.
 * Everything is built once, so changed stops need a new page.
 */
using System;

using Xamarin.Forms;

namespace DRAVATIX
{
    class TarifUebersichtPage : ContentPage
    {
        public TarifUebersichtPage()
        {
            this.Title = "Ergebnisse";

            var toolbar = new ToolbarItem
            {
                Icon = "headericon.png",
                Priority = 0,
                Order = ToolbarItemOrder.Secondary
            };

            this.ToolbarItems.Add(toolbar);

            // Hides the navigation bar when the page sits in a NavigationPage, so the Title set
            // above does not appear there. The "Ergebnis" header box is the visible heading
            // instead.
            NavigationPage.SetHasNavigationBar(this, false);

            string Titel = "Ergebnis";
            string TitelEinzelfahrt = "Einfache Fahrt";
            string TitelEinzelfahrtEak = "Einfache Fahrt\nmit Ehrenamtskarte";
            string TitelEinzelfahrtBc = "Einfache Fahrt\nmit BahnCard";
            string TitelTenner = "10er-Karte";
            string TitelAusbildungsverkehr = "Schüler-Ausbildungsverkehr";
            string TitelJedermann = "Jedermann-Zeitkarten";
            string TitelFamilie = "Familien-Tagesnetzkarte";

            // This single count drives every price lookup below, so all thirteen prices belong to
            // the same number of Waben.
            int anzahlWaben = Global.DB.getAnzahlWaben(Global.startHaltestelle, Global.zielHaltestelle);

            // The summary is assembled from spans so that both stop names and the Waben count are
            // bold at size 18, while the joining words keep the label style. With start A,
            // destination B and 3 Waben it reads "Ihre Fahrt von A nach B ergab nachfolgende
            // Tarife. Gemäß Wabenplan wurden für diese Fahrt 3 Waben ermittelt."
            FormattedString formattedText = new FormattedString();
            formattedText.Spans.Add(new Span { Text = "Ihre Fahrt von " });
            formattedText.Spans.Add(new Span { Text = Global.startHaltestelle, FontAttributes = FontAttributes.Bold, FontSize = 18 });
            formattedText.Spans.Add(new Span { Text = " nach " });
            formattedText.Spans.Add(new Span { Text = Global.zielHaltestelle, FontAttributes = FontAttributes.Bold, FontSize = 18 });
            formattedText.Spans.Add(new Span { Text = " ergab nachfolgende Tarife. Gemäß Wabenplan wurden für diese Fahrt " });
            formattedText.Spans.Add(new Span { Text = anzahlWaben.ToString() + " Waben", FontAttributes = FontAttributes.Bold, FontSize = 18 });
            formattedText.Spans.Add(new Span { Text = " ermittelt." });

            // Sixteen slots, filled in order. Slots 0 and 1 hold the result header and summary.
            // From 2 on, each even index holds a section title and the following odd index holds
            // its price grid, up to 14 and 15. The stack below adds them by index, so a new
            // section needs a larger array and two more entries there.
            ContentView [] InfoBox = new ContentView[16];
            
            Label TitelLabel = new Label
            {
                Text = Titel,
                Style = Global.ErgebnisBoxTitelLabelStyle
            };

            InfoBox[0] = new ContentView
            {
                Style = Global.ErgebnisBoxTitelStyle,
                Content = TitelLabel
            };

            Label Text = new Label
            {
                FormattedText = formattedText,
                Style = Global.ErgebnisBoxInfoLabelStyle
            };

            // The summary is the only box styled with ErgebnisBoxInfoStyle; every price grid box
            // uses TarifBoxInfoStyle.
            InfoBox[1] = new ContentView
            {
                Style = Global.ErgebnisBoxInfoStyle,
                Content = Text
            };

            // A spacer label with only AbstandStyle. One of these precedes each section title, and
            // one closes the list.
            Label Abstand = new Label
            {
                Style = Global.AbstandStyle
            };

            Label TitelEinzelfahrtLabel = new Label
            {
                Text = TitelEinzelfahrt,
                Style = Global.ErgebnisBoxTitelLabelStyle
            };

            InfoBox[2] = new ContentView
            {
                Style = Global.ErgebnisBoxTitelStyle,
                Content = TitelEinzelfahrtLabel,
            };

            // Every price grid uses this layout: column 0 takes the remaining width for
            // descriptions, and column 1 is fixed at 120 units for prices. Children.Add takes the
            // view, then the column, then the row, and rows are created as they are used.
            Grid grdEinzel = new Grid();
            grdEinzel.Style = Global.ErgebnisBoxGridStyle;
            grdEinzel.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grdEinzel.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(120, GridUnitType.Absolute) });
            // Row 0 is adults and row 1 is children and seniors. Ids 1 and 2 place their prices in
            // the same rows of column 1.
            grdEinzel.Children.Add(this.getTarifLabel("Erwachsene"), 0, 0);
            grdEinzel.Children.Add(this.getTarifLabel ("Kinder / Senioren"), 0, 1);
            grdEinzel.Children.Add(this.getPreisLabel(Global.DB.getTarifPreis(1, anzahlWaben)), 1, 0);
            grdEinzel.Children.Add(this.getPreisLabel(Global.DB.getTarifPreis(2, anzahlWaben)), 1, 1);

            InfoBox[3] = new ContentView()
            {
                Style = Global.TarifBoxInfoStyle,
                Content = grdEinzel
            };

            Label AbstandEak = new Label
            {
                Style = Global.AbstandStyle
            };

            Label TitelEinzelfahrtEakLabel = new Label
            {
                Text = TitelEinzelfahrtEak,
                Style = Global.ErgebnisBoxTitelLabelStyle
            };

            InfoBox[4] = new ContentView
            {
                Style = Global.ErgebnisBoxTitelStyle,
                Content = TitelEinzelfahrtEakLabel,
            };

            Grid grdEinzelEak = new Grid();
            grdEinzelEak.Style = Global.ErgebnisBoxGridStyle;
            grdEinzelEak.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grdEinzelEak.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(120, GridUnitType.Absolute) });
            // The same pattern continues with ids 3 and 4. The \n splits each description over two
            // text lines.
            grdEinzelEak.Children.Add(this.getTarifLabel("Erwachsene\nnicht übertragbar"), 0, 0);
            grdEinzelEak.Children.Add(this.getTarifLabel("Senioren\nnicht übertragbar"), 0, 1);
            grdEinzelEak.Children.Add(this.getPreisLabel(Global.DB.getTarifPreis(3, anzahlWaben)), 1, 0);
            grdEinzelEak.Children.Add(this.getPreisLabel(Global.DB.getTarifPreis(4, anzahlWaben)), 1, 1);

            InfoBox[5] = new ContentView()
            {
                Style = Global.TarifBoxInfoStyle,
                Content = grdEinzelEak
            };

            Label AbstandBc = new Label
            {
                Style = Global.AbstandStyle
            };

            Label TitelEinzelfahrtBcLabel = new Label
            {
                Text = TitelEinzelfahrtBc,
                Style = Global.ErgebnisBoxTitelLabelStyle
            };

            // From this section on, each title box adds a bottom margin of 5 units; the section
            // titles at indices 2 and 4 set none.
            InfoBox[6] = new ContentView
            {
                Style = Global.ErgebnisBoxTitelStyle,
                Content = TitelEinzelfahrtBcLabel,
                Margin = new Thickness(0d, 0d, 0, 5d)
            };

            Grid grdEinzelBc = new Grid();
            grdEinzelBc.Style = Global.ErgebnisBoxGridStyle;
            grdEinzelBc.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grdEinzelBc.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(120, GridUnitType.Absolute) });
            grdEinzelBc.Children.Add(this.getTarifLabel("Erwachsene\nnicht übertragbar"), 0, 0);
            grdEinzelBc.Children.Add(this.getTarifLabel("Kinder / Senioren\nnicht übertragbar"), 0, 1);
            // Ids 5 and 6 fill the price column for this section's two rows.
            grdEinzelBc.Children.Add(this.getPreisLabel(Global.DB.getTarifPreis(5, anzahlWaben)), 1, 0);
            grdEinzelBc.Children.Add(this.getPreisLabel(Global.DB.getTarifPreis(6, anzahlWaben)), 1, 1);

            InfoBox[7] = new ContentView()
            {
                Style = Global.TarifBoxInfoStyle,
                Content = grdEinzelBc
            };

            Label AbstandTenner = new Label
            {
                Style = Global.AbstandStyle
            };

            Label TitelTennerLabel = new Label
            {
                Text = TitelTenner,
                Style = Global.ErgebnisBoxTitelLabelStyle
            };

            InfoBox[8] = new ContentView
            {
                Style = Global.ErgebnisBoxTitelStyle,
                Content = TitelTennerLabel,
                Margin = new Thickness(0d, 0d, 0, 5d)
            };

            Grid grdTenner = new Grid();
            grdTenner.Style = Global.ErgebnisBoxGridStyle;
            grdTenner.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grdTenner.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(120, GridUnitType.Absolute) });
            // This section has one row: the description is a single space, and id 7 gives the only
            // price.
            grdTenner.Children.Add(this.getTarifLabel(" "), 0, 0);
            grdTenner.Children.Add(this.getPreisLabel(Global.DB.getTarifPreis(7, anzahlWaben)), 1, 0);

            InfoBox[9] = new ContentView()
            {
                Style = Global.TarifBoxInfoStyle,
                Content = grdTenner
            };

            Label AbstandAusb = new Label
            {
                Style = Global.AbstandStyle
            };

            Label TitelAusbildungsverkehrLabel = new Label
            {
                Text = TitelAusbildungsverkehr,
                Style = Global.ErgebnisBoxTitelLabelStyle
            };

            InfoBox[10] = new ContentView
            {
                Style = Global.ErgebnisBoxTitelStyle,
                Content = TitelAusbildungsverkehrLabel,
                Margin = new Thickness(0d, 0d, 0, 5d)
            };

            Grid grdAusb = new Grid();
            grdAusb.Style = Global.ErgebnisBoxGridStyle;
            grdAusb.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grdAusb.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(120, GridUnitType.Absolute) });
            grdAusb.Children.Add(this.getTarifLabel("Schülerwochenkarte\nnicht übertragbar"), 0, 0);
            grdAusb.Children.Add(this.getTarifLabel("Schülermonatskarte\nnicht übertragbar"), 0, 1);
            // Ids 8 and 9 price the weekly and the monthly row of this section.
            grdAusb.Children.Add(this.getPreisLabel(Global.DB.getTarifPreis(8, anzahlWaben)), 1, 0);
            grdAusb.Children.Add(this.getPreisLabel(Global.DB.getTarifPreis(9, anzahlWaben)), 1, 1);

            InfoBox[11] = new ContentView()
            {
                Style = Global.TarifBoxInfoStyle,
                Content = grdAusb
            };

            Label AbstandJeder = new Label
            {
                Style = Global.AbstandStyle
            };

            Label TitelJedermannLabel = new Label
            {
                Text = TitelJedermann,
                Style = Global.ErgebnisBoxTitelLabelStyle
            };

            InfoBox[12] = new ContentView
            {
                Style = Global.ErgebnisBoxTitelStyle,
                Content = TitelJedermannLabel,
                Margin = new Thickness(0d, 0d, 0, 5d)
            };

            Grid grdJeder = new Grid();
            grdJeder.Style = Global.ErgebnisBoxGridStyle;
            grdJeder.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grdJeder.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(120, GridUnitType.Absolute) });
            grdJeder.Children.Add(this.getTarifLabel("Variokarte 7 Tage\nnicht übertragbar"), 0, 0);
            grdJeder.Children.Add(this.getTarifLabel("Variokarte 31 Tage\nnicht übertragbar"), 0, 1);
            // This is the only grid with three rows. Id 12 goes to row 2, next to the subscription
            // description.
            grdJeder.Children.Add(this.getTarifLabel("Stammkunden-Abo\nübertragbar (monatlich)"), 0, 2);
            grdJeder.Children.Add(this.getPreisLabel(Global.DB.getTarifPreis(10, anzahlWaben)), 1, 0);
            grdJeder.Children.Add(this.getPreisLabel(Global.DB.getTarifPreis(11, anzahlWaben)), 1, 1);
            grdJeder.Children.Add(this.getPreisLabel(Global.DB.getTarifPreis(12, anzahlWaben)), 1, 2);

            InfoBox[13] = new ContentView()
            {
                Style = Global.TarifBoxInfoStyle,
                Content = grdJeder
            };

            Label AbstandFamilie = new Label
            {
                Style = Global.AbstandStyle
            };

            Label TitelFamilieLabel = new Label
            {
                Text = TitelFamilie,
                Style = Global.ErgebnisBoxTitelLabelStyle
            };

            InfoBox[14] = new ContentView
            {
                Style = Global.ErgebnisBoxTitelStyle,
                Content = TitelFamilieLabel,
                Margin = new Thickness(0d, 0d, 0, 5d)
            };

            Grid grdFamilie = new Grid();
            grdFamilie.Style = Global.ErgebnisBoxGridStyle;
            grdFamilie.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grdFamilie.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(120, GridUnitType.Absolute) });
            grdFamilie.Children.Add(this.getTarifLabel(" "), 0, 0);
            // The last lookup, id 13, is again a one-row grid with a blank description. Across all
            // sections the ids therefore run from 1 to 13 without gaps.
            grdFamilie.Children.Add(this.getPreisLabel(Global.DB.getTarifPreis(13, anzahlWaben)), 1, 0);

            InfoBox[15] = new ContentView()
            {
                Style = Global.TarifBoxInfoStyle,
                Content = grdFamilie
            };

            // A trailing spacer placed after the final grid; it is the last child of the stack.
            Label AbstandTarifInfo = new Label
            {
                Style = Global.AbstandStyle
            };

            // The order of children sets the on-screen order. After the header and summary, each
            // section repeats spacer, title box and grid box.
            StackLayout stackView = new StackLayout
            {
                Margin = new Thickness(10, 10, 10, 10),
                BackgroundColor = Color.Transparent,
                Children = {
                    InfoBox[0],
                    InfoBox[1],
                    Abstand,
                    InfoBox[2],
                    InfoBox[3],
                    AbstandEak,
                    InfoBox[4],
                    InfoBox[5],
                    AbstandBc,
                    InfoBox[6],
                    InfoBox[7],
                    AbstandTenner,
                    InfoBox[8],
                    InfoBox[9],
                    AbstandAusb,
                    InfoBox[10],
                    InfoBox[11],
                    AbstandJeder,
                    InfoBox[12],
                    InfoBox[13],
                    AbstandFamilie,
                    InfoBox[14],
                    InfoBox[15],
                    AbstandTarifInfo
                }
            };

            // The stack is wrapped in a ScrollView so the sections can be scrolled when they are
            // taller than the screen.
            ScrollView scrollView = new ScrollView();
            scrollView.Content = stackView;

            this.Content = scrollView;
        }

        /// <summary>
        /// Returns a new label on every call, since a view can sit in only one parent. Each grid
        /// cell therefore gets its own instance with TarifLabelStyle.
        /// </summary>
        private Label getTarifLabel(string LabelText)
        {
            return new Label {
                Text = LabelText,
                Style = Global.TarifLabelStyle
            };
        }

        /// <summary>
        /// Does the same for the price column with PreisLabelStyle. The text is the string
        /// getTarifPreis returned, shown unchanged.
        /// </summary>
        private Label getPreisLabel(string LabelText)
        {
            return new Label{
                Text = LabelText,
                Style = Global.PreisLabelStyle
            };
        }
    }
}
