/*
 * On each left-button release, every instance casts a ray from the main camera's avatarCamera
 * child against the battleArmy layer, out to 100 units. Only the avatar that was hit plays its hit
 * trigger and pauses its parent MovingAvatar.
 */
using UnityEngine;

public class ClickAvatarHandler : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonUp(0))
        {
            Camera camera = Camera.main.transform.Find("avatarCamera").camera;
            Ray ray;
            ray = camera.ScreenPointToRay(Input.mousePosition);
            int layerMask = 1 << LayerMask.NameToLayer("battleArmy");
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 100f, layerMask))
            {
                if (hit.collider.gameObject == this.gameObject) {
                    // Checking the current state keeps a click from re-triggering the hit
                    // animation while it is already playing.
                    if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash !=
                            Animator.StringToHash("Base Layer.hit")) {
                        GetComponent<Animator>().SetTrigger("hit");
                        GetComponentInParent<MovingAvatar>().stopMove(10.5f);

                    }
                }
            }

        }
	}
}
