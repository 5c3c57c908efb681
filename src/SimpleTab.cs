/*
 * Tab bar whose children are Buttons. The selected child's button is made non-interactable and its
 * Text tinted ActiveColor, while the others stay clickable in DeActiveColor, and only the matching
 * entry in pages is shown. Setting selectedIndex just marks the bar dirty; Update applies it on
 * the next frame and then schedules sendMsg to raise onTabChangeEvent 0.015 seconds later. Child
 * order, pages order and tab indices must agree.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 
/// 脚本控制基于Image 的tab
/// </summary>

public class SimpleTab : MonoBehaviour {
    private int _selectedIndex = 0;
    public int defaultSelectedIndex = 0;
    private bool _invalidate = false;
    /// <summary>
    /// Entry i is shown only while tab i is selected. Children beyond pages.Length are still
    /// restyled but have no page to show.
    /// </summary>
    public GameObject[] pages = new GameObject[]{}; 
    public bool changeFontColor = true; 
    public Color ActiveColor  =  new  Color(0.91555554f, 0.84444445f, 0.6266667f); 
    public Color DeActiveColor  = new Color(0.46666667f, 0.6666667f, 0.5644444f); 


    #region 如果不需要监听单一页签事件，不管

    public delegate void OnTabChangeDelegate(int dex);
    OnTabChangeDelegate onTabChange = null;

    public event OnTabChangeDelegate onTabChangeEvent
    {
        add { onTabChange += value; }
        remove { onTabChange -= value; }
    }
#endregion

    void Awake() {
        // The colors are reset to the field defaults here, so values set in the Inspector are
        // replaced at startup.
        selectedIndex = defaultSelectedIndex;
        ActiveColor = new Color(0.91555554f, 0.84444445f, 0.6266667f); 
        DeActiveColor =  new Color(0.46666667f, 0.6666667f, 0.5644444f); 
    }

    /// <summary>
    /// Selects tab dex and plays the tab click sound; the visual change follows on the next Update.
    /// </summary>
    public void onBtnClick(int dex) {
        selectedIndex = dex;
        SoundManager.playSound(SoundManager.instance.tabClickSound);
    }

    #region 页面切换

    public int selectedIndex {
        get {
            return _selectedIndex;
        }
        // Assigning the current index again still marks the bar dirty, so the pages, styles and
        // change event are all redone.
        set {
            _selectedIndex = value;
            _invalidate = true;
        }
    }
    void Update() {
        if (_invalidate) {
            refreshView();
        }
    
    }
    void refreshView() {
        _invalidate = false;
        for( int i = 0; i < pages.Length; i++ ) {
            if( i == _selectedIndex ) {
                pages[i].SetActive( true );
            }else {
                pages[i].SetActive( false );
            }
        }

        refreshUI(selectedIndex);
        // Any pending sendMsg is cancelled before a new one is scheduled, and sendMsg reads
        // selectedIndex when it fires. Rapid changes therefore deliver a single event carrying the
        // final index.
        if ( this.IsInvoking("sendMsg")){
            CancelInvoke("sendMsg");
        }
        
        Invoke("sendMsg", 0.015f);
    }

    #endregion


    #region 样式更换

    /// <summary>
    /// Every child is expected to have a Button. A child without a Text child keeps its color, and
    /// changeFontColor false leaves all text colors alone.
    /// </summary>
    public void refreshUI(int dex) {
    
        for( int i = 0; i < this.transform.childCount; i++ ) {

            if(i == dex) {
                this.transform.GetChild(i).GetComponent<Button>().interactable = false;
                Transform txt = this.transform.GetChild(i).Find("Text");

                if( txt != null && changeFontColor) {
                    txt.GetComponent<Text>().color = ActiveColor;
                }

            } else {
                this.transform.GetChild(i).GetComponent<Button>().interactable = true;
                Transform txt = this.transform.GetChild(i).Find("Text");

                if( txt != null && changeFontColor ) { 
                    txt.GetComponent<Text>().color = DeActiveColor;
                }

            }
        
        }
    }
    #endregion

#region 修改子按钮的文字
    /// <summary>
    /// 按顺序设置各子按钮下Text的文字
    /// </summary>
    public void SetButtonText(string[] arrText) {
    
        // Children without a Button are skipped, and strings beyond the child count are ignored.
        for( int i = 0; i < this.transform.childCount; i++ ) {
            if(this.transform.GetChild(i).GetComponent<Button>() != null && i < arrText.Length) {
                Text txt =     this.transform.GetChild(i).Find("Text").GetComponent<Text>()as Text;
                txt.text = arrText[i];
            }
        }
    }
    #endregion

    void sendMsg() {
        if (onTabChange != null) {
            onTabChange(selectedIndex);
        }
    }

    /// <summary>
    /// Returns null when the index is past the pages array, e.g. three tabs with two pages and
    /// index 2 selected.
    /// </summary>
    public  GameObject selectedGameObject {
        get {
            if (selectedIndex >= pages.Length)
                return null;
            return pages[selectedIndex];
        }
    }
}
