/*
 * Plain container grouping a GameObject, an ItemVO and a ProgressInfo reference.
 */
using data;
using UnityEngine;

public class UseItemData
{
	public GameObject pPreView;

	public ItemVO pItemVO;

	public ProgressInfo pProgressInfo;
}
