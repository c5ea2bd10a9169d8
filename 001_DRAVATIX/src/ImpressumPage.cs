/*
 * Builds a static legal-notice page: a title box, two long text boxes, the version of the local
 * tariff database and text-less spacer labels, stacked in a margin-padded StackLayout inside a
 * ScrollView. All styling comes from styles held in Global. The only data read at run time is the
 * database version, fetched once in the constructor.
 */
using System;
using Xamarin.Forms;
using DRAVATIX.Data;
using SQLite;
using DRAVATIX.Resources;

namespace DRAVATIX
{
    /// <summary>
    /// Has no fields; everything is created and wired in the constructor, so the page holds no
    /// state beyond its view tree.
    /// </summary>
    class ImpressumPage : ContentPage
    {

        /// <summary>
        /// Global.DB and the Global styles must be set up before this page is constructed, because
        /// the constructor reads them directly.
        /// </summary>
        public ImpressumPage()
        {
            this.Title = "Impressum";
            // The same header toolbar item the other pages add; no command or click handler is
            // attached to it here.
            ToolbarItem t = new ToolbarItem { Icon = "headericon.png", Priority = 0, Order = ToolbarItemOrder.Primary };
            ToolbarItems.Add(t);

            // The title text sits in a label with the box-heading style, and the ContentView
            // around it carries the box style; this pairing of an inner label style with an outer
            // container style repeats for every box below.
            Label lblImpr = new Label() {
                Text = "Impressum",
                Style = Global.ErgebnisBoxTitelLabelStyle };
            
            ContentView cImpr = new ContentView()
            {
                Style = Global.ErgebnisBoxTitelStyle,
                Content = lblImpr
            };
                       
            // Holds the notice text and the first part of the privacy statement as one string with
            // embedded line breaks; the label wraps by default and the ScrollView supplies the
            // height, so the length of the text sets no limit here.
            HyperLinkLabel impressumInhalt = new HyperLinkLabel()
            {
                Text = "Verantwortlich für den Inhalt der Seite ist die Beispielbus GmbH, Niederlassung Süd,Ast. Musterstadt\r\n\r\nBeispielbus GmbH\r\nAußenstelle Musterstadt\r\nMusterstraße 1\r\n12345 Musterstadt\r\n\r\nTelefon: 0000 00 000 - 0\r\nFax: 0000 00 000 - 1\r\nE - Mail: kontakt@beispielbus.example\r\n\r\nSitz der Geschäftsleitung:\r\nBeispielbus GmbH\r\nBeispielweg 2\r\n54321 Beispielstadt\r\n\r\nGeschäftsführer:\r\nMax Mustermann, Erika Musterfrau, Hans Beispiel, Anna Beispiel\r\n\r\n\r\nRegistergericht: Beispielstadt\r\nHRB - Nr.: 00000\r\nUSt.- ID: DE 000000000\r\n\r\n\r\nVerantwortlich für den Inhalt:\r\nPeter Muster\r\n\r\nVerantwortlich für den Inhalt der Seiten ist ausschließlich der Nutzer und der Autor des Angebotes.Die Verlinkung anderer Webseiten erfolgt unter Vorbehalt, da deren Inhalt durch Dritte jederzeit geändert werden kann.Die dort getroffenen Aussagen liegen in der Verantwortung der jeweiligen Autoren.Der Inhalt der Webseiten, auf die wir verlinken, ist grundsätzlich nicht Gegenstand unseres Angebotes, es sei denn, es wird gesondert darauf hingewiesen. Wir machen uns den Inhalt der Seiten, auf die wir verlinken, nicht zu eigen, noch identifizieren wir uns damit.\n\r\n(Grundlage: Urteil des Landgerichts Hamburg vom 12.Mai 1998 zur Verantwortung für den Inhalt gelinkter Seiten)\r\n\r\n\r\n\r\nINFORMATION ZUR VERBRAUCHERSTREITBEILEGUNG\r\n\r\nDie Schlichtungsstelle für den öffentlichen Personenverkehr e.V.ist eine unabhängige Einrichtung. Ihre Kernaufgabe ist die außergerichtliche und einvernehmliche Klärung in individuellen Streitfällen zwischen Reisenden und Verkehrsunternehmen. Verbraucher wie auch Verkehrsunternehmer können sich an die Schlichtungsstelle wenden, wenn sie sich in einer Auseinandersetzung im Bereich des öffentlichen Personenverkehrs befinden.\r\n\r\nDann schlichtet die Schlichtungsstelle zwischen dem Verbraucher und dem Verkehrsunternehmen. Dabei werden die Beteiligten über rechtliche Vorgaben informiert sowie über das Verfahren der Schlichtung. Das Verfahren ist für die Beteiligten kostenfrei.Die Schlichtungsstelle wird nur tätig, wenn zuvor keine Klärung einer Streitigkeit zwischen dem Verbraucher und dem Verkehrsunternehmen erzielt worden ist.\r\n\r\nDer Verbund Beispielregion \"DRAVATIX\" nimmt nicht an Streitbeilegungsverfahren vor einer Verbraucherschlichtungsstelle teil.\r\n\r\nEntsprechende Verbraucherverträge schließen die Fahrgäste nur mit den in der DRAVATIX einbezogenen Verkehrsunternehmen. Ob ein Unternehmen in der DRAVATIX an einem Streitbeilegungsverfahren vor einer Verbraucherschlichtungsstelle teilnimmt oder nicht, entscheidet jedes Unternehmen eigenständig und entsprechend den Vorgaben des Gesetzes über die alternative Streitbeilegung (VSBG).\r\n\r\nDarüber hinaus kann die DRAVATIX nicht abschließend über die Bereitschaft oder Verpflichtung der Verkehrsunternehmen zur Teilnahme an Streitbeilegungsverfahren vor einer Verbraucherschlichtungsstelle informieren und muss insoweit an diese verweisen.\r\n\r\n\r\n\r\n\r\nDatenschutzhinweise\r\nEine Nutzung der App DRAVATIX-Tarif ist grundsätzlich ohne Angabe persönlicher Daten möglich. Mit diesem Hinweis informieren wir Sie darüber, welche Daten wir von Ihnen erheben, wie wir sie nutzen und wie Sie der Datennutzung widersprechen können.\r\n\r\n\r\nWer ist verantwortlich für die Datenerhebung und-verarbeitung?\r\nDie Beispielbus GmbH (BBG), Beispielweg 2, 54321 Beispielstadt\r\nerhebt und verarbeitet Ihre Daten als Verantwortlicher.\r\n\r\nSollten Sie Fragen oder Anregungen zu App DRAVATIX-Tarif haben, so kontaktieren Sie bitte:\r\nBeispielbus GmbH\r\nAußenstelle Musterstadt\r\nMusterstraße 1\r\n12345 Musterstadt\r\n\r\nTelefon: 0000 00 000 - 0\r\nE-Mail: kontakt@beispielbus.example\r\n\r\nDie bestellte Datenschutzbeauftragte der Beispielbus GmbH ist Frau Erika Beispiel. \r\nFür Fragen und Anregungen zum Datenschutz können Sie eine E-Mail richten an datenschutz@beispielbus.example\r\n\r\nWelche Daten erheben wir und wie und warum verarbeiten wir Ihre Daten?\r\nFür die Funktion der App werden weder aus technischen noch aus vertraglichen Gründen personenbezogene Daten benötigt.\r\nBei der Benutzung der App werden bestimmte gerätebezogene Daten automatisch erhoben und verarbeitet.\r\n\r\nFolgende Daten werden in der Regel dabei an uns übermittelt: \r\n- IP-Adresse\r\n- Geräte-ID\r\n- Datum und Uhrzeit Ihrer Anfrage\r\n- Zeitzonendifferenz zur Greenwich Mean Time (GMT)\r\n- Inhalt Ihrer Anforderung\r\n- Übertragenes Datenvolumen\r\n- Aufgerufene Transaktionen (URLs)\r\n- Fehlermeldungen der Authentisierungsverfahren und Anwendungen\r\n\r\nDie Nutzung der DRAVATIX-Tarif-App ohne Verarbeitung dieser Daten ist technisch nicht möglich. Rechtsgrundlage für die Verarbeitung ist Art. 6 Abs. 1 lit. f DSGVO\r\n\r\nDamit die App „DRAVATIX-Tarif“ funktionieren kann, sind bestimmte Zugriffsberechtigungen technisch notwendig:\r\n- Mobile Daten: Internetdaten erhalten außerhalb eines WLAN-Bereichs, um unterwegs den Abruf der Informationen durch die App zu ermöglichen.\r\n- Speicher: um den Inhalt des Speichers ändern oder löschen und Daten aus dem Internet abrufen zu können.\r\n- Zugriff auf Standortdaten: als Komfortfunktion, um von Ihrem aktuellen Standort eine direkte Verbindung zu finden. \r\n\r\nDiese Zugriffsberechtigungen können je nach Endgerät und Betriebssystemversion unterschiedlich bezeichnet sein. Auf die Berechtigungsbezeichnungen im App-Store haben wir keinen Einfluss.\r\n \r\nSoweit wir für Verarbeitungsvorgänge personenbezogener Daten eine Einwilligung von Ihnen einholen, dient diese nach Artikel 6 Absatz 1 lit. a DSGVO als Rechtsgrundlage.\r\nDiese Einwilligung können Sie jederzeit widerrufen, indem Sie die Zugriffsberechtigungen der App in den Einstellungen Ihres mobilen Endgerätes ändern.\r\n \r\nWie lange werden Ihre Daten gespeichert?\r\nWir speichern Ihre Daten nur so lange, wie sie für die Erfüllung des Zwecks, zu dem sie erhoben wurden, erforderlich sind oder sofern dies gesetzlich vorgesehen ist.\r\n\r\nWelche Rechte haben Nutzerinnen und Nutzer der APP DRAVATIX-Tarif?\r\n- Sie können Auskunft darüber verlangen, welche Daten über Sie gespeichert sind.\r\n- Sie können Berichtigung, Löschung und Einschränkung der Bearbeitung (Sperrung) ihrer personenbezogenen Daten verlangen, solange dies gesetzlich zulässig und im Rahmen eines bestehenden Vertragsverhältnisses möglich ist.\r\n- Sie haben das Recht, Beschwerde bei einer Aufsichtsbehörde einzulegen.\r\nDie für die Beispielbus GmbH zuständige Aufsichtsbehörde ist:\r\n\r\nLandesamt für Datenschutzaufsicht\r\nPromenade 27\r\n91522 Ansbach\r\nE-Mail: poststelle@lda.bayern.de\r\n\r\n",
                Style = Global.ErgebnisBoxInfoLabelStyle
            };

            // Uses the same info box style as the database-version box further down.
            ContentView cImpressumInhalt = new ContentView()
            {
                Style = Global.ErgebnisBoxInfoStyle,
                Content = impressumInhalt
            };

            // Continues the list of user rights exactly where the previous text stops, so the two
            // boxes must keep their order in the stack for the statement to read correctly.
            HyperLinkLabel datenSchutzInhalt = new HyperLinkLabel()
            {
                Text = "- Sie haben das Recht auf Übertragbarkeit derjenigen Daten, die Sie uns auf der Basis einer Einwilligung oder eines Vertrages bereitgestellt haben (Datenübertragbarkeit).\r\n- Wenn Sie uns eine Einwilligung zur Datenverarbeitung erteilt haben, können Sie diese jederzeit auf demselben Wege widerrufen, auf dem Sie sie erteilt haben. Durch den Widerruf der Einwilligung wird die Rechtmäßigkeit der aufgrund der Einwilligung bis zum Widerruf erfolgten Verarbeitung nicht berührt.\r\n- Sie können der Datenverarbeitung aus Gründen, die sich aus Ihrer besonderen Situation ergeben, widersprechen, wenn die Datenverarbeitung aufgrund unserer berechtigten Interessen erfolgt.\r\nSie können der werblichen Ansprache jederzeit mit Wirkung für die Zukunft widersprechen (Werbewiderspruch).\n\r\nFür die Ausübung Ihrer Rechte reicht ein Schreiben auf dem Postweg an: \r\nBeispielbus GmbH\r\nAußenstelle Musterstadt\r\nMusterstraße 1\r\n12345 Musterstadt\r\n\r\nTelefon: 0000 00 000 - 0\r\nE-Mail: kontakt@beispielbus.example\r\n\r\nWerden Daten weitergegeben?\r\nFür die Vertragsabwicklung ist in der Regel die Einschaltung weisungsabhängiger Auftragsverarbeiter erforderlich, wie z. B. von Rechenzentrumsbetreibern, IT-Support / Hosting oder sonstigen  an der Vertragserfüllung Beteiligten. \r\nExterne Dienstleister, die für uns im Auftrag Daten verarbeiten, werden von uns sorgfältig ausgewählt und vertraglich streng verpflichtet. Die Dienstleister arbeiten nach unserer Weisung, was durch strenge vertragliche Regelungen, durch technische und organisatorische Maßnahmen und durch ergänzende Kontrollen sichergestellt wird. Die Einbindung von Dienstleistern ist z.B. im Rahmen der Verwaltung und Wartung von IT-Systemen erforderlich.\r\nEine Übermittlung Ihrer Daten erfolgt im Übrigen nur, wenn Sie uns dazu eine ausdrückliche Einwilligung erteilt haben oder aufgrund einer gesetzlichen Regelung.\r\n \r\n  \r\nAktualisierung des Datenschutzhinweises\r\nWir passen den Datenschutzhinweis an veränderte Funktionalitäten oder geänderte Rechtslagen an. Daher empfehlen wir, den Datenschutzhinweis  in regelmäßigen Abständen zur Kenntnis zu nehmen. Sofern Ihre Einwilligung erforderlich ist oder Bestandteile des Datenschutzhinweises Regelungen des Vertrags-verhältnisses mit Ihnen enthalten, erfolgen die Änderungen nur mit Ihrer Zustimmung.\r\n\r\nStand Mai 2018",
                Style = Global.ErgebnisBoxInfoLabelStyle
            };

            ContentView cDatenSchutzInhalt = new ContentView()
            {
                Style = Global.ErgebnisBoxInfoStyle,
                Content = datenSchutzInhalt
            };

            // Labels with no text and only AbstandStyle are placed before the title, after the
            // text boxes and at the end, to separate the parts of the stack.
            Label abst = new Label() {Style = Global.AbstandStyle };
            Label abst1 = new Label() {Style = Global.AbstandStyle };

            // Reads the version string once from Global.DB while the page is built, so if the
            // database is updated while this page stays open, the old version stays on screen
            // until a new page is created. FontSize is set locally and takes precedence over any
            // font size in the style.
            HyperLinkLabel dbInfo = new HyperLinkLabel()
            {
                Text = "Tarif-DB-Version: "+Global.DB.getLocalDbVersion(),
                Style = Global.ErgebnisBoxInfoLabelStyle,
                FontSize = 10
            };

            ContentView cDbInfo = new ContentView()
            {
                Style = Global.ErgebnisBoxInfoStyle,
                Content = dbInfo
            };

            Label abst2 = new Label() { Style = Global.AbstandStyle };

            // Children appear from top to bottom in this order; the 10-unit margin on all four
            // sides keeps the boxes off the screen edges, and the transparent background lets the
            // page background show through.
            StackLayout info = new StackLayout
                {
                    Margin = new Thickness(10, 10, 10, 10),
                    BackgroundColor = Color.Transparent,
                    Children =
                    {
                        abst,
                        cImpr,
                        cImpressumInhalt,
                        cDatenSchutzInhalt,
                        abst1,
                        cDbInfo,
                        abst2,
                    }
                };

            // The combined texts are far taller than a screen, so the stack goes into a ScrollView
            // instead of being set as the page content directly.
            ScrollView sView = new ScrollView();
            sView.Content = info;
            Content = sView;
            // Requests focus for the scroll view right after it becomes the page content; the
            // result of Focus is not checked.
            sView.Focus();
        }

    }
}
