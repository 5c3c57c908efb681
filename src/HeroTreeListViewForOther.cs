/*
 * Shows another player's hero skill tree, which cannot be clicked. Start replaces each placeholder
 * HeroTreeRender under "renders" with a prefab copy that keeps its position and type. Each render
 * gets its data from getTopTecOfType, which reads the finished-skill list on the parent
 * HeroSkillTreeViewForOther.
 */
using UnityEngine;

/// <summary>
/// 他人频道技能树
/// </summary>
public class HeroTreeListViewForOther : MonoBehaviour {
    public GameObject renderPrefab;

    private bool _invalidate = false;
	
    
    void Start () {
        initRenders();
        // Destroy only takes effect at the end of the frame, so the refresh inside initRenders
        // also sees the old renders. Setting the flag refreshes once more in the next Update,
        // after the old renders are gone.
        _invalidate = true;
	}

    private void initRenders() {
        var renders = transform.Find("renders").GetComponentsInChildren<HeroTreeRender>();
        var len = renders.Length;
        for (int i = 0; i < len; i++) {
            var oldRender = renders[i];
            var newObj = Instantiate(renderPrefab) as GameObject;
            newObj.transform.SetParent(transform.Find("renders"), false);
            newObj.transform.localPosition = oldRender.transform.localPosition;
            newObj.GetComponent<HeroTreeRender>().type = oldRender.type;
            newObj.GetComponent<HeroTreeRender>().canClick = false;
            newObj.GetComponent<HeroTreeRender>().isForOther = true;
            Destroy(oldRender.gameObject);
        }
        refreshView();
    }
	
	// Update is called once per frame
	void Update () {
	    if (_invalidate) {
            refreshView();
	    }	
	}

    private void refreshView() {
        _invalidate = false;

        var renders = gameObject.GetComponentsInChildren<HeroTreeRender>();
        var len = renders.Length;
        for (int i = 0; i < len; i++) {
            var render = renders[i];
            TecVO info = new HeroSkillVO(getTopTecOfType(render.type));
            render.data = info;
        }
    }

    /// <summary>
    /// The hero's finished skill of this class type wins; otherwise a config entry stands in for
    /// it.
    /// </summary>
    public TecAdvancedVO getTopTecOfType(int type) {
        // 别人上阵英雄技能列表
        var finishedSkillList = GetComponentInParent<HeroSkillTreeViewForOther>().finishedSkills;
        
        // 显示其中类型是type的技能
        var currentRealSkill = finishedSkillList.Find(p => { return p.class_type == type; });
        
        //如果上阵英雄有该技能,就用新处理模型
        if (currentRealSkill != null)
        {
            var currentSkill = new HeroSkillVO(HeroSkillTreeConfProxy.instance.getTecAdvancedVOByID(currentRealSkill.id));
            return currentSkill.advancedVO;
        }
        //这个上阵英雄没有该技能,则用存1级的技能信息
        else
        {
            // The hero lacks this type, so the first config entry at level 1 or below is cloned
            // and shown at level 0.
            var currentSkill = HeroSkillTreeConfProxy.instance.getTecAdvacedVOListByType(type).Find(p => { return p.level <= 1; }).Clone();
            currentSkill.level = 0;
            return currentSkill;
        }
    }
}
