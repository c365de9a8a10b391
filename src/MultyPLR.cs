/*
 * This is a legacy networking lobby. In window 0 the user edits the IP and port, then either hosts
 * a server with up to five connections or connects. In window 1 the host sees the connection count
 * and can start the game. Window 2 shows a successful connection, which the OnConnectedToServer
 * callback sets. A failed connect leaves the lobby in window 0.
 */
using UnityEngine;

public class MultyPLR : MonoBehaviour {
	int window = 0;
	string ip = "127.0.0.1";
	string port = "27015";
	
	void Start()
	{
		Screen.SetResolution (1280, 720, false);
	}
	
	void OnConnectedToServer()
	{
		window = 2;
	}

	void OnGUI()
	{
		if(window == 0)
		{
			ip = GUI.TextField(new Rect(Screen.width / 2 - 100, 155, 115, 25), ip);
			port = GUI.TextField(new Rect(Screen.width / 2 + 15, 155, 85, 25), port);
			if(GUI.Button(new Rect(Screen.width / 2 - 100, 185, 200, 25), "Стартануть сервер"))
			{
				// int.Parse throws FormatException if the port text is not numeric.
				Network.InitializeServer(5, int.Parse(port), true);
				window = 1 ;
			}
			if(GUI.Button(new Rect(Screen.width / 2 - 100, 215, 200, 25), "Приконектиться"))
			{
				Network.Connect(ip, int.Parse(port));
			}
		}
		if(window == 1)
		{
			if(GUI.Button(new Rect(Screen.width / 2 - 100, 215, 200, 25), "Прикрыть сервер"))
			{
				Network.Disconnect();
				window = 0 ;
			}
			GUI.Box(new Rect(Screen.width / 2 - 100, 245, 200, 25), "Подключенно :" + Network.connections.Length);
			if(GUI.Button(new Rect(Screen.width / 2 - 100, 185, 200, 25), "Начать гамать"))
			{
				// RPCMode.All runs LoadLevel on the host and every client. This needs a
				// networkView on this object.
				networkView.RPC("LoadLevel", RPCMode.All);
			}
		}
		if(window == 2)
		{
			GUI.Box(new Rect(Screen.width / 2 - 80, 185, 240, 25), "Состояние подключения : успех");
		}
	}
	
	[RPC]
	void LoadLevel()
	{
		// This loads the scene with build index 1 on each peer.
		Application.LoadLevel(1);
	}
}
