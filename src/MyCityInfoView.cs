/*
 * Shows the player's city info panel: name, formatted position and five resource amounts. Setting
 * `data` redraws the panel at once, and `Start` attaches the canvas to the UI camera.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class MyCityInfoView : MonoBehaviour
{
    data.MapCityNode _data;

    void Start()
    {
        GetComponent<Canvas>().worldCamera = UICamera.Instance.camera;
    }

    public MapCityNode data
    {
        get { return _data; }
        set
        {
            _data = value;
            this.refreshView();
        }
    }

    void refreshView()
    {
        // A null city leaves the panel as it is.
        if (data == null)
        {
            return;
        }
        transform.Find("Panel/nameTxt").GetComponent<Text>().text = data.name;
        transform.Find("Panel/posTxt").GetComponent<Text>().text = PositionUtil.getStr(data.position);

        data.DBBaseInfo home_info = LoginService.Instance.loginInfo.home_user_data.base_info;
        // Reads the properties source1 to source5 from the home base info through reflection and
        // shows each as text in the matching sourceTxt label.
        for (int i = 1; i <= 5; i++)
        {
            transform.Find("Panel/sourceTxt" + i).GetComponent<Text>().text = 
                System.Convert.ToString(home_info.GetType().GetProperty("source" + i).GetValue(home_info,null));
        }
    }

    public void close()
    {
        Destroy(gameObject);
    }
}
