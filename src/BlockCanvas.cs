using UnityEngine;

/// <summary>
/// Full-screen canvas that swallows input while it is shown. show(seconds) turns it on and off
/// again after that time; show(0) blocks until the next frame.
/// </summary>
public class BlockCanvas : MonoBehaviour
{
	private static BlockCanvas _instance;
	private Canvas _canvas;

	void Awake()
	{
		_instance = this;
		_canvas = GetComponent<Canvas>();
		_canvas.enabled = false;
	}

	public static BlockCanvas instance
	{
		get {
			return _instance;
		}
	}

	public void show(float seconds)
	{
		_canvas.enabled = true;
		// A later call restarts the time, so the block lasts until the last one runs out.
		CancelInvoke("hide");
		Invoke("hide", seconds);
	}

	void hide()
	{
		_canvas.enabled = false;
	}

	void OnDestroy()
	{
		_instance = null;
	}
}
