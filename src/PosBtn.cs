using UnityEngine;
using UnityEngine.UI;
using data;

/// <summary>
/// Shows a map position ("K:1 X:20 Y:35") on its "Text"; a click moves the map there and closes
/// the view the button sits in.
/// </summary>
public class PosBtn : MonoBehaviour
{
	private Position _pos;

	public Position pos
	{
		set {
			_pos = value;
			transform.Find("Text").GetComponent<Text>().text = PositionUtil.getStr(value);
		}
	}

	public void onClick()
	{
		new MoveToTileCommand().excute(_pos);
		Destroy(transform.root.gameObject);
	}
}
