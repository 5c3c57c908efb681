/*
 * Routes the Escape key. Views register through addView in opening order, and on key up the last
 * one gets onBackKey. With no views, Escape first cancels building moving, then building choosing,
 * and otherwise asks to quit, quitting only on Android. Nothing happens while a ClickMask instance
 * exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class KeyManager : MonoBehaviour
{
	public List<GameObject> viewOrders = new List<GameObject> ();

	public KeyManager ()
	{
	}

	void Update ()
	{
		if (ClickMask.hasInstance ())
			return;
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (viewOrders.Count > 0) {
				GameObject go = viewOrders [viewOrders.Count - 1];
				// A null top entry, or one without DestroyWhenBackKey, stays in the list and the
				// key does nothing.
				if (go != null && go.GetComponent<DestroyWhenBackKey> () != null) {
					go.GetComponent<DestroyWhenBackKey> ().onBackKey ();
				} 
			} else {
				if (BuildingSession.instance.isMovingBuilding) {
					BuildingSession.instance.isMovingBuilding = false;
					return;
				}
				if (BuildingSession.instance.isChooseingBuilding) {
					BuildingSession.instance.isChooseingBuilding = false;
					return;
				}
				// Skipped while an Alert is already shown, so repeated presses open only one
				// prompt.
				if (!Alert.hasInstance)
					Alert.Show (LM.getText ("com@quitGame"), onQuitGame);
			}

		}
	}

	void onQuitGame (object p)
	{
		if (Application.platform == RuntimePlatform.Android) {
			Application.Quit ();
		}
	}

	public void addView (GameObject view)
	{
		if (this.viewOrders == null)
			return;
		// Removing first keeps each view listed once and moves a re-added view to the top.
		removeView (view);
		this.viewOrders.Add (view);
	}

	public void removeView (GameObject view)
	{
		if (this.viewOrders == null)
			return;
		this.viewOrders.Remove (view);
	}

	void OnDestroy ()
	{
		// After this, addView and removeView return without doing anything.
		viewOrders = null;
	}
}
