// Stand-in for the Unity engine's WWW: posts the form over HTTP to the host and port in WWW_HOST
// (default 127.0.0.1:8080), keeping the URL's path, so no request leaves this machine.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Web;

namespace UnityEngine
{
	public class WWW
	{
		private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public WWW(string url, WWWForm form)
		{
			string host = Environment.GetEnvironmentVariable("WWW_HOST") ?? "127.0.0.1:8080";
			try
			{
				HttpResponseMessage answer = client.PostAsync("http://" + host + new Uri(url).PathAndQuery, new FormUrlEncodedContent(form.fields)).Result;
				text = answer.Content.ReadAsStringAsync().Result;
				if (!answer.IsSuccessStatusCode) { error = (int)answer.StatusCode + " " + answer.ReasonPhrase; }
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}

		public string text { get; }
		public string error { get; }

		public static string EscapeURL(string s, Encoding e) => HttpUtility.UrlEncode(s, e);
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
	}
}
