/*
 * Runs the example app as separate dotnet processes, each with its own temporary HOME, feeding it
 * commands on standard input and reading back the pages it prints. Serve builds a WebDAV folder
 * for rclone that holds the bundled database, with its adult 2-zone price raised to 9,90 €, plus a
 * version file, and returns once the port accepts connections. StartAppWhileServing wraps one
 * start inside that server's lifetime. Each test then checks whether dbversion.txt and dravatix.db
 * in HOME were kept or replaced.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DRAVATIX.Resources;
using SQLite;
using Xunit;

namespace DRAVATIX.Tests
{
    /// <summary>Each start is the example run as its own process in its own $HOME, as a user starts the app.</summary>
    public class DbUpdateTests
    {
        static readonly string Bundled = Path.Combine(AppContext.BaseDirectory, "Assets", "dravatix.db");
        /// <summary>
        /// Picks Hauptbahnhof and Bahnhof Süd (2 zones), shows the prices, then goes back to
        /// Impressum, so one output holds both the adult 2-zone price and the database version.
        /// </summary>
        const string Fare = "tap 2\ntap Hauptbahnhof\ntap 4\ntap Bahnhof Süd\ntap Tarife anzeigen\nback\nmenu\ntap Impressum\n";

        static string StartApp(string home, string input, params string[] args)
        {
            // stdin is written whole and then closed, so the app meets end of input after the
            // script; stdout is read to the end before WaitForExit so the child is not left
            // blocked on a full pipe.
            var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = home };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "example.dll"));
            foreach (var arg in args) start.ArgumentList.Add(arg);
            start.Environment["HOME"] = home;
            using (var app = Process.Start(start))
            {
                app.StandardInput.Write(input);
                app.StandardInput.Close();
                var output = app.StandardOutput.ReadToEnd();
                app.WaitForExit();
                return output;
            }
        }

        static void SetAdultPrice(string db, double price)
        {
            // The using closes the connection before the app opens the file. In the bundled
            // database this adult 2-zone price is 2,00 € (0.5 + 2 × 0.75).
            using (var conn = new SQLiteConnection(db))
                conn.Execute("UPDATE Tarifpreise SET preis = ? WHERE tarifzuordnung = 1 AND wabenanzahl = 2", price);
        }

        /// <summary>A start while Debian's rclone serves strRemotDir with a database whose adult price for
        /// 2 zones is 9,90 €; a server that refuses takes another password than the app's.</summary>
        static void StartAppWhileServing(string home, string version, bool refuse, params string[] args)
        {
            // A refusing server expects a password other than strRemotePwd; the finally stops
            // rclone even if the start throws, freeing the port for the next test.
            var server = Serve(version, refuse ? "anderes-passwort" : Strings.strRemotePwd);
            try { StartApp(home, "quit\n", args); }
            finally { server.Kill(); server.WaitForExit(); }
        }

        static Process Serve(string version, string password)
        {
            var root = Phone.NewHome();
            var dir = Directory.CreateDirectory(Path.Combine(root, Strings.strRemotDir)).FullName;
            File.Copy(Bundled, Path.Combine(dir, Strings.strDBname));
            SetAdultPrice(Path.Combine(dir, Strings.strDBname), 9.9);
            // The served version ends in a newline, yet
            // HigherVersionOnTheServerReplacesTheDatabase expects the stored file to read plain
            // "2".
            File.WriteAllText(Path.Combine(dir, Strings.strVersionsDatei), version + "\n");
            var port = new Uri(Strings.strUrlRemote).Port;
            var server = Process.Start(new ProcessStartInfo("rclone", $"serve webdav {root} --addr localhost:{port} --user {Strings.strRemoteUser} --pass {password}")
                { RedirectStandardError = true });
            // Up to 100 tries 100 ms apart, about 10 seconds, until a TCP connect succeeds, so the
            // app starts only once rclone listens.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("localhost", port).Dispose(); return server; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            server.Kill();
            throw new TimeoutException("rclone did not start");
        }

        [Fact]
        public void FirstStartCopiesTheDatabaseAndALaterStartKeepsIt()
        {
            var home = Phone.NewHome();
            StartApp(home, "quit\n", "--offline");
            Assert.Equal(File.ReadAllBytes(Bundled), File.ReadAllBytes(Path.Combine(home, "dravatix.db")));
            Assert.Equal("1", File.ReadAllText(Path.Combine(home, "dbversion.txt")));

            // The copy in HOME is changed and the app started again: had the second start recopied
            // the bundled file, the page would show 2,00 € instead of 4,40 €.
            SetAdultPrice(Path.Combine(home, "dravatix.db"), 4.4);
            var page = StartApp(home, Fare, "--offline");

            Assert.Contains("  5. 4,40 €\n", page);
        }

        [Fact]
        public void HigherVersionOnTheServerReplacesTheDatabase()
        {
            var home = Phone.NewHome();
            StartAppWhileServing(home, "2", false);
            Assert.Equal("2", File.ReadAllText(Path.Combine(home, "dbversion.txt")));

            // 9,90 € exists only in the served copy, so this offline page shows that the download
            // replaced the database.
            var page = StartApp(home, Fare, "--offline");

            Assert.Contains("  5. 9,90 €\n", page);
            Assert.Contains(". Tarif-DB-Version: 2\n", page);
        }

        [Fact]
        public void ADownloadThatBreaksOffLeavesTheDatabaseAlone()
        {
            var home = Phone.NewHome();
            var database = File.ReadAllBytes(Bundled);
            // rclone can't break a download off, so a listener serves version 2 and half the database.
            using (var server = new HttpListener())
            {
                server.Prefixes.Add(Strings.strUrlRemote);
                server.Start();
                Task.Run(() =>
                {
                    while (true)
                    {
                        var context = server.GetContext();
                        var response = context.Response;
                        // PROPFIND gets a 207 multistatus listing the folder itself (the empty
                        // name), the database and the version file; WebDavSession.ListAsync drops
                        // the folder's own entry.
                        if (context.Request.HttpMethod == "PROPFIND")
                        {
                            response.StatusCode = 207;
                            var hrefs = string.Concat(new[] { "", Strings.strDBname, Strings.strVersionsDatei }
                                .Select(name => $"<response><href>/{Strings.strRemotDir}/{name}</href></response>"));
                            Send(response, $"<?xml version=\"1.0\"?><multistatus xmlns=\"DAV:\">{hrefs}</multistatus>");
                        }
                        else if (context.Request.Url.AbsolutePath.EndsWith(Strings.strVersionsDatei)) Send(response, "2");
                        else
                        {
                            // Declares the full length but writes only half and then aborts, so
                            // the client's copy of the body fails partway.
                            response.ContentLength64 = database.Length;
                            response.OutputStream.Write(database, 0, database.Length / 2);
                            response.Abort();
                        }
                    }
                });
                StartApp(home, "quit\n");
            }

            // A download that breaks off must change neither file.
            Assert.Equal("1", File.ReadAllText(Path.Combine(home, "dbversion.txt")));
            Assert.Equal(database, File.ReadAllBytes(Path.Combine(home, "dravatix.db")));
        }

        static void Send(HttpListenerResponse response, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        /// <summary>
        /// Each case must leave version 1 and the bundled bytes: a served version that is not
        /// higher, an --offline start while version 2 is served, and version 2 behind a password
        /// the app does not hold.
        /// </summary>
        [Theory]
        [InlineData("1", false, false)]
        [InlineData("2", true, false)]
        [InlineData("2", false, true)]
        public void NoHigherVersionNoNetworkOrRefusedCredentialsLeaveTheDatabaseAlone(string version, bool offline, bool refuse)
        {
            var home = Phone.NewHome();
            StartAppWhileServing(home, version, refuse, offline ? new[] { "--offline" } : new string[0]);

            Assert.Equal("1", File.ReadAllText(Path.Combine(home, "dbversion.txt")));
            Assert.Equal(File.ReadAllBytes(Bundled), File.ReadAllBytes(Path.Combine(home, "dravatix.db")));
        }
    }
}
