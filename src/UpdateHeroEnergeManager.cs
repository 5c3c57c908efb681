/*
 * One persistent object asks the shared HeroService to recalculate current energy once a second.
 * Because it checks HasInstance first, the loop never creates the service itself.
 */
using System.Collections;
using UnityEngine;

public class UpdateHeroEnergeManager : MonoBehaviour {
    private static UpdateHeroEnergeManager _instance;

    void Start() {
        if(_instance!=null) {
            Destroy(gameObject);
            return;
        }
        _instance=this;
        DontDestroyOnLoad(gameObject);
        StartCoroutine(updateEnerge());
    }

    IEnumerator updateEnerge() {
        while(true) {
            if(TInstanceWithEventDispatcher<HeroService>.HasInstance) {

                TInstanceWithEventDispatcher<HeroService>.GetInstance.calCurrentEnergy();
            }
            yield return new WaitForSeconds(1f);
        }
    }

}
