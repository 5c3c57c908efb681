/*
 * MonoBehaviour with an empty Start; it adds no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResourceBuilding:MonoBehaviour
{
	void Start()
	{
	}
}
