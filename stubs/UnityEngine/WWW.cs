// Stand-ins for Unity's UnityEngine.WWW and WWWForm (engine stand-in; not Unity's code).
// The request runs synchronously in the constructor (10 s timeout), so `yield return www` resumes on the next frame.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public string error { get; private set; }
        public string text { get; private set; } = "";
        public bool isDone { get { return true; } }
        /// <summary>
        /// A new blank texture on each read, unlike Unity, which decodes the downloaded image.
        /// </summary>
        public Texture2D texture { get { return new Texture2D(); } }

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (form != null)
                    request.Content = new FormUrlEncodedContent(form.fields);
                using (HttpResponseMessage response = client.Send(request))
                {
                    text = response.Content.ReadAsStringAsync().Result;
                    if (!response.IsSuccessStatusCode)
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }
    }
}
