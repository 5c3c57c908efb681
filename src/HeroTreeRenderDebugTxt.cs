/*
 * In the editor this shows the parent HeroTreeRender's type as text, and in play mode the object
 * destroys itself on Awake.
 */
using UnityEngine;

[ExecuteInEditMode]
public class HeroTreeRenderDebugTxt : MonoBehaviour 
{
	private HeroTreeRender _b;
	
	void Awake()
	{
		if (Application.isPlaying)
        {
            Destroy(this.gameObject);
        }
	}
	
	void Update()
	{
		if (_b == null)
		{
			_b = (HeroTreeRender)transform.parent.GetComponent<HeroTreeRender>(); 
		}
		GetComponent<UnityEngine.UI.Text>().text = _b.type.ToString() ;
	}

}
