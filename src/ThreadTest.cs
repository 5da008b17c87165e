using UnityEngine;
using System.Threading;

/// <summary>
/// Keeps the Photon connection served while SceneLoader loads the match scene and the main thread
/// is busy: a background thread sends the outgoing commands every 100 ms until StopThread.
/// </summary>
public class ThreadTest : MonoBehaviour
{
	public static ThreadTest instance;
	private Thread thread;
	private volatile bool running;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		StopThread();
		if (instance == this)
			instance = null;
	}

	public void StartThread()
	{
		if (running)
			return;
		Game game = usePhoton.instance.GameInstance;
		running = true;
		thread = new Thread(delegate()
		{
			while (running)
			{
				game.loadBalancingPeer.SendOutgoingCommands();
				Thread.Sleep(100);
			}
		});
		thread.IsBackground = true;
		thread.Start();
	}

	public void StopThread()
	{
		running = false;
		if (thread != null)
		{
			thread.Join();
			thread = null;
		}
	}
}
