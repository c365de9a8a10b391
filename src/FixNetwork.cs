/*
 * These legacy networking callbacks clean up the RPCs and network objects of a departing player.
 * After any disconnect, they log the cause and load the MainMenu scene.
 */
using UnityEngine;

public class FixNetwork : MonoBehaviour {

void OnPlayerDisconnected(NetworkPlayer player) {
		Debug.Log("Clean up after player " + player);
		// Buffered RPCs are removed before objects are destroyed, so late joiners don't replay
		// this player's calls.
		Network.RemoveRPCs(player);
		Network.DestroyPlayerObjects(player);
	}
	
	void OnDisconnectedFromServer(NetworkDisconnection info) {
		if(Network.isServer) 
			Debug.Log("Local server connection disconnected");
		else {
			if(info == NetworkDisconnection.LostConnection)
				Debug.Log("Lost connection to the server");
			else
				Debug.Log("Successfully diconnected from the server");
		}

        Application.LoadLevel("MainMenu");
    }
	}
