/*
 * Holds one reward line; its icon is the explicit iconPath when that is non-empty, and the
 * configured rewardPath otherwise.
 */
using UnityEngine;

public class BuildRewardDescVO {
    public string rewardPath;
    public string rewardDesc;
	public string iconPath;
    
    public BuildRewardDescVO() {

    }

    public string icon {
    	get {
    		if (iconPath != null && iconPath != string.Empty) {
    			return iconPath;
    		}
    		return rewardPath;
    	}
    }
}
