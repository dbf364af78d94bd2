// Stand-in of the Unity engine: WWW (a path or file:// URL is read from disk, http:// is fetched on a background thread).
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();

		volatile bool done;
		byte[] data;
		string errorText;

		public WWW(string url)
		{
			if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				ThreadPool.QueueUserWorkItem(delegate { Fetch(url); });
				return;
			}
			try
			{
				string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
				data = File.ReadAllBytes(path);
			}
			catch (Exception e)
			{
				errorText = e.Message;
			}
			done = true;
		}

		void Fetch(string url)
		{
			try
			{
				using (HttpResponseMessage reply = client.GetAsync(url).Result)
				{
					data = reply.Content.ReadAsByteArrayAsync().Result;
					if (!reply.IsSuccessStatusCode) errorText = (int)reply.StatusCode + " " + reply.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				errorText = (e.InnerException ?? e).Message;
			}
			done = true;
		}

		public bool isDone { get { return done; } }

		// null while the request runs or when it went well.
		public string error { get { return done ? errorText : null; } }

		public byte[] bytes { get { return done && data != null ? data : new byte[0]; } }

		public string text
		{
			get
			{
				using (StreamReader r = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true)) return r.ReadToEnd();
			}
		}
	}
}
