// Stand-in of the game's server (not rebuilt): an HTTP server on 127.0.0.1 that answers each path with
// the text a run or test hands it, records what it was sent, and points the game's server address at
// itself through the engine's WWW_REDIRECT setting.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
	public sealed class StandInServer : IDisposable
	{
		readonly HttpListener listener = new HttpListener();

		readonly Dictionary<string, string> answers = new Dictionary<string, string>();

		readonly List<string> received = new List<string>();

		readonly string previousRedirect;

		public string Url { get; }

		public StandInServer(string gameServerAddress)
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			this.Url = "http://127.0.0.1:" + port;
			this.listener.Prefixes.Add(this.Url + "/");
			this.listener.Start();
			this.previousRedirect = Environment.GetEnvironmentVariable("WWW_REDIRECT");
			Environment.SetEnvironmentVariable("WWW_REDIRECT", gameServerAddress + "=" + this.Url);
			new Thread(this.Serve) { IsBackground = true }.Start();
		}

		public void Answer(string path, string body)
		{
			lock (this.answers)
			{
				this.answers[path] = body;
			}
		}

		public IList<string> Received
		{
			get
			{
				lock (this.received)
				{
					return new List<string>(this.received);
				}
			}
		}

		void Serve()
		{
			while (this.listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = this.listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				string path = context.Request.Url.AbsolutePath;
				string form = new StreamReader(context.Request.InputStream).ReadToEnd();
				lock (this.received)
				{
					this.received.Add(path + (form.Length > 0 ? "?" + form : string.Empty));
				}
				string body;
				lock (this.answers)
				{
					this.answers.TryGetValue(path, out body);
				}
				context.Response.StatusCode = body == null ? 404 : 200;
				byte[] bytes = Encoding.UTF8.GetBytes(body ?? "not found");
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("WWW_REDIRECT", this.previousRedirect);
			this.listener.Close();
		}
	}
}
