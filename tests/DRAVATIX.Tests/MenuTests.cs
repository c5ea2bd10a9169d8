/*
 * Opens each side-menu entry inside the test process and checks the page it shows: the titles, the
 * web pages' link handling and offline notice, the contact text, and the database version on
 * Impressum.
 */
using System;
using System.IO;
using Plugin.Connectivity;
using Xunit;

namespace DRAVATIX.Tests
{
    public class MenuTests
    {
        [Fact]
        public void EachMenuEntryOpensItsPageAndClosesTheMenu()
        {
            var screen = Phone.Start();
            foreach (var (entry, title) in new[] { ("Nächste Haltestellen", "Nächste Haltestellen"), ("Tarif & Preise", "Tarif & Preise"),
                ("Fahrpläne", "Fahrpläne"), ("Partner in der DRAVATIX", "Partner in der DRAVATIX"), ("Kontakt", "Kontakt"),
                ("Impressum", "Impressum"), ("Tarif-Rechner", "DRAVATIX") })
            {
                // The menu is reopened before each entry, since opening a page closes it;
                // Tarif-Rechner leads back to the page titled DRAVATIX.
                screen.Do("menu");
                screen.Do("tap " + entry);
                Assert.StartsWith($"=== {title} ===", screen.Show());
            }
        }

        [Theory]
        [InlineData("Tarif & Preise", "https://www.dravatix.example/tarif")]
        [InlineData("Fahrpläne", "https://www.dravatix.example/fahrplaene")]
        [InlineData("Partner in der DRAVATIX", "https://www.dravatix.example/partner")]
        public void WebPageKeepsItsOwnAddressAndOpensOthersInTheBrowser(string entry, string address)
        {
            var screen = Phone.Start();
            screen.Do("menu");
            screen.Do("tap " + entry);
            Assert.Contains("1. Web page: " + address, screen.Show());

            // A link to another address goes to the browser, while the page's own address loads in
            // place; Output must hold exactly these two lines, in this order.
            screen.Do("link https://elsewhere.example/fahrt");
            screen.Do("link " + address);

            Assert.Equal($"The browser opens https://elsewhere.example/fahrt\nThe web page loads {address}\n", screen.Output.ToString());
        }

        [Fact]
        public void WebPagesOfflineShowTheNotice()
        {
            var screen = Phone.Start();
            // Set after Phone.Start, which turns the connection back on.
            CrossConnectivity.Current.IsConnected = false;
            foreach (var entry in new[] { "Tarif & Preise", "Fahrpläne", "Partner in der DRAVATIX" })
            {
                screen.Do("menu");
                screen.Do("tap " + entry);
                Assert.Contains("1. Keine Internetverbindung.\n     Bitte prüfen Sie", screen.Show());
            }
        }

        [Fact]
        public void ContactTextReachesTheLinkingTextView()
        {
            var screen = Phone.Start();
            screen.Do("menu");
            screen.Do("tap Kontakt");

            Assert.Contains("Telefon: 0000 00 000 - 0\n     E-Mail: info@dravatix.example\n     (links: All)", screen.Show());
        }

        [Fact]
        public void ImpressumShowsTheVersionFromTheVersionFile()
        {
            var screen = Phone.Start();
            // HOME is the one temporary folder, set when the module loads, that all in-process
            // tests share.
            var versionFile = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "dbversion.txt");
            File.WriteAllText(versionFile, "7\n");
            // The finally restores "1", because other tests in this process, such as StartTests,
            // expect version 1.
            try
            {
                screen.Do("menu");
                screen.Do("tap Impressum");
                Assert.Contains(". Tarif-DB-Version: 7\n", screen.Show());
            }
            finally { File.WriteAllText(versionFile, "1"); }
        }
    }
}
