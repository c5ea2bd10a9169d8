// Replacement for DecaTec.WebDav (not served here): a small WebDAV client on HttpClient that lists
// a folder (PROPFIND, Depth 1) and downloads files (GET), with basic authentication.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace DecaTec.WebDav
{
    public class WebDavSessionItem
    {
        public string Name { get; set; }
        public Uri Uri { get; set; }
    }

    public class WebDavSession : IDisposable
    {
        static readonly XNamespace Dav = "DAV:";
        readonly HttpClient client;
        readonly Uri baseUri;

        public WebDavSession(string url, ICredentials credentials, bool preAuthenticate)
        {
            baseUri = new Uri(url);
            client = new HttpClient(new HttpClientHandler { Credentials = credentials, PreAuthenticate = preAuthenticate });
        }

        /// <summary>The items directly inside the folder, without the folder itself.</summary>
        public async Task<IList<WebDavSessionItem>> ListAsync(string url, UriKind uriKind)
        {
            var folder = uriKind == UriKind.Absolute ? new Uri(url) : new Uri(baseUri, url.TrimEnd('/') + "/");
            var request = new HttpRequestMessage(new HttpMethod("PROPFIND"), folder)
            {
                Content = new StringContent("<?xml version=\"1.0\"?><propfind xmlns=\"DAV:\"><allprop/></propfind>", Encoding.UTF8, "application/xml")
            };
            request.Headers.Add("Depth", "1");
            var response = await client.SendAsync(request);
            response.EnsureSuccessStatusCode();
            var document = XDocument.Parse(await response.Content.ReadAsStringAsync());
            return document.Descendants(Dav + "response")
                .Select(r => new Uri(folder, r.Element(Dav + "href").Value))
                .Where(uri => uri.AbsolutePath.TrimEnd('/') != folder.AbsolutePath.TrimEnd('/'))
                .Select(uri => new WebDavSessionItem { Uri = uri, Name = Uri.UnescapeDataString(uri.AbsolutePath.TrimEnd('/').Split('/').Last()) })
                .ToList();
        }

        public void Dispose() => client.Dispose();

        public async Task<bool> DownloadFileAsync(Uri uri, Stream localStream)
        {
            var response = await client.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead);
            response.EnsureSuccessStatusCode();
            await response.Content.CopyToAsync(localStream);
            return true;
        }
    }
}
