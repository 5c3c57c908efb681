/*
 * Swaps the material of an Image, RawImage or SpriteRenderer on the same object for one using the
 * brightness shader, animates its _brightness value during a flash, and puts the original material
 * back on destroy. flash() only records timing and count. Start builds the material, and Update
 * then drives the value each frame until the flash count is reached. With destroyWhenFinish the
 * component removes itself, which runs the restore in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class BrightnessControler : MonoBehaviour
{
    private bool _finished = true;

    /// <summary>
    /// Peak of a flash; Update ping-pongs the shader value between 0 and this field.
    /// </summary>
    [Range(-1, 1f)]
    public float brightness;
    private float _duration = 1f;
    private int _num = 1;

    private Material _orgM,_m;

    private bool _destroyWhenFinish = false;
    private float _startTime;
    private bool _needFlash = false;

    void Start()
	{
        // Only one instance may own the material swap, so a later duplicate removes itself.
        if(GetComponents<BrightnessControler>().Length >1)
        {
            DebugUtil.LogWarning("在一个gameobject上添加了多个brightnessControler");
            UnityEngine.Object.Destroy(this);
            return;
        }

        if(GetComponent<Image>() != null)
		{
			_orgM =  GetComponent<Image>().material;
            _m = GetComponent<Image>().material = new Material(Shader.Find("Sprites/SpriteShaderWithBrightness"));
		}
		else if(GetComponent<RawImage>() != null)
		{
			_orgM =  GetComponent<RawImage>().material;
            _m = GetComponent<RawImage>().material = new Material(Shader.Find("Sprites/SpriteShaderWithBrightness"));
		}
        else if (GetComponent<SpriteRenderer>() != null)
        {
            // The shared material is kept for restoring, while renderer.material yields a
            // per-renderer copy whose shader is then replaced.
            _orgM = renderer.sharedMaterial;
            _m = renderer.material;
            _m.shader = Shader.Find("Sprites/SpriteShaderWithBrightness");
        }
        else
        {
            SpriteRenderer spriteRenderer = gameObject.GetComponentInChildren<SpriteRenderer>();
            if(spriteRenderer != null && _needFlash)
            {
                //如果当前对象上自己找不到renderer，就为第一个子renderer添加这个组件，并闪一下
                spriteRenderer.gameObject.AddComponent<BrightnessControler>().flash();
            }
        }

        // Nothing to animate when no target was found on this object, which includes the child
        // case, where the new child component does the work.
        if(_m == null)
        {
            UnityEngine.Object.Destroy(this);
            return;
        }


        if(_needFlash)
        {
            flash();
        }
    }

	void OnDestroy()
	{
        if (_m != null)
        {
            UnityEngine.Object.Destroy(_m);
        }

		if(GetComponent<Image>() != null)
		{
            GetComponent<Image>().material = _orgM;
		}
		else if(GetComponent<RawImage>() != null)
		{
			GetComponent<RawImage>().material = _orgM;
		}
        else if (renderer != null && _orgM != null)
        {
            renderer.sharedMaterial = _orgM;
        }
	}

	void Update()
	{
        if (_m == null)
        {
            //因为没有shader无法添加材质运行也没什么意义
            return;
        }
		if(_finished)
		{
			return;
		}

		float elapse = Time.time - _startTime;
		float brightness =  Mathf.PingPong(elapse/_duration,this.brightness);
		_m.SetFloat("_brightness",brightness);

        // Ends once elapsed time reaches 2 * _num durations: num 1 with duration 0.6 stops after
        // 1.2 s, and a negative _num never ends.
        if (_num >= 0 && (elapse / _duration >= _num * 2))
		{
            _finished = true;
			if(_destroyWhenFinish)
			{
				UnityEngine.Object.Destroy(this);
			}
		}
	}

	public void flash(int num = 1,float duration =0.6f,bool destroyWhenFinish = true){
        // A flash in progress is not restarted, so the call made from Start keeps the parameters
        // of the earlier call that set _needFlash.
        if (!_finished)
        {
            return;
        }
        _needFlash = true;
        _startTime = Time.time;
		_finished = false;
		_num = num;
		_destroyWhenFinish = destroyWhenFinish;
        _duration = duration;
    }
}
