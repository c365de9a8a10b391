// Stand-in of the Unity 4 engine: legacy networking. No server is run: this process is one peer,
// which may be a server with no clients or a client of a server on this machine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum NetworkConnectionError { NoError = 0, ConnectionFailed = 15 }
	public enum NetworkDisconnection { LostConnection = 20, Disconnected = 19 }
	public enum NetworkPeerType { Disconnected, Server, Client }
	public enum RPCMode { Server = 0, Others = 1, All = 2, OthersBuffered = 5, AllBuffered = 6 }

	public class RPC : Attribute { }
	public struct NetworkMessageInfo { }
	public class BitStream { }

	public struct NetworkPlayer
	{
		internal int index;
		public override string ToString () { return index.ToString (); }
	}

	public class NetworkView : Behaviour
	{
		/// <summary>True for this peer's objects; the host marks a remote copy by setting it false.</summary>
		public bool isMine = true;

		/// <summary>Calls the [RPC] method on this object when the mode includes this peer.</summary>
		public void RPC (string name, RPCMode mode, params object[] args)
		{
			if (Network.peerType == NetworkPeerType.Disconnected) {
				Debug.LogError ("Can't send RPC function since no connection was started");
				return;
			}
			if (mode == RPCMode.AllBuffered || mode == RPCMode.OthersBuffered) Network.buffered.Add (Network.player);
			if (mode == RPCMode.All || mode == RPCMode.AllBuffered || mode == RPCMode.Server && Network.isServer)
				foreach (Component c in gameObject.components.ToList ()) {
					MethodInfo m = c.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					if (m != null && m.IsDefined (typeof(RPC), false)) m.Invoke (c, args);
				}
		}
	}

	public static class Network
	{
		public static NetworkPeerType peerType;
		public static NetworkPlayer player;
		internal static List<NetworkPlayer> buffered = new List<NetworkPlayer> ();
		static List<KeyValuePair<NetworkPlayer, GameObject>> instantiated = new List<KeyValuePair<NetworkPlayer, GameObject>> ();

		internal static void Reset ()
		{
			peerType = NetworkPeerType.Disconnected;
			buffered.Clear ();
			instantiated.Clear ();
		}

		public static bool isServer { get { return peerType == NetworkPeerType.Server; } }
		public static bool isClient { get { return peerType == NetworkPeerType.Client; } }
		/// <summary>A server here has no clients; a client is connected to its server.</summary>
		public static NetworkPlayer[] connections { get { return isClient ? new NetworkPlayer[1] : new NetworkPlayer[0]; } }

		public static NetworkConnectionError InitializeServer (int connections, int listenPort, bool useNat)
		{
			peerType = NetworkPeerType.Server;
			Debug.Log ("Server initialized on port " + listenPort);
			return NetworkConnectionError.NoError;
		}

		/// <summary>Only a server on this machine answers.</summary>
		public static NetworkConnectionError Connect (string IP, int remotePort)
		{
			if (IP != "localhost" && !IP.StartsWith ("127.")) {
				Debug.LogError ("Failed to connect to " + IP + ":" + remotePort);
				Engine.Broadcast ("OnFailedToConnect", NetworkConnectionError.ConnectionFailed);
				return NetworkConnectionError.ConnectionFailed;
			}
			peerType = NetworkPeerType.Client;
			Engine.Broadcast ("OnConnectedToServer");
			return NetworkConnectionError.NoError;
		}

		public static void Disconnect ()
		{
			if (peerType == NetworkPeerType.Disconnected) return;
			Engine.Broadcast ("OnDisconnectedFromServer", NetworkDisconnection.Disconnected);
			peerType = NetworkPeerType.Disconnected;
		}

		public static Object Instantiate (Object prefab, Vector3 position, Quaternion rotation, int group)
		{
			Object copy = Object.Instantiate (prefab, position, rotation);
			GameObject go = copy as GameObject ?? ((Component)copy).gameObject;
			instantiated.Add (new KeyValuePair<NetworkPlayer, GameObject> (player, go));
			return copy;
		}

		public static void RemoveRPCs (NetworkPlayer playerToRemove) { buffered.RemoveAll (p => p.index == playerToRemove.index); }

		public static void DestroyPlayerObjects (NetworkPlayer playerToDestroy)
		{
			foreach (KeyValuePair<NetworkPlayer, GameObject> o in instantiated.Where (o => o.Key.index == playerToDestroy.index).ToList ()) {
				Object.Destroy (o.Value);
				instantiated.Remove (o);
			}
		}
	}
}
