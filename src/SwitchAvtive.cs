/*
 * Toggles its own GameObject's active state each time switchActive is called.
 */
using UnityEngine;

public class SwitchAvtive : MonoBehaviour {

    public void switchActive() {
        this.gameObject.SetActive(!this.gameObject.activeSelf);
    }
}
