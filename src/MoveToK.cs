/*
 * Moves the main camera to a kingdom tile. On start it targets either the tile id in the static
 * `targetK`, set beforehand by a caller, or the player's own tile. It then polls until the world
 * has loaded that tile and jumps there at once. `moveTo` tweens the camera over the tile, and a
 * mouse press cancels a tween that is still running.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class MoveToK : MonoBehaviour
{
    Coroutine _cor;
    public int k;
    Tweener _tween;
    /// <summary>
    /// One-shot request for the next camera target; -1 means none, and it is cleared as soon as it
    /// is used.
    /// </summary>
    public static int targetK = -1;

    void Start()
    {
        if (targetK == -1)
        {
            k = LoginService.Instance.userPosition.k;
        }
        else
        {
            k = targetK;
        }
        StartCoroutine(moveToMyK());
    }

    IEnumerator moveToMyK()
    {
        targetK = -1;
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            // Polling stops if the login data goes away before the tile appears.
            if (!LoginService.hasInstance || LoginService.Instance.loginInfo == null)
            {
                yield break;
            }
            GameObject world = GameObject.Find("World").gameObject;
            GameObject tileObj = world.GetComponent<RefreshKingdomManager>().getISOObjectInTile(k);
            // Every 0.1 seconds it retries until the kingdom manager has an object for the tile,
            // then jumps without animation.
            if (tileObj != null)
            {
                this.moveTo(k, true);
                yield break;
            }
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (_cor != null)
            {
                StopCoroutine(_cor);
            }
            _cor = null;
            if (_tween != null)
            {
                _tween.Kill(false);
            }
            _tween = null;
        }
    }

    public bool moveTo(int k, bool instantGo = false)
    {
        targetK = -1;
        GameObject tileObj = GameObject.Find("World").GetComponent<RefreshKingdomManager>().getISOObjectInTile(k);
        if (tileObj != null)
        {
            Vector3 targetPos = tileObj.transform.position;
            targetPos.z = Camera.main.camera.transform.position.z;
            // The target keeps the camera's depth and is raised one unit in y, so the tile sits a
            // little below centre.
            targetPos.y += 1f;
            float dist = Vector3.Distance(Camera.main.transform.position, targetPos);
            // Duration is distance/10 clamped to 1–2 seconds: a distance of 15 gives 1.5 s, 5
            // gives 1 s, and 40 gives 2 s.
            float duration = dist / 10;
            if (duration >= 2)
            {
                duration = 2f;
            }
            if (duration < 1)
            {
                duration = 1f;
            }
            if (_tween != null)
            {
                // Any running tween is killed first, so only one camera move is active.
                _tween.Kill(false);
            }
            if (instantGo)
            {
                duration = 0;    
            }
            
            _tween = Camera.main.transform.DOMove(targetPos, duration);
            return true;
        }
        // An unknown or unloaded tile id shows an alert and returns false.
        Alert.Show(null, LM.getText("com@inputGoodPos"), null, string.Empty);
        return false;
    }
}
