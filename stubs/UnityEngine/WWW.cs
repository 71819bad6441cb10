// Stand-in for Unity's WWW (UnityEngine): a real HTTP GET in the background (through the http_proxy of the moment, if set); a coroutine yielding it resumes when it is done.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        volatile bool m_Done;
        string m_Text = "";
        string m_Error = "";

        public WWW(string url)
        {
            Task.Run(() => Get(url));
        }

        public bool isDone
        {
            get { return m_Done; }
        }

        /// <summary>
        /// The body of the answer ("" until done).
        /// </summary>
        public string text
        {
            get { return m_Done ? m_Text : ""; }
        }

        /// <summary>
        /// Empty on success; else the HTTP status ("404 Not Found") or why the request failed.
        /// </summary>
        public string error
        {
            get { return m_Done ? m_Error : ""; }
        }

        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }

        async Task Get(string url)
        {
            try
            {
                string proxy = Environment.GetEnvironmentVariable("http_proxy");
                HttpClientHandler handler = new HttpClientHandler();
                if (string.IsNullOrEmpty(proxy))
                    handler.UseProxy = false;
                else
                    handler.Proxy = new WebProxy(proxy);
                using (HttpClient client = new HttpClient(handler))
                using (HttpResponseMessage response = await client.GetAsync(url))
                {
                    m_Text = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode)
                        m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                m_Error = e.Message;
            }
            m_Done = true;
        }
    }
}
