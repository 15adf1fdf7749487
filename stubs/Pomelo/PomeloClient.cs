// Stand-in for the Pomelo client and the game server behind it (Pomelo.DotNetClient): requests are
// JSON text handed to RequestSent; the server's replies and pushes come in through Deliver.
using System;
using System.Collections.Generic;

namespace Pomelo.DotNetClient
{
	public class PomeloClient
	{
		static readonly List<PomeloClient> clients = new List<PomeloClient>();
		/// <summary>Each request a client sends: route and JSON text.</summary>
		public static event Action<string, string> RequestSent;

		Action<string, string> onMessage;
		public bool connected { get { return clients.Contains(this); } }

		public void connect(string host, int port, Action<string, string> onMessage, Action<bool> callback)
		{
			this.onMessage = onMessage;
			if (!clients.Contains(this)) clients.Add(this);
			if (callback != null) callback(true);
		}

		public void request(string route, string json)
		{
			if (connected && RequestSent != null) RequestSent(route, json);
		}

		public void disconnect() { clients.Remove(this); }

		/// <summary>A message from the server on route, to every connected client.</summary>
		public static void Deliver(string route, string json)
		{
			foreach (PomeloClient client in clients.ToArray())
				client.onMessage(route, json);
		}
	}
}
