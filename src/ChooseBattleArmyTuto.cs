/*
 * Runs a four-step tutorial over the troop screen. It stays hidden once the player has dispatched
 * an army, once it has been completed, or when there are no unit sources. Each mouse press
 * advances one step, changing the text and the highlighted frame, and step 5 stores a PlayerPrefs
 * flag and hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseBattleArmyTuto : MonoBehaviour {
    private Text _txt;
    private int step = 1;
    
    void Start()
    {
        // The tutorial stays invisible until startCheck runs 0.05 s later and checks that the
        // troop list has entries.
        this.GetComponent<CanvasGroup>().alpha = 0;
        if (LoginService.Instance.loginInfo.home_user_data.hero_count.army_action_times > 0 || PlayerPrefs.HasKey("troopTuto") || BattleTroopSession.instance.getArmySource().Count == 0)
        {
            this.gameObject.SetActive(false);
            return;
        }
        _txt = this.GetTText("txtPanel/Text");
        Invoke("startCheck", .05f);
        
    }

    void startCheck()
    {
        this.GetComponent<CanvasGroup>().alpha = 1;
        // Finds the list from the root transform, so this object must sit inside the troop view's
        // hierarchy.
        if (transform.root.Find("Panel/mask/list").GetComponent<SimpleVList>().dataProvider == null
            || transform.root.Find("Panel/mask/list").GetComponent<SimpleVList>().dataProvider.Count == 0)
        {
            this.gameObject.SetActive(false);
            return;
        }
        refresh();
    }
    
	void Update () {
	    if(Input.GetMouseButtonDown(0))
	    {
	        step++;
	        refresh();
	    }
	}

    void refresh()
    {
        if(step >= 5)
        {
            onFinish();
            return;
        }else
        {
            // Replays the current animator state from time 0 so each step restarts its animation.
            var state = transform.Find("txtPanel").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash;
            transform.Find("txtPanel").GetComponent<Animator>().Play(state, 0, 0);
        }

        GameObject frame1 = transform.Find("frame1").gameObject;
        GameObject frame2 = transform.Find("frame2").gameObject;
        frame1.SetActive(false);
        frame2.SetActive(false);
        _txt.text = LM.getText("com@troopTuto" + step);
        // Step 2 highlights frame2, steps 3 and 4 highlight frame1, and step 1 highlights neither.
        if (step == 2)
        {
            frame2.SetActive(true);
        }
        else if (step == 3)
        {
            frame1.SetActive(true);
        }
        if (step == 4)
        {
            frame1.SetActive(true);
        }

    }
    
    void onFinish()
    {
        PlayerPrefs.SetInt("troopTuto", 1);
        this.gameObject.SetActive(false);
    }
}
