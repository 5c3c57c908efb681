/*
 * Carries the four description texts of one building, each starting as an empty string rather than
 * null.
 */
using UnityEngine;

public class BuildingDescVO {
	public int id;
	public string name = string.Empty;
	public string builddesc = string.Empty;
	public string functips = string.Empty;
	public string funcdesc = string.Empty;
	
	public BuildingDescVO () {
	}
}
