/*
 * Shows one active shield or iron circle as a row with an icon and a progress bar. The bar updates
 * once per second from server time. When the circle runs out, the row destroys itself and plays an
 * end sound. The bound data is either a data.EnergyCircle or a data.ProtectCircle, as returned by
 * SWService.usingWeapons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SWUsingRender : ARender
{
	private Slider _slider;
	private Text _txt;
	private Coroutine _cor;

	public AudioClip shieldEndSound;
	public AudioClip ironEndSound;

	// data : data.EnergyCircle  data.ProtectCircle
	protected override void refreshView ()
	{
		SWAdvancedVO av = null;
		// Any data that is not an EnergyCircle gets the type 3 icon.
		if(this.data is data.EnergyCircle)
		{
			av = new SWAdvancedVO(2);
		}
		else
		{
			av = new SWAdvancedVO(3);
		}

		this.GetTImage ("icon").sprite = TResources.loadSprite (av.icon);
	}

	void Start()
	{
		_slider = transform.Find ("TProgressBar").GetComponent<Slider> ();
		_txt = transform.Find ("TProgressBar/Text").GetComponent<Text> ();
		// Unity calls OnEnable before Start, so calling it again here restarts the tick coroutine
		// once the slider and text have been found.
		OnEnable();
	}

	void OnEnable()
	{
		if (_cor != null) 
		{
			StopCoroutine(_cor);
		}
		_cor = StartCoroutine (tick ());
	}

	IEnumerator tick()
	{
		while (true) 
		{
			if(this.data is data.EnergyCircle)
			{
				data.EnergyCircle c = this.data as data.EnergyCircle;
				float spd = (SuperWeaponConfProxy.instance.GetIntParam("shield_duration_cost")*1.0f/ 3600);
				// Uses the same drain rule as SWService.usingWeapons but without the clamp, so a
				// charge time in the future shows more than the stored energy.
				float leftEnergy = (c.energy - (LoginService.Instance.serverTime - (int)c.energy_charge_time)*spd)*1.0f; 
				_slider.value = leftEnergy/c.max;
				_txt.text = LM.getText("com@leftEnergy:", (int)leftEnergy);
				if(leftEnergy <= 0)
				{
					Destroy(this.gameObject);
					SoundManager.playSound(shieldEndSound);
					break;
				}
			}
			else if(this.data is data.ProtectCircle)
			{
				data.ProtectCircle c = this.data as data.ProtectCircle;
				int leftTime = c.last_time - (LoginService.Instance.serverTime - c.begin_time);
				// This slider fills with elapsed time, whereas the energy bar above shows the
				// energy remaining.
				_slider.value = (LoginService.Instance.serverTime - c.begin_time)*1.0f/c.last_time;
				_txt.text = LM.getText("com@leftTime:", DateUtil.getTimeStr(leftTime));
				if(leftTime <= 0)
				{
					Destroy(this.gameObject);
					SoundManager.playSound(ironEndSound);
					break;
				}
			}

			yield return new WaitForSeconds(1.0f);
		}

	}
}
