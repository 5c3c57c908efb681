/*
 * Shows a panel for adding hero energy or experience, listing quick-buy shop items chosen by the
 * panel type. Start sets the title and subscribes to hero-info and pack-change events. Each event
 * handler only raises the _invalidate flag, and Update rebuilds the view on the next frame, so
 * several events in one frame cause a single refresh. In energy mode refreshView also restarts a
 * coroutine that redraws the energy bar every second and closes the panel once energy reaches its
 * maximum. OnDestroy removes both listeners.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class AddHeroEnergyOrExpView : MonoBehaviour {

	/// <summary>
	/// Read by Start, funcID and refreshView, so it should be set right after create, before the
	/// first frame runs Start.
	/// </summary>
	public HeroEnergyOrExpType type;

	/// <summary>
	/// Dirty flag set by Start and the event handlers and cleared by refreshView, so the view
	/// redraws at most once per frame.
	/// </summary>
	private bool _invalidate;
    /// <summary>
    /// Handle of the running energy coroutine, kept so the next refresh can stop it before starting
    /// another.
    /// </summary>
    private Coroutine _cor;

    /// <summary>
    /// Loads the prefab from Resources, instantiates it and returns the component on the new root
    /// object.
    /// </summary>
    public static AddHeroEnergyOrExpView create() {
		GameObject g = Resources.Load<GameObject>("ui/hero/AddHeroEnergyOrExpView");
		GameObject ui = Instantiate(g) as GameObject;
		return ui.GetComponent<AddHeroEnergyOrExpView>();
	}

	/// <summary>
	/// Maps the panel type to the function ID used to pick quick-buy shop items; any other type
	/// gives 0.
	/// </summary>
	private int funcID {
		get {
			if (type == HeroEnergyOrExpType.ENERGY) {
				return 58;
			}
			if (type == HeroEnergyOrExpType.EXP) {
				return 25;
			}
			return 0;
		}
	}
	
	private void Start () {
		if(type == HeroEnergyOrExpType.EXP){
			LM.setText(this.GetTText("ViewTopUI/nameTxt"),"com@addExp");
		}	
		if (type == HeroEnergyOrExpType.ENERGY) {
			LM.setText(this.GetTText("ViewTopUI/nameTxt"),"com@addEng");
		}
		
		_invalidate = true;
        HeroService.GetInstance.AddEventListener("HERO_INFO_UPDATE", onHeroInfoChange);
        PackService.GetInstance.AddEventListener("ON_USER_PACK_CHANGE", onPackChange);
    }

	private void onPackChange(TEvent e) {
		_invalidate = true;
	}

	private void OnDestroy() {
		HeroService.GetInstance.RemoveEventListener("HERO_INFO_UPDATE", onHeroInfoChange);
        PackService.GetInstance.RemoveEventListener("ON_USER_PACK_CHANGE", onPackChange);
    }
	
	private void onHeroInfoChange(TEvent e) {
		// At hero level 50 or above the EXP panel shows the max-level alert and destroys itself.
		if(LoginService.Instance.loginInfo.home_user_data.hero_info.hero_level >= 50 && type == HeroEnergyOrExpType.EXP) {
			Alert.Show(null, LM.getText("com@maxLevelTxt"), null, string.Empty);
			Destroy(gameObject);
		}
		_invalidate = true;
	}
	
	private void Update() {
		if (_invalidate) {
			refreshView();
		}
	}
	
	private void refreshView() {
		_invalidate = false;
		
		// Without a hero there is no data to draw, so the panel closes instead.
		if (!HeroService.GetInstance.hasHero) {
			close();
			return;
		}

		this.GetTUI<SimpleVList>("mask/list").dataProvider = DataProviderUtil.getDataProvier(ShopConfProxy.GetInstance.GetALLQuickBuyItemVOByFuncID(funcID));
		transform.Find("top/energyPanel").gameObject.SetActive(type == HeroEnergyOrExpType.ENERGY);
		transform.Find("top/expPanel").gameObject.SetActive(type == HeroEnergyOrExpType.EXP);
		
		// Both panels are filled whatever the type, but only the panel for the current type is
		// active.
		transform.Find("top/energyPanel/TProgressBar").GetComponent<Slider>().value = HeroService.GetInstance.heroInfo.energy * 1f / LoginService.Instance.loginInfo.home_user_data.hero_change_info.hero_energy_max;
		transform.Find("top/energyPanel/TProgressBar/Text").GetComponent<Text>().text = HeroService.GetInstance.heroInfo.energy.ToString("N0") + "/" + LoginService.Instance.loginInfo.home_user_data.hero_change_info.hero_energy_max.ToString("N0");
		
		HeroDataVO vo = HeroDataProxy.instance.getHeroDataVOByHeroLevel(HeroService.GetInstance.heroInfo.hero_level);
        // Progress within the current level, e.g. hero_exp 1,250 with totalEXP 1,000 and needEXP
        // 500 shows 250/500 and a half-full bar.
        int exp = vo != null ? HeroService.GetInstance.heroInfo.hero_exp - vo.totalEXP : 0;
        int needEXP = vo != null ? vo.needEXP : 0;
		transform.Find("top/expPanel/TProgressBar").GetComponent<Slider>().value = exp * 1f / needEXP;
		transform.Find("top/expPanel/TProgressBar/Text").GetComponent<Text>().text  = exp.ToString("N0") + "/" + needEXP.ToString("N0");
		this.GetTText("top/expPanel/lvTxt").text = HeroService.GetInstance.heroInfo.hero_level.ToString();

		if(type == HeroEnergyOrExpType.ENERGY){
            // Stopping the previous coroutine first keeps a single polling loop alive however many
            // times refreshView runs.
            if (_cor != null) {
                StopCoroutine(_cor);
            }
            _cor = StartCoroutine(updateEnergy());
        }
    }

	/// <summary>
	/// Redraws the energy bar once a second; the text here uses plain ToString, not the N0 grouping
	/// that refreshView uses.
	/// </summary>
	private IEnumerator updateEnergy(){
		while (true) {
            transform.Find ("top/energyPanel/TProgressBar").GetComponent<Slider> ().value = HeroService.GetInstance.heroInfo.energy * 1f / LoginService.Instance.loginInfo.home_user_data.hero_change_info.hero_energy_max;
            transform.Find("top/energyPanel/TProgressBar/Text").GetComponent<Text>().text = HeroService.GetInstance.heroInfo.energy + "/" + LoginService.Instance.loginInfo.home_user_data.hero_change_info.hero_energy_max;
            // When energy reaches the cap, the loop sets PreView.isBack, destroys the panel and
            // ends.
            if(HeroService.GetInstance.heroInfo.energy >= LoginService.Instance.loginInfo.home_user_data.hero_change_info.hero_energy_max) {
				GetComponent<PreView>().isBack = true;
				Destroy(gameObject);
				yield break;
			}
			yield return new WaitForSeconds(1);
		}
	}

	private void close() {
		Destroy(gameObject);
	}
}
