// Stand-in for the engine's WWW download (UnityEngine), for running the launcher's scripts off the headset.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// A real HTTP GET in the background. A url whose host is in HostMap is fetched from the mapped
    /// address ("127.0.0.1:port") instead. A coroutine yielding it resumes once isDone.
    /// </summary>
    public class WWW : IDisposable
    {
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private static readonly object HostMapLock = new object();
        private static Dictionary<string, string> _hostMap;

        private volatile bool _isDone;
        private byte[] _bytes;
        private string _error;

        /// <summary>Host API: host name -> "127.0.0.1:port"; filled at first use from env var WWW_HOST_MAP ("host=addr[,host2=addr2]").</summary>
        public static Dictionary<string, string> HostMap
        {
            get
            {
                lock (HostMapLock)
                {
                    if (_hostMap == null)
                    {
                        _hostMap = ParseHostMap(Environment.GetEnvironmentVariable("WWW_HOST_MAP"));
                    }
                    return _hostMap;
                }
            }
        }

        public WWW(string url)
        {
            this.url = url;
            Task unused = FetchAsync(MapUrl(url));
        }

        public string url { get; }

        public bool isDone
        {
            get { return _isDone; }
        }

        /// <summary>Null on success; the failure (e.g. "404 Not Found") otherwise.</summary>
        public string error
        {
            get { return _isDone ? _error : null; }
        }

        public byte[] bytes
        {
            get { return _isDone && _bytes != null ? _bytes : new byte[0]; }
        }

        public string text
        {
            get { return DecodeText(bytes); }
        }

        /// <summary>A new texture decoded from the downloaded bytes.</summary>
        public Texture2D texture
        {
            get
            {
                Texture2D t = new Texture2D(2, 2);
                t.LoadImage(bytes);
                return t;
            }
        }

        public void Dispose()
        {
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
                _bytes = new byte[0];
                _error = e.Message;
            }
            finally
            {
                _isDone = true;
            }
        }

        private static string MapUrl(string url)
        {
            Uri uri;
            string address;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri) && HostMap.TryGetValue(uri.Host, out address))
            {
                return uri.Scheme + "://" + address + uri.PathAndQuery;
            }
            return url;
        }

        private static Dictionary<string, string> ParseHostMap(string setting)
        {
            Dictionary<string, string> map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(setting))
            {
                return map;
            }
            foreach (string entry in setting.Split(','))
            {
                int eq = entry.IndexOf('=');
                if (eq > 0)
                {
                    map[entry.Substring(0, eq).Trim()] = entry.Substring(eq + 1).Trim();
                }
            }
            return map;
        }

        /// <summary>UTF-8 text without a leading byte-order mark.</summary>
        internal static string DecodeText(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return "";
            }
            int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(data, skip, data.Length - skip);
        }
    }
}
