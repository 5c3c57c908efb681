using UnityEngine;

/// <summary>
/// Status bubble over a city building (child "buildingHint" of BaseBuilding): shown while the
/// building is not in its normal state (status 0), that is while it is being built or upgraded.
/// </summary>
public class BuildingHint : MonoBehaviour
{
	public void setStatus(int status)
	{
		gameObject.SetActive(status != 0);
	}
}
