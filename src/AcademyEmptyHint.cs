/*
 * Keeps a research-progress lookup in step with the progress service. It registers for
 * progress-update events on start, runs once at once, and unregisters on destroy only while the
 * service still exists.
 */
using UnityEngine;
using DG.Tweening;
using data;
using UnityEngine.UI;
using System.Collections.Generic;

class AcademyEmptyHint : MonoBehaviour
{

	void Start ()
	{
		ProgressService.instance.addEventListener (ProgressService.ON_PROGRESS_UPDATE, refreshView);
		refreshView(null);
	}
	
	private void refreshView(TEvent e)
	{
		List<data.ProgressInfo> list = ProgressService.instance.getProgressList();
		data.ProgressInfo info = list.Find(p => p.type == data.ProgressType.ReseacheProgress);
		if(info == null) {
			return;
		}
	}
	
	void OnDestroy() {
		if(ProgressService.hasInstance()) {
			ProgressService.instance.removeEventListener (ProgressService.ON_PROGRESS_UPDATE, refreshView);
		}
	}
}
