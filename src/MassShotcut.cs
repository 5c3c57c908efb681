/*
 * Shows or hides a shortcut for the player's attack or defence masses and opens the mass list
 * dialog on click. Service events only set a dirty flag, and Update then runs refreshView, which
 * shows the shortcut only while the selected list is non-empty. Listeners added in Start are
 * removed in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using data;


public class MassShotcut : MonoBehaviour
{
	bool _invalidate;
	
	/// <summary>
	/// Selects which list is checked and which tab the dialog opens on: 0 for attack, 1 for
	/// defence.
	/// </summary>
	public bool isAtkMass = true;
	
	void Update()
	{
		if (_invalidate)
		{
			refreshView();
		}
	}
	
	void Start()
	{
		MassService.instance.addEventListener(MassService.ON_MASS_UPDATE, onMassListChange);
		AllianceCreateAndJoinService.instance.addEventListener(AllianceCreateAndJoinService.ON_CREATE_ALLIANCE, onMassListChange);
		AllianceCreateAndJoinService.instance.addEventListener(AllianceCreateAndJoinService.ON_LEAVE_ALLIANCE, onMassListChange);
		
		_invalidate = true;
	}
	
	void OnDestroy()
	{
		MassService.instance.removeEventListener(MassService.ON_MASS_UPDATE, onMassListChange);
		AllianceCreateAndJoinService.instance.removeEventListener(AllianceCreateAndJoinService.ON_CREATE_ALLIANCE, onMassListChange);
		AllianceCreateAndJoinService.instance.removeEventListener(AllianceCreateAndJoinService.ON_LEAVE_ALLIANCE, onMassListChange);
	}
	
	bool checkNeedShow()
	{
		if(massList.Count == 0)
		{
			GetComponent<SwitchVisible>().setVisible(false);	
			return false;
		}
		GetComponent<SwitchVisible>().setVisible(true);
		
		return true;
	}
	
	/// <summary>
	/// Returns the list held in the login data rather than a copy, or a new empty list when the
	/// player has no union data.
	/// </summary>
	List<UnionAttack> massList
	{
		get
		{
			if(LoginService.Instance.loginInfo.union_data == null)
			{
				return new List<UnionAttack>();
			}
			
			var list = LoginService.Instance.loginInfo.union_data.union_attack_list;
			if(!isAtkMass)
				list = LoginService.Instance.loginInfo.union_data.union_defence_list;
			return list;
		}
	}
	
	void refreshView()
	{
		_invalidate = false;
		
		if(!checkNeedShow())
			return;
		
	}
	
	void onMassListChange(TEvent e)
	{
		_invalidate = true;
	}
	
	public void onClick()
	{
		var dlg = MassListView.create();
		dlg.GetComponent<PreView>().preView = transform.root.gameObject;
		dlg.defaultSelectedIndex = isAtkMass ? 0 : 1;
	}
}
