/*
 * Checks the first page after Phone.Start and that the app keeps dravatix.db and version "1" in
 * HOME; HOME is shared by all in-process tests, so an earlier start may already have made these
 * files.
 */
using System;
using System.IO;
using Xunit;

namespace DRAVATIX.Tests
{
    public class StartTests
    {
        [Fact]
        public void LauncherOpensTheFareCalculatorAndCopiesTheDatabase()
        {
            var page = Phone.Start().Show();

            Assert.StartsWith("=== DRAVATIX ===", page);
            Assert.Contains("Start-Haltestelle", page);
            Assert.Contains("Ziel-Haltestelle", page);
            Assert.Contains("[ Tarife anzeigen ]", page);
            var home = Environment.GetEnvironmentVariable("HOME");
            Assert.True(File.Exists(Path.Combine(home, "dravatix.db")));
            Assert.Equal("1", File.ReadAllText(Path.Combine(home, "dbversion.txt")));
        }
    }
}
