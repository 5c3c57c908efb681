/*
 * Walks an avatar along a chain of PathFlag nodes. Start collects the chain into paths, picks a
 * random start and begins tweening. DOTween moves a hidden delegate object in the flags' flat
 * space, and LateUpdate projects that position onto the avatarPanel surface each frame. Each
 * finished tween calls moveToNextNode for the next leg, and stopMove can pause a leg for a set
 * time.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class MovingAvatar : MonoBehaviour {
    public PathFlag node;

    private Camera _cam;
    private Camera _mainCam;
    private GameObject avaterDelgate;

    public List<PathFlag> paths;
    private int _index;
    private Tweener _tween;
    public float spd = 0.2f;

    private int layer;
    private bool _isFirstMove = true;

    void Start () {
        layer = 1 << LayerMask.NameToLayer("avatarPanel");
        if (node == null) {
            Destroy (gameObject);
            return;
        }

        avaterDelgate = new GameObject ("avaterDelegate");
        avaterDelgate.transform.SetParent (transform.parent);

        _cam = Camera.main.transform.Find ("avatarCamera").camera;
        _mainCam = Camera.main;

        PathFlag sNode = node;
        paths = new List<PathFlag> ();

        // Follows nextPath from node. Returning to node means a closed loop. A null end appends
        // the inner nodes in reverse so the walk goes back and forth; for example, A, B, C becomes
        // A, B, C, B and then wraps to A.
        while (true) {
            paths.Add (sNode);
            if (sNode.nextPath == node) break;
            if (sNode.nextPath == null) {
                for(int i = paths.Count - 2; i > 0; i--){
                    paths.Add(paths[i]);
                }
                break;
            }
            sNode = sNode.nextPath;

        }

        // Unity's int Range excludes its upper bound, so with several nodes the start is any index
        // but the last.
        _index = Random.Range (0, paths.Count-1);

        PathFlag sPath = paths [_index];
        
        transform.position = to3DPos(sPath.transform.position);
        transform.rotation = Quaternion.Euler (0, Random.Range (0f, 360f), 0);
        avaterDelgate.transform.position = sPath.transform.position;

        moveToNextNode ();
	}

    public void stopMove(float time)
    {
        if (_tween != null)
            _tween.Pause();

        // Cancelling first makes a repeated call restart the delay instead of queuing extra
        // resumes.
        CancelInvoke("resumeMove");
        Invoke("resumeMove",time);
    }

    private void resumeMove()
    {
        if (_tween != null)
            _tween.Play();
    }

    private void moveToNextNode()
    {
        _index++;

        if (_index >= paths.Count)
        {
            _index = 0;
        }

        PathFlag sNode = paths[_index];
        Vector3 sPos = to3DPos(sNode.transform.position);
        float distance = Vector3.Distance(sPos, transform.position);

        // At the default spd of 0.2, a leg 1 unit long takes 5 seconds; very short legs get at
        // least 0.1 seconds.
        float time = distance / spd;
        if (time <= 0.1f) time = 0.1f;

        Quaternion rotate = Quaternion.LookRotation(sPos - transform.position);

        if (_isFirstMove)
        {
            transform.DORotate(rotate.eulerAngles, 0.01f);            
        }
        else
        {
            transform.DORotate(rotate.eulerAngles, Mathf.Min(time,1.2f));
        }



        // Kill(false) drops the old leg without completing it, so its OnComplete does not chain
        // another move.
        if (_tween != null)
            _tween.Kill(false);
        _tween = avaterDelgate.transform.DOMove(sNode.transform.position, time);
        _tween.OnComplete(onMoveComplete);
        _tween.SetEase(Ease.Linear);

       _isFirstMove = false;
    }

    void LateUpdate () {
        if (avaterDelgate == null)
            return;

        _cam.orthographicSize = _mainCam.orthographicSize;

        Vector3 pos = to3DPos(avaterDelgate.transform.position);
        pos.y = 0;
        transform.position = Vector3.Lerp(transform.position, pos, Time.time);
	}

    private Vector3 to3DPos(Vector3 pos)
    {
        // Projects the point through the main camera to the screen, then casts from the avatar
        // camera up to 100 units against the avatarPanel layer. On a miss, hit keeps its default
        // and the zero vector is returned.
        pos = Camera.main.WorldToScreenPoint(pos);
        Ray ray = _cam.ScreenPointToRay(pos);
        RaycastHit hit;
        Physics.Raycast(ray, out hit, 100, layer);
        return hit.point;        
    }

    private void onMoveComplete()
    {
        moveToNextNode();        
    }

    void OnDestroy()
    {
        if(avaterDelgate != null)
            Destroy(avaterDelgate);
    }
}
