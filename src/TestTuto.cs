/*
 * Tutorial steps, each an ATuto that sets display flags in initData, names a GameObject to
 * highlight, and says when the step is done. In order they cover reading an info panel, tapping
 * building place 9, and picking the building with advanced id 12 from the choice list. Then they
 * press the build button in the detail view and open the farm view from the new building.
 */
using UnityEngine;

public class TestTuto1 : ATuto {
	
	override protected void initData()
	{
		base.initData();

		_vo.needInfoView = true;
		_vo.viewPos = 1;
		_vo.needClickInfoView = true;
		_vo.needHighLightSomething = false;
	}
	
	override protected GameObject getHighLightObject()
	{
		return null;
	}
	
	override public bool isComplete()
	{
		// Completes when the info view is clicked, which initData requires through
		// needClickInfoView.
		return _infoViewClicked;
	}
}


public class TestTuto2 : ATuto {
	
	
	override protected void initData()
	{
		
		base.initData();
		
		_vo.needInfoView = true;
		_vo.needClickInfoView = false;
		_vo.needHighLightSomething = true;
	
	}
	
	override protected GameObject getHighLightObject()
	{
		return getBuildingAreaByPlaceID(9);
	}
	
	override public bool isComplete()
	{
		// Done as soon as the building choice list appears after the highlighted place is tapped.
		return GameObject.Find("ChooseBuildingView(Clone)") !=null;
	}
	
}


public class TestTuto3 : ATuto {
	
	
	override protected void initData()
	{
		
		base.initData();
		
		_vo.needInfoView = true;
		_vo.needClickInfoView = false;
		_vo.needHighLightSomething = true;
	}
	
	override protected GameObject getHighLightObject()
	{
		GameObject chooseBuildingView = GameObject.Find("ChooseBuildingView(Clone)");
		if (chooseBuildingView == null)
		{
			return null;
		}
		
		Transform container = chooseBuildingView.transform.Find("mask/list");
		// Scans the list rows for the BuildingVO with advanced id 12 and skips rows without an
		// ARender; returns null while the view is closed.
		for (int i = 0, count = container.childCount; i < count; ++i)
		{
			ARender render = container.GetChild(i).GetComponent<ARender>();
			if (render == null)
			{
				continue;
			}
			BuildingVO vo = render.data as BuildingVO;
			if (vo.advancedVO.id == 12)
			{
				return render.gameObject;
			}
		}
		return null;
	}
	
	override public bool isComplete()
	{
		return GameObject.Find("BuildingDetailView(Clone)") !=null;
	}
}


public class TestTuto4 : ATuto {
	
	
	override protected void initData()
	{
		
		base.initData();
		
		_vo.needInfoView = false;
		_vo.needClickInfoView = false;
		_vo.needHighLightSomething = true;
		
	}
	
	override protected GameObject getHighLightObject()
	{
		return GameObject.Find("BuildingDetailView(Clone)/topPanel/buildBtn2");
	}
	
	override public bool isComplete()
	{
		// Completes once the detail view is no longer found.
		return GameObject.Find("BuildingDetailView(Clone)") == null;
	}
}

public class TestTuto5 : ATuto {
	
	
	override protected void initData()
	{
		
		base.initData();
		
		_vo.needInfoView = false;
		_vo.needClickInfoView = false;
		_vo.needHighLightSomething = true;
		
	}
	
	override protected GameObject getHighLightObject()
	{
		GameObject cityObj = GameObject.Find ("City");
		if (cityObj==null) {
			return null;
		}
		Transform container = cityObj.transform;
		for (int i = 0, count = container.childCount; i < count; ++i)
		{
			BuildingArea render = container.GetChild(i).GetComponent<BuildingArea>();
			// Matches only a building with advanced id 12 and status 0, and stops at the first
			// missing link in the chain.
			if (render !=null && render.building !=null && render.building.data!=null && render.building.data.advancedVO.id ==12 && render.building.data.baseInfo.status ==0)
			{
				return render.gameObject;
			}
		}    
		return null;
	}
	override public bool isComplete()
	{
		return GameObject.Find("FarmView(Clone)") != null;
	}		
}
