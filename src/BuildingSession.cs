/*
 * A lazily created singleton holds the current building selection and the choosing and moving
 * modes; each mode setter runs a start or stop command and dispatches its toggle event.
 */
using data;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

class BuildingSession : TEventDispatcher {
	public const string ON_MOVING_BUILDING_TOGGLE = "ON_MOVING_BUILDING_TOGGLE";
	public const string ON_CHOOSING_BUILDING_TOGGLE = "ON_CHOOSING_BUILDING_TOGGLE";
	
	private static BuildingSession _instance;
	public static BuildingSession instance {
		get {
			if (_instance == null) {
				_instance = new BuildingSession();
			}
			return _instance;
		}
	}
	
	public BuildingArea selectedBuildingArea;
	private BuildingVO _selectedBuildingVO;
	public BuildingVO selectedBuildingVO
    {
        get
        {
			return _selectedBuildingVO;
		}
		
        set
        {
			_selectedBuildingVO = value;
		}
	}
	public BaseBuilding selectedBaseBuilding {
        get
        {

			if (selectedBuildingVO == null)
            {
				return null;
			}
			
			// Scans every GameObject tagged "building" for a BaseBuilding whose data is the same
			// VO reference; gives null when nothing is selected or found.
			GameObject[] builings = GameObject.FindGameObjectsWithTag("building");
            int l = builings.Length;
			for(int i=0;i<l;i++) {
				GameObject b = builings[i];
				if (b.GetComponent<BaseBuilding>() != null && b.GetComponent<BaseBuilding>().data == selectedBuildingVO) {
					return b.GetComponent<BaseBuilding>();
				}
			}
			return null;
		}
	}
	
	
	private bool _isMovingBuilding;
	private bool _isChooseingBuilding;
	public bool isChooseingBuilding {
        get
        {
			return _isChooseingBuilding;
		}
		
        set
        {
			_isChooseingBuilding = value;
			
			if (_isChooseingBuilding) {
                // Entering choosing mode drops any previous selection.
                selectedBuildingVO = null;
				new StartChooseBuildingCommand().excute(null);
			} else {
				new StopSwtichBuildingCommand().excute(null);
			}
			
			dispatchEvent (ON_CHOOSING_BUILDING_TOGGLE);
		}
	}
	
	public bool isMovingBuilding {
		get {
			return _isMovingBuilding;
		}
		
		set {
			// Every write first leaves choosing mode, so setting true runs
			// StopSwtichBuildingCommand and ON_CHOOSING_BUILDING_TOGGLE before
			// StartSwtichBuildingCommand and ON_MOVING_BUILDING_TOGGLE.
			isChooseingBuilding = false;
			_isMovingBuilding = value;
			
			if (_isMovingBuilding) {
				new StartSwtichBuildingCommand().excute(null);
			} else {
				new StopSwtichBuildingCommand().excute(null);
			}
			
			dispatchEvent(ON_MOVING_BUILDING_TOGGLE);
		}
	}
	
}
