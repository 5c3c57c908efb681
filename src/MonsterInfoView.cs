/*
 * Shows a monster's name and description, then plays its idle sprite animation while the sprite
 * fades in and slides into place. `data` must be set before `Start` runs.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

public class MonsterInfoView : MonoBehaviour
{
    public MonsterVO data;

    SpriteRenderer _render;

    public static MonsterInfoView create()
    {
        GameObject uiRes = (GameObject)Resources.Load<GameObject>("ui/battle/MonsterInfoView");
        return (Instantiate(uiRes) as GameObject).GetComponent<MonsterInfoView>();
    }

    void Start()
    {
        gameObject.GetTText("Panel/nameTxt").text = data.name;
        gameObject.GetTText("Panel/descTxt").text = data.desc;
        // The animation setup runs a moment after `Start` rather than inside it.
        Invoke("initAni", 0.015f);
    }

    void initAni()
    {
        _render = transform.Find("Panel/sprite/avatar").GetComponent<SpriteRenderer>();
        _render.GetComponent<RuntimeAni>().init(data.idelSprite, data.aniVO.numW_idel, data.aniVO.numH_idel, data.aniVO.totalNum_idel, data.aniVO.duration_idel / 1000f);
        _render.color = new Color(1, 1, 1, 0);
        StartCoroutine(fadeIn());
        // The avatar starts 1.5 units to the right and tweens back to where it was over 0.8
        // seconds.
        _render.transform.position = _render.transform.position + new Vector3(1.5f, 0f, 0f);
        _render.transform.DOMoveX(_render.transform.position.x - 1.5f, 0.8f);
    }

    IEnumerator fadeIn()
    {
        while (_render.color.a < 1)
        {
            Color c = _render.color;
            // Alpha rises by 0.03 each frame, so a full fade-in takes about 34 frames.
            c.a += 0.03f;
            _render.color = c;
            yield return null;
        }
    }

    public void close()
    {
        Destroy(gameObject);
    }

    void OnDestroy()
    {
    }
}
