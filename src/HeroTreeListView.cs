/*
 * Grid of skill-tree nodes. At start, each placeholder render under "renders" is replaced by a
 * prefab instance at the same position and with the same type. Each refresh gives every render a
 * HeroSkillVO for the level of its type that should be shown next, and a skill-change event marks
 * the grid for a redraw in Update.
 */
using UnityEngine;

public class HeroTreeListView : MonoBehaviour
{
	public GameObject renderPrefab;
	
	bool _invalidate;
	
	// Use this for initialization
	void Start ()
	{
		initRenders ();
		// Destroy only takes effect at the end of the frame, so the first refresh can still see
		// placeholders. The flag forces a second pass in Update once they are gone.
		_invalidate = true;
		HeroSkillTreeService.instance.addEventListener (HeroSkillTreeService.ON_HERO_TEC_CHANGE, onSkillUpdate);
	}
	
	void OnDestroy ()
	{
		HeroSkillTreeService.instance.removeEventListener (HeroSkillTreeService.ON_HERO_TEC_CHANGE, onSkillUpdate);
	}
	
	void onSkillUpdate (TEvent e)
	{
		_invalidate = true;
	}
	
	void initRenders ()
	{
		var holders = transform.Find ("renders").GetComponentsInChildren<HeroTreeRender> ();
		int count = holders.Length;
		for (int i = 0; i < count; i++) {
			HeroTreeRender holder = holders [i];
			var render = Instantiate (renderPrefab) as GameObject;
			render.transform.SetParent (transform.Find ("renders"), false);
			render.transform.localPosition = holder.transform.localPosition;
			render.GetComponent<HeroTreeRender> ().type = holder.type;
			render.GetComponent<HeroTreeRender> ().canClick = true;
			Destroy (holder.gameObject);
		}
		refreshView ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (_invalidate) {
			refreshView ();
		}
	}
	
	void refreshView ()
	{
		_invalidate = false;




		var holders = gameObject.GetComponentsInChildren<HeroTreeRender> ();
		int count = holders.Length;
		for (int i = 0; i < count; i++) {
			HeroTreeRender holder = holders [i];
			
			// getTopTecOfType gives the next level to learn, or the learned level when it is the
			// highest.
			TecVO vo = new HeroSkillVO (HeroSkillTreeService.instance.getTopTecOfType (holder.type));
			holder.data = vo;

		}
	}
}
