/*
 * Shows a highlight frame and arrow once thirty seconds have passed since startCheck while the
 * KeyManager lists no open views.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 监听角色没有动作30秒鼠标点击空白处后 30秒 提示箭头或者框
/// </summary>
public class ClickHomeBtnHint : MonoBehaviour {
	private GameObject _frame;
	private GameObject _arrow;
	private float _startTime;
	private Coroutine _cor;

	void Start () {
		_frame = transform.Find("frame").gameObject;
		_arrow = transform.Find("arrow").gameObject;
		_frame.SetActive(false);
		_arrow.SetActive(false);
	}

	public void startCheck(){
		if(_cor != null){
			StopCoroutine(_cor);
		}
		_startTime = Time.time;
		_cor = StartCoroutine(check());
	}

	void OnEnable(){
		if(_cor != null){
			StopCoroutine(_cor);
			// Coroutines stop when the object is disabled, so the check restarts here. _startTime
			// is kept, so time spent disabled still counts.
			_cor = StartCoroutine(check());
		}
	}
	void OnLevelWasLoaded(int level){
		if(_frame != null)
			_frame.SetActive(false);

		if(_arrow != null)
			_arrow.SetActive(false);

		if(_cor != null){
			StopCoroutine(_cor);
			_cor = null;
		}
	}
	IEnumerator check(){
		while(true){
			//check view
			bool haveUI = true;
			// With no object tagged KeyManager, haveUI stays true and the hint never appears.
			GameObject keyM = GameObject.FindGameObjectWithTag("KeyManager");
			if(keyM != null){
				if(keyM.GetComponent<KeyManager>().viewOrders.Count <= 0){
					haveUI = false;
				}
			}
			
			 
			if(Time.time - _startTime > 30 && !haveUI){
				if(_frame != null)
					_frame.SetActive(true);

				if(_arrow != null)
					_arrow.SetActive(true);
				yield break;
			}
			// Yielding a float resumes on the next frame.
			yield return 1f;
		}
	}

}
