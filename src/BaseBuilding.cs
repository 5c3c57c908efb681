/*
 * Displays one placed building and routes its clicks. It loads the graphic prefab named by its
 * BuildingVO under the "building" child, offsets sprite sorting by depth, tints it by status and
 * passes the VO to the level and hint components. Assigning data only marks the view dirty, and
 * Update redraws on the next frame. Clicks depend on the shared BuildingSession flags: choosing
 * mode picks a move source, moving mode picks a swap target, and otherwise the building is
 * selected and its view opened.
 */
using System.Collections.Generic;
using data;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BaseBuilding:MonoBehaviour {
	public BuildingArea buildingArea;

	private  GameObject _sprite;
	private  BuildingHint _buildingHint;
	private  Text _nameTxt;
	private  ResearchOrRepairHint _researchOrRepairHint;
	private  KillHeroHint _killHeroHint;
	
	public int depth;
	
	private BuildingVO _data;
	private bool _invalidate;
	private BuildingVO _lastBuildingVO;
	
	/// <summary>
	/// The child lookups must finish before refreshView, which uses every one of them; the root
	/// SpriteRenderer is removed so only the loaded graphic draws.
	/// </summary>
	void Start() {
		_nameTxt = this.transform.Find("Canvas").GetComponent<GlobalCanvasDelegate>().view.transform.Find("namePanel/nameTxt").GetComponent<Text>();
		
		_sprite = this.transform.Find("building").gameObject;
		_buildingHint = this.transform.Find("buildingHint").GetComponent<BuildingHint>();
		_researchOrRepairHint = this.transform.Find("researchOrRepairHint").GetComponent<ResearchOrRepairHint>();
		_killHeroHint = this.transform.Find("killHeroHint").GetComponent<KillHeroHint>();
		Destroy(this.GetComponent<SpriteRenderer>());
		
		refreshView();
	}
	
	public void onClick() {
		DebugUtil.Log ("Click Building");
		// In choosing mode only a building with status 0 whose config allows moving becomes the
		// move source; any other building ignores the click.
		if (BuildingSession.instance.isChooseingBuilding) {
			if (this.data != null && this.data.advancedVO.canMove && this.data.baseInfo.status == 0) {
				BuildingSession.instance.selectedBuildingVO = this.data;
				BuildingSession.instance.selectedBuildingArea = null;
				BuildingSession.instance.isMovingBuilding = true;
			}
			
			return;
		}
		
		if (BuildingSession.instance.isMovingBuilding) {
			BuildingVO pTargetBuilding = BuildingSession.instance.selectedBuildingVO;
			// VO references are compared, so clicking the source building again only logs.
			if (pTargetBuilding != this.data) {
				switchBuilding ();
			} else {
				DebugUtil.Log("You clicked the same building");
			}
		} else {
			BuildingSession.instance.selectedBuildingVO = this.data;
			BuildingSession.instance.selectedBuildingArea = null;
			
			// The view opens after 0.3 seconds, matching the time the block canvas stays up, so
			// the click effect plays without further input.
			DelayCall.call(delegate(object pa){ new ShowSpecifiedBuildingViewCommand().excute(BuildingSession.instance.selectedBuildingVO); }, 0.3f, null);
			
			BlockCanvas.instance.show(0.3f);
			
			List<SpriteRenderer> pArr = getBuildingSpriteRenders();
			for(int i=0;i<pArr.Count;i++) {
				SpriteRenderer sprite = pArr[i];
				BuildingClickEffect pEffect = BuildingClickEffect.create();
				pEffect.transform.SetParent(sprite.transform.parent);
				pEffect.transform.localPosition = sprite.transform.localPosition;
				
				pEffect.GetComponent<SpriteRenderer>().sprite = sprite.sprite;
				pEffect.GetComponent<SpriteRenderer>().sortingOrder = sprite.sortingOrder + 1;
			}
		}
	}

	/// <summary>
	/// Keeps enabled sprite renderers under the graphic that have neither an Animator nor a
	/// TutoIndicator, so animated parts and tutorial markers get no click effect.
	/// </summary>
	private List<SpriteRenderer> getBuildingSpriteRenders() {
        SpriteRenderer[] rs =	_sprite.GetComponentsInChildren<SpriteRenderer>();
		int n = rs.Length;
		List<SpriteRenderer> pResultArr = new List<SpriteRenderer>();
		for(int i=0;i<n;i++) {
			if (rs[i].GetComponent<Animator>()==null&&
				rs[i].enabled&&
				rs[i].GetComponent<TutoIndicator>()==null) {
				pResultArr.Add(rs[i]);
			}
		}
		
		return pResultArr;
    }
	
	/// <summary>
	/// A swap is offered only when both buildings share the inside/outside kind and the clicked one
	/// can move; the request goes out only from the confirm callback.
	/// </summary>
	private void switchBuilding() {
		//不是同一类型
		if (BuildingSession.instance.selectedBuildingVO.advancedVO.isOutside != this.data.advancedVO.isOutside) {
			return;
		}
		
		//不能挪动建筑
		if (!this.data.advancedVO.canMove) {
			return;
		}
		
        UseSingleItemView.show(4, LM.getText("com@moveBuild"), confirmSwitch);
	}
	
	private void confirmSwitch(){

        BuildingVO pStartBuilding = BuildingSession.instance.selectedBuildingVO;
		BuildingVO pTargetBuilding = this.data;
		
        BuildingSession.instance.isMovingBuilding = false;
		BuildingService.instance.reqMoveBuilding(pStartBuilding.baseInfo.pos, pTargetBuilding.baseInfo.pos);
	}
	
	void OnDestroy() {
		buildingArea = null;
	}
	//----------------------------------------
	
	
	public BuildingVO data {
		get {
			return _data;
		}
		set {
			// Reassigning the same instance does not mark the view dirty, so changes made inside
			// that VO are not redrawn by Update.
			if (_data != value) {
				_invalidate = true;
			}
			_data = value;
		}
	}
	
	void Update () {
		if (_invalidate) {
			refreshView();
		}
	}
	
	private void refreshView() {
		// The flag is cleared first, so null data or a missing prefab is not retried every frame;
		// only a new data assignment triggers another redraw.
		_invalidate = false;
		if (this.data == null) {
			return;
		}
		
		if (_lastBuildingVO == null || _lastBuildingVO.advancedVO.resID != this.data.advancedVO.resID) {
			//刷新建筑数据
            if (_sprite.transform.childCount != 0) {
                Destroy(_sprite.transform.GetChild(0).gameObject);
			}
			
			GameObject prefeb = Resources.Load<GameObject>(this.data.advancedVO.buildingGraphic);
			// On a missing prefab the method stops before the hints update and before
			// _lastBuildingVO is set, so the next redraw tries the load again.
			if(prefeb==null){
                Alert.Show(null, "无法找到建筑 " + this.data.advancedVO.buildingGraphic , null, "");
				return ;
			}
			GameObject building = Instantiate(prefeb, Vector3.zero, Quaternion.identity) as GameObject; 
			
			if (building.GetComponent<SpriteRenderer>() != null) {
				building.GetComponent<SpriteRenderer>().enabled = false;
			}
			
			building.transform.SetParent(_sprite.transform, false);

           
           SpriteRenderer[] srs = building.GetComponentsInChildren<SpriteRenderer>();
			foreach (SpriteRenderer sr in srs) {
				// Orders are stacked per building: with depth 3, a child at order 2 becomes 17, so
				// local orders 0 to 4 stay inside this depth's band.
				sr.sortingOrder = depth * 5 + sr.sortingOrder;
			}
			
			
			_nameTxt.text = this.data.advancedVO.shortName;
			refreshShowName();
           Animator[] animators = _sprite.GetComponentsInChildren<Animator>();
            {
                //设置随机的动画时间
                float random = UnityEngine.Random.Range(0f, 1f);
                // One normalized time in the range 0 to 1 is shared by all animators of this
                // building, so its parts stay in step while separate buildings differ.
                for (int i = 0; i < animators.Length; i++)
                {
                    int hash = animators[i].GetCurrentAnimatorStateInfo(0).nameHash;
                    animators[i].Play(hash, 0, random);
                }
            }
		}
		
		//等级部分
		BuildingLV buildingLV = this.GetComponentInChildren<BuildingLV>();
		if (buildingLV != null) {
			buildingLV.setLevel (this.data.advancedVO.level);
		}
		
		_buildingHint.setStatus(this.data.baseInfo.status);
		_researchOrRepairHint.setData (this.data);
		_killHeroHint.setData(this.data);

		this.gameObject.GetComponent<BuildingCanUpdateHint>().data = this.data;
		
		_lastBuildingVO = this.data;
		refreshBuilidngStatus();
	}
	
	/**
	 * 建筑状态改变
	 */
	private void refreshBuilidngStatus() {
		if (this.data == null) {
			return;
		}
		
		//灰化处理
		SpriteRenderer[] resultSprites = _sprite.GetComponentsInChildren<SpriteRenderer>();
		
		for(int i=0;i<resultSprites.Length; i++){
			// Any non-zero status tints every sprite to half brightness; status 0 restores white.
			if (this.data.baseInfo.status != 0) {
				resultSprites[i].color = new Color(0.5f, 0.5f, 0.5f, 1f);
			}else {
				resultSprites[i].color = Color.white;
			}
		}
	}
	
	public void refreshShowName()
	{
        // Names show by default; only a stored showBuildingName of 0 hides the panel.
        bool isShow = !PlayerPrefs.HasKey("showBuildingName") || PlayerPrefs.GetInt("showBuildingName") != 0;
		
		_nameTxt.transform.parent.gameObject.SetActive (isShow);
	}
}
