/*
 * Keeps a local copy of the app's database in the personal folder and refreshes it from a WebDAV
 * server. The constructor first copies the bundled asset when no copy exists and writes version
 * "1" beside it. It then starts an asynchronous check that compares the integer in the local
 * version file with the version file in the remote directory, and downloads the remote database
 * when the remote version is higher. Shared code gets this class through the Xamarin.Forms
 * dependency registration and reads the path and version string through IDbManagement.
 */
using Android.App;
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using System.Net;
using DecaTec.WebDav;
using Plugin.Connectivity;

[assembly: Xamarin.Forms.Dependency(typeof(DRAVATIX.Droid.DbManagement_Android))]

namespace DRAVATIX.Droid
{
    class DbManagement_Android : IDbManagement
    {
        /// <summary>
        /// Both paths are set once in the constructor and point into the same personal folder.
        /// </summary>
        string dbPath = string.Empty;
        string localVersionFile = string.Empty;


        public DbManagement_Android()
        {
            string personal = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            dbPath = Path.Combine(personal, Resources.Strings.strDBname); // Documents folder
            localVersionFile = Path.Combine(personal, Resources.Strings.strVersionsDatei); // Documents folder
            // getLocalDb must run first, because checkRemoteDb returns at once when no database
            // file exists. checkRemoteDb is async void, so the constructor returns at its first
            // await and the update finishes later without being awaited.
            getLocalDb();
            checkRemoteDb();
        }

        #region IDbManagement
        string IDbManagement.GetDbPath()
        {
            return dbPath;
        }

        /// <summary>
        /// Returns the trimmed file text without checking that it is an integer, and returns "0"
        /// only when the version file is absent.
        /// </summary>
        string IDbManagement.getLocalDbVersion()
        {
            string version = "0";
            if (File.Exists(localVersionFile))
            {
                version = File.ReadAllText(localVersionFile).Trim();
            }
            return version;
        }

        private void getLocalDb()
        {
            // An existing copy is never overwritten, so a database fetched from the server is kept
            // across starts.
            if (File.Exists(dbPath)) { return; }

            using (BinaryReader br = new BinaryReader(Application.Context.Assets.Open(Resources.Strings.strDBname)))
            {
                using (BinaryWriter bw = new BinaryWriter(new FileStream(dbPath, FileMode.Create)))
                {
                    // Copies the asset in chunks of 2048 bytes until Read returns 0.
                    byte[] buffer = new byte[2048];
                    int length = 0;
                    while ((length = br.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        bw.Write(buffer, 0, length);
                    }
                }
            }

            // The bundled asset counts as version 1, so a remote version of 2 or more replaces it.
            using (StreamWriter outputFile = new StreamWriter(localVersionFile))
            {
                outputFile.Write("1");
            }
        }

        private async void checkRemoteDb()
        {
            if (!File.Exists(dbPath) || !CrossConnectivity.Current.IsConnected)
            {
                return;
            }
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    return;
                }
                // With a missing or non-integer local file, localVersion stays -1, so any valid
                // remote number, even 0, counts as newer. With a missing or unparsable remote
                // file, remoteVersion stays -1 and nothing is downloaded.
                int localVersion = -1;
                int remoteVersion = -1;

                if (File.Exists(localVersionFile))
                {
                    string tmp = File.ReadAllText(localVersionFile).Trim();
                    if (Tools.isInt(tmp)) { localVersion = Convert.ToInt32(tmp); }
                }

                NetworkCredential credentials = new NetworkCredential(Resources.Strings.strRemoteUser, Resources.Strings.strRemotePwd);
                using WebDavSession webDavSession = new WebDavSession(Resources.Strings.strUrlRemote, credentials, false);

                WebDavSessionItem dbItem = null;
                // One pass over the listing finds both the database entry and the version file by
                // name. The version file is read into memory inside the loop. If a name appears
                // twice, the last match wins.
                IList<WebDavSessionItem> list = await webDavSession.ListAsync(Resources.Strings.strRemotDir, UriKind.Relative);
                foreach (WebDavSessionItem item in list)
                {
                    if (item.Name == Resources.Strings.strDBname) { dbItem = item; }
                    if (item.Name == Resources.Strings.strVersionsDatei)
                    {
                        using (var memStream = new MemoryStream(100))
                        {
                            await webDavSession.DownloadFileAsync(item.Uri, memStream);
                            string tmp = System.Text.Encoding.UTF8.GetString(memStream.ToArray()).Trim();
                            if (Tools.isInt(tmp)) { remoteVersion = Convert.ToInt32(tmp); }
                        }
                    }
                }

                // Example: local "3" and remote "4" gives 4 > 3, so the database is fetched. Equal
                // numbers skip the download.
                if (remoteVersion > localVersion)
                {//neue Datenbank holen
                    // Without a remote database entry, the local version is left unchanged, so the
                    // next start checks again.
                    if (dbItem != null)
                    {
                        // Downloaded beside the live database, which is replaced only once the
                        // download is complete; an open connection keeps reading the old file.
                        string downloadPath = dbPath + ".download";
                        using (FileStream stream = File.Create(downloadPath))
                        {
                            await webDavSession.DownloadFileAsync(dbItem.Uri, stream);
                        }
                        // No backup file is kept. The downloaded file takes the place of the live
                        // database.
                        File.Replace(downloadPath, dbPath, null);
                        // Written only after the database is replaced; if the download throws, the
                        // old database and version stay and the next start tries again.
                        using (StreamWriter outputFile = new StreamWriter(localVersionFile))
                        {
                            await outputFile.WriteAsync(remoteVersion.ToString());
                        }
                    }

                }
            }
            catch (Exception)
            {
 
            }
        }
        #endregion



    }
}
