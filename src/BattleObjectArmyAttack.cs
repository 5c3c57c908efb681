/*
 * A map marker for an attacking army. setData stores the ArmyShowInfo and the facing direction,
 * then shows the owner's name and activates the matching avatar child. The avatar is picked by
 * child name from the action type. The direction is passed to the Animator and also mirrors the
 * avatar for some directions.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleObjectArmyAttack : ISOObject {

	private Text _nameTxt;
	private GameObject _avatar;
	public data.ArmyShowInfo data;
	private int _dir;

	public BattleObjectArmyAttack () {
	}

	void Awake () {
		_avatar = this.transform.Find ("avatar").gameObject;
		// The name label is under the view held by the Canvas child's GlobalCanvasDelegate, not
		// directly under this transform.
		_nameTxt = view.transform.Find ("nameTxt").GetComponent<Text> ();
	}
    
	GameObject view {
		get {
			return this.transform.Find ("Canvas").GetComponent<GlobalCanvasDelegate> ().view;
		}
	}
    
	public void setData (data.ArmyShowInfo value,int dir) {
		if (value == null) {
			return;
		}
		this.data = value;
		this._dir = dir;
		refreshView ();
	}

	void refreshView () {
		if (this.data.name != string.Empty) {
			_nameTxt.text = this.data.name;
		} else {
			// An empty name falls back to "user" followed by the army's id.
			_nameTxt.text = "user" + this.data.id;
		}

		updateAvatar ();
	}
    
	void updateAvatar () {
		int c = _avatar.transform.childCount;
		string name = avatarName;
		for (int i = 0; i < c; i++) {
			GameObject avatar = _avatar.transform.GetChild (i).gameObject;
			if (avatar.name == name) {
				avatar.SetActive (true);

				int dir = _dir;

				if (avatar.GetComponent<Animator> () != null) {
					avatar.GetComponent<Animator> ().SetInteger ("dir", dir);
				}

				// Directions 4, 5 and 6 flip the avatar horizontally through an x scale of -1. All
				// other directions use the normal scale.
				avatar.transform.localScale = dir == 4 || dir == 5 || dir == 6 ? new Vector3 (-1, 1, 1) : Vector3.one;

				DebugUtil.Log ("avatar attack dir " + dir);
			} else {
				avatar.SetActive (false);
			}
		}
	}
    
	string avatarName {
		get {
			// The missile and nuke strikes (ArmyActionType.MISSILE and NUKE) have avatars of their own.
			if (this.data.type == ArmyActionType.MISSILE) {
				return "missile_attack";
			} else if (this.data.type == ArmyActionType.NUKE) {
				return "nuke_attack";
			}
			return "army_attack";
		}
	}
}
