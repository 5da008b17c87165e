// Stand-in of the Unity engine (the host): WWW and WWWForm over real HTTP. The environment variable
// WWW_REDIRECT ("http://from=http://127.0.0.1:port;...") points a server address of the game at this machine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public Dictionary<string, string> headers { get; } = new Dictionary<string, string>();

		public void AddField(string fieldName, string value)
		{
			this.fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty));
		}

		public void AddField(string fieldName, int i)
		{
			this.AddField(fieldName, i.ToString());
		}

		public byte[] data
		{
			get
			{
				return Encoding.UTF8.GetBytes(string.Join("&", this.fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value))));
			}
		}
	}

	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };

		readonly Task<byte[]> request;

		string failure;

		Texture2D downloadedTexture;

		public string url { get; }

		public WWW(string url) : this(url, (byte[])null)
		{
		}

		public WWW(string url, WWWForm form) : this(url, form == null ? null : form.data)
		{
		}

		public WWW(string url, byte[] postData)
		{
			this.url = url;
			this.request = this.Send(WWW.Redirect(url), postData);
		}

		/// <summary>
		/// The headers argument is ignored here, while Unity sends them with the request.
		/// </summary>
		public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData)
		{
		}

		internal static string Redirect(string url)
		{
			string setting = Environment.GetEnvironmentVariable("WWW_REDIRECT");
			if (!string.IsNullOrEmpty(setting) && url != null)
			{
				foreach (string pair in setting.Split(';'))
				{
					int eq = pair.IndexOf('=');
					if (eq > 0 && url.StartsWith(pair.Substring(0, eq), StringComparison.OrdinalIgnoreCase))
					{
						return pair.Substring(eq + 1) + url.Substring(eq);
					}
				}
			}
			return url;
		}

		async Task<byte[]> Send(string target, byte[] postData)
		{
			try
			{
				HttpResponseMessage response;
				if (postData == null)
				{
					response = await WWW.client.GetAsync(target).ConfigureAwait(false);
				}
				else
				{
					ByteArrayContent content = new ByteArrayContent(postData);
					content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
					response = await WWW.client.PostAsync(target, content).ConfigureAwait(false);
				}
				byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
				if (!response.IsSuccessStatusCode)
				{
					this.failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
				return body;
			}
			catch (Exception e)
			{
				this.failure = e.InnerException != null ? e.InnerException.Message : e.Message;
				return new byte[0];
			}
		}

		public override bool keepWaiting
		{
			get { return !this.isDone; }
		}

		public bool isDone
		{
			get { return this.request.IsCompleted; }
		}

		/// <summary>
		/// Jumps from 0 straight to 1 when the request completes, with no partial values, unlike
		/// Unity, which reports download progress in between.
		/// </summary>
		public float progress
		{
			get { return this.isDone ? 1f : 0f; }
		}

		internal void Wait()
		{
			this.request.Wait();
		}

		public string error
		{
			get
			{
				if (!this.isDone)
				{
					return null;
				}
				return this.failure;
			}
		}

		public byte[] bytes
		{
			get { return this.isDone ? this.request.Result : new byte[0]; }
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(this.bytes); }
		}

		public Texture2D texture
		{
			get
			{
				if (this.downloadedTexture == null)
				{
					this.downloadedTexture = new Texture2D(2, 2);
					this.downloadedTexture.LoadImage(this.bytes);
				}
				return this.downloadedTexture;
			}
		}

		public void LoadImageIntoTexture(Texture2D tex)
		{
			tex.LoadImage(this.bytes);
		}

		/// <summary>
		/// Always null in this stub, where Unity gives the downloaded asset bundle.
		/// </summary>
		public AssetBundle assetBundle
		{
			get { return null; }
		}

		/// <summary>
		/// The version is ignored and nothing is cached here, so every call downloads afresh,
		/// unlike Unity, which reuses a cached bundle of that version.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			return new WWW(url);
		}

		public void Dispose()
		{
		}
	}
}
