using UnityEngine;

/// <summary>
/// Hint shown by the alliance button to a player who has never been in an alliance: it tells what
/// an alliance gives and leads on to the create-or-join view.
/// </summary>
public class JoinUnionHintView : MonoBehaviour
{
	public static JoinUnionHintView create()
	{
		GameObject prefab = Resources.Load<GameObject>("ui/alliance/JoinUnionHintView");
		GameObject go = Instantiate(prefab) as GameObject;
		return go.GetComponent<JoinUnionHintView>();
	}

	public void onJoin()
	{
		AllianceCreateAndJoinView.create();
		Destroy(gameObject);
	}

	public void onClose()
	{
		Destroy(gameObject);
	}
}
