/*
 * Keeps one persistent object that, every 60 seconds while the app is not paused, calls
 * Resources.UnloadUnusedAssets and then runs GC.Collect one frame later. Each scene load does the
 * same at once and restarts the 60-second timer. Extra copies destroy themselves in Awake.
 */
using System;
using System.Collections;
using UnityEngine;

public class UnloadUnusedSource : MonoBehaviour {
    private static UnloadUnusedSource _instance;
    Coroutine _cor;
    bool _paused;

    void Awake() {
        if(_instance!=null) {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        _instance = this;
        if(_cor!=null) StopCoroutine(_cor);
        _cor = StartCoroutine(check());
    }

    void OnApplicationPause(bool paused) {
        _paused = paused;
    }

    void OnLevelWasLoaded(int level) {
        Resources.UnloadUnusedAssets();
        GC.Collect();
        if(_cor!=null) StopCoroutine(_cor);
        _cor = StartCoroutine(check());
    }

    IEnumerator check() {
        while(true) {
            yield return new WaitForSeconds(60f);
            // While paused, the loop keeps waiting in 60-second steps but skips unloading and
            // collection.
            if(_paused) continue;
            Resources.UnloadUnusedAssets();
            yield return null;
            GC.Collect();
        }
    }
}
