// Stand-in for the Unity engine: a web request. It prints the address and the form fields, then
// posts them for real in the background; error or text is set when it is done.
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task task;

        public string error { get; private set; }
        public string text { get; private set; }
        public bool isDone => task.IsCompleted;

        public WWW(string url, WWWForm form)
        {
            PlayerLoop.Print("WWW POST " + url + " " + string.Join(" ", form.fields.Select(f => f.Key + "=" + f.Value)));
            task = Post(url, form);
        }

        async Task Post(string url, WWWForm form)
        {
            try
            {
                HttpResponseMessage r = await client.PostAsync(url, new FormUrlEncodedContent(form.fields)).ConfigureAwait(false);
                text = await r.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }
}
