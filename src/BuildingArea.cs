/*
 * Represents one building plot, matched to server data by placeID. It listens to BuildingService
 * ON_BUILD_UPDATE. Info for its own position is stored and turned into a BaseBuilding instance on
 * the next Update. Info for another position that carries this plot's building inst removes that
 * building here. Clicks go to the building when there is one; an empty plot can take a moving
 * building, open the monster view or open the building chooser.
 */
using System.Collections.Generic;
using data;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BuildingArea : MonoBehaviour {
	public bool isOutside;
	private SpriteRenderer _tileRender;
	/// <summary>
	/// The fake-building flag is the inverse of the PolygonCollider2D's enabled state.
	/// </summary>
	public bool haveFakeBuilding {
		get {
			return !GetComponent<PolygonCollider2D>().enabled;
		}
		set {
			GetComponent<PolygonCollider2D>().enabled = !value;
		}
	}
    
    public bool haveMonster
    {
        get
        {
           return  transform.Find("monster") != null;
        }
    }
	
	public bool showIndicator {
		set {
			transform.Find("indicator").gameObject.SetActive(value);
		}
	}
	
	private BuildingBaseInfo _data;
	private bool _invalidate;
	public int depth;
	

	public int placeID;
	public GameObject baseBuildingPrefab;
	
	private BaseBuilding _building;
	
	void Start () {
		_tileRender = transform.Find("tile").GetComponent<SpriteRenderer>();
		if (!isOutside) {
			_tileRender.enabled = false;
		}
		
		_tileRender.sortingOrder = -101;
		
		showIndicator = false;
		
		// Listening starts before the current buildings are read, and a matching entry goes
		// through onBuildUpdate in a hand-built event, so the first draw takes the same path as
		// later updates.
		BuildingService.instance.addEventListener(BuildingService.ON_BUILD_UPDATE, onBuildUpdate);
		List<BuildingBaseInfo> infos = BuildingService.instance.getBaseBuildings();
		int l = infos.Count;
		for(int i=0;i<l;i++) {
			BuildingBaseInfo info = infos[i];
			if (info.pos == placeID) {
				onBuildUpdate(new TEvent(null,null,info));
				break;
			}
		}
	}

	private void onBuildUpdate(TEvent e)
	{
		BuildingBaseInfo info = e.data as BuildingBaseInfo;
		if (info.pos == placeID) {
			_data = info;
			_invalidate = true;
		} else if (building != null && building.data.baseInfo.inst == info.inst) {
			building = null;
		}
	}
	
	void Update () {
		if (_invalidate) {
			refreshBuilding(_data);
		}
	}
	
	public void onClick() {
		DebugUtil.Log ("Click BuildingArea");
		if (building == null) {
			// An empty plot accepts the moving building only when no monster sits on it.
			if (BuildingSession.instance.isMovingBuilding && BuildingSession.instance.selectedBaseBuilding != this) {
                if (!haveMonster)
                {
                    switchBuilding();
                }
			} else { 
                //有怪物时检查是否可以点
                if (haveMonster && !BuildingSession.instance.isChooseingBuilding)
                {
                    // The monster view opens only when its monster is not disabled, after the same
                    // 0.3-second block used for building clicks.
                    if (!isPlayingMonsterAni)
                    {
                        BuildingSession.instance.selectedBuildingArea = this;
                        BuildingSession.instance.selectedBuildingVO = null;

                        BlockCanvas.instance.show(0.3f);
                        DelayCall.call(delegate(object pa)
                        {
                            CityMonsterView.create().pos = placeID;
                        }, 0.3f, null);
                    }
                }
                else 
                {
                        if (!BuildingSession.instance.isChooseingBuilding)
                        {
                            BuildingSession.instance.selectedBuildingArea = this;
                            BuildingSession.instance.selectedBuildingVO = null;


                            BlockCanvas.instance.show(0.3f);
                            DelayCall.call(delegate(object pa)
                            {
                                GameObject pPrefeb = Resources.Load<GameObject>("ui/building/ChooseBuildingView");
                                GameObject pObj = Instantiate(pPrefeb) as GameObject;

                            }, 0.3f, null);
                        }
                }
				
				// The background click effect plays on every empty-plot click that is not a move,
				// using the tile's position and scale.
				BgClickEffect pEffect = BgClickEffect.create();
				pEffect.transform.SetParent(this.transform, false);
				pEffect.transform.localPosition = this.transform.Find("tile").localPosition;
				pEffect.transform.localScale = this.transform.Find("tile").localScale;
			} 
		} else {
			building.onClick();
		}
	}

    /// <summary>
    /// 是否在播放怪物动画
    /// </summary>
   public bool isPlayingMonsterAni
    {
        get
        {
            bool isDisable = true;
            // True only when a monster child exists and its CityMonster reports isDisabled.
            return haveMonster && transform.Find("monster").GetComponent<CityMonster>().isDisabled == isDisable;
        }
    }

	
	private void switchBuilding() {
		//不是同一类型
		if (BuildingSession.instance.selectedBuildingVO.advancedVO.isOutside != this.isOutside) {
			return;
		}
		
        UseSingleItemView.show(4, LM.getText("com@moveBuild"), confirmSwitch);
	}
	
	private void confirmSwitch(){
        BuildingVO pStartBuilding = BuildingSession.instance.selectedBuildingVO;
		
        BuildingSession.instance.isMovingBuilding = false;
		// The target is this plot's placeID because the plot holds no building.
		BuildingService.instance.reqMoveBuilding(pStartBuilding.baseInfo.pos, placeID);
	}
	
	public void refreshBuilding(BuildingBaseInfo data) {
        // A type of 0 or below means the plot is empty.
        if (data == null || data.type <= 0)
        { //地块上没有建筑
            building = null;
		} else {
			GameObject building = Instantiate(baseBuildingPrefab) as GameObject; 
			building.transform.SetParent(this.transform);
			building.transform.localPosition = Vector3.zero;
			
			BuildingVO buildingVO = new BuildingVO(data, BuildConfProxy.instance.getBuildAdvancedVOByID(data.type));
			// data is set before the new BaseBuilding's Start runs, so its first refreshView draws
			// it and clears its dirty flag.
			building.GetComponent<BaseBuilding>().data = buildingVO;
			this.building = building.GetComponent<BaseBuilding>();
		} 
		
		_invalidate = false;
	}

	
	
	public BaseBuilding building {
		get {
			return _building;
		}
		
		// A new value destroys the previous building's GameObject and gives the new one a back
		// reference to this plot.
		set {
			if (_building != null) {
				Destroy(_building.gameObject);
			}
			
			_building = value;
			if (_building != null) {
				_building.buildingArea = this;
			}
		}
	}
	
	void OnDestroy() {
		// Unregisters only while the service instance still exists.
		if (BuildingService.hasInstance()) {
			BuildingService.instance.removeEventListener(BuildingService.ON_BUILD_UPDATE, onBuildUpdate);
		}
	}
}
