/*
 * Handles the battle map's HUD buttons: opening the search and map-mark panels, recentring on the
 * player's position, loading the world scene, and a full-screen toggle that hides the HUD.
 */
using UnityEngine;

public class BattleUI : MonoBehaviour
{
    /// <summary>
    /// True while the HUD is hidden; isFullScreen exposes it read-only.
    /// </summary>
    bool _isFullScreen;

    public BattleUI()
    {
    }


    public void onSearch()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/battle/SearchKingdomByPosPanel");
        Instantiate(prefab);
    }

    public void onHome()
    {
        SoundManager.playSound(SoundManager.instance.btnClickSound);
        // Needs an object tagged GlobalWorld that carries a CenterATile component in the scene.
        GameObject.FindGameObjectWithTag("GlobalWorld").GetComponent<CenterATile>().center(LoginService.Instance.userPosition);
    }

    public void onWorldMap()
    {
        DebugUtil.Log("go world map");
        LoadLevelView.show("WorldScene");
        SoundManager.playSound(SoundManager.instance.btnClickSound);
    }

    public void onConnect()
    {
        MapMarkView.create();
    }

    public bool isFullScreen
    {
        get
        {
            return _isFullScreen;
        }
    }

    /// <summary>
    /// Flips the state and applies it. It hides or shows the top panel and the bottom menu, and
    /// sets forceHide on the two optional singletons only when they exist.
    /// </summary>
    public void onFullScreen()
    {
        _isFullScreen = !_isFullScreen;
        if (_isFullScreen)
        {
            transform.Find("PanelTop").gameObject.SetActive(false);
            BottomMenuView.instance.gameObject.SetActive(false);
            if (SCProgressView.instance != null)
            {
                SCProgressView.instance.forceHide = true;
            }
            if (AllianceHelpButton.instance != null)
            {
                AllianceHelpButton.instance.forceHide = true;
            }
        }
        else
        {
            transform.Find("PanelTop").gameObject.SetActive(true);
            BottomMenuView.instance.gameObject.SetActive(true);
            if (SCProgressView.instance != null)
            {
                SCProgressView.instance.forceHide = false;
            }
            if (AllianceHelpButton.instance != null)
            {
                AllianceHelpButton.instance.forceHide = false;
            }
        }
    }

    /// <summary>
    /// The bottom menu is shown whenever this UI starts, if the menu instance exists.
    /// </summary>
    void Start()
    {
        if (BottomMenuView.instance != null)
        {
            BottomMenuView.instance.gameObject.SetActive(true);
        }
    }
}
