// Stand-in for the engine's WWW download (UnityEngine), for running the launcher's scripts off the headset.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    // A real HTTP GET in the background; a url whose host is in HostMap is fetched from the mapped address instead.
    public class WWW
    {
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private static Dictionary<string, string> _hostMap;

        private volatile bool _isDone;
        private byte[] _bytes;
        private string _error;

        // Host API: host name -> "127.0.0.1:port"; filled at first use from env var WWW_HOST_MAP ("host=addr[,host2=addr2]").
        public static Dictionary<string, string> HostMap
        {
            get
            {
                if (_hostMap == null)
                {
                    _hostMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (string entry in (Environment.GetEnvironmentVariable("WWW_HOST_MAP") ?? "").Split(','))
                    {
                        int eq = entry.IndexOf('=');
                        if (eq > 0)
                        {
                            _hostMap[entry.Substring(0, eq).Trim()] = entry.Substring(eq + 1).Trim();
                        }
                    }
                }
                return _hostMap;
            }
        }

        public WWW(string url)
        {
            Uri uri;
            string address;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri) && HostMap.TryGetValue(uri.Host, out address))
            {
                url = uri.Scheme + "://" + address + uri.PathAndQuery;
            }
            _ = FetchAsync(url);
        }

        public bool isDone
        {
            get { return _isDone; }
        }

        // Null on success; the failure (e.g. "404 Not Found") otherwise.
        public string error
        {
            get { return _isDone ? _error : null; }
        }

        public byte[] bytes
        {
            get { return _isDone && _bytes != null ? _bytes : new byte[0]; }
        }

        // UTF-8 without a leading byte-order mark.
        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }

        public Texture2D texture
        {
            get
            {
                Texture2D t = new Texture2D(2, 2);
                t.LoadImage(bytes);
                return t;
            }
        }

        private async Task FetchAsync(string target)
        {
            try
            {
                using (HttpResponseMessage response = await Client.GetAsync(target).ConfigureAwait(false))
                {
                    _bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                    {
                        _error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                _error = e.Message;
            }
            finally
            {
                _isDone = true;
            }
        }
    }
}
