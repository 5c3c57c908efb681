/*
 * Lets the player enter a new name, checks it when editing ends, sends it on OK and closes once
 * UserService raises ON_USER_NAME_CHANGE. create instantiates the prefab, Awake caches the parts
 * by path, and Start subscribes and fills in the texts. OnDestroy drops the subscription whichever
 * way the view closes, by success or by closeBtn.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dialog for renaming the player, opened by the rename item. It is laid out as
/// ChangeCityNameView and sends the new name through UserService; the server takes the item.
/// </summary>
public class ChangeUserNameView : MonoBehaviour
{
	private Text wordLengthTxt;
	private Text currentNameTxt;
	private InputField inputfield;
	private Button okBtn;
	private GameObject imgTrue;
	private GameObject imgFalse;

	/// <summary>
	/// Awake runs during Instantiate, so the returned view already has its parts cached; Start,
	/// with the subscription, comes later.
	/// </summary>
	public static ChangeUserNameView create()
	{
		GameObject prefab = Resources.Load<GameObject>("ui/useItem/ChangeUserNameView");
		GameObject go = Instantiate(prefab) as GameObject;
		return go.GetComponent<ChangeUserNameView>();
	}

	void Awake()
	{
		inputfield = transform.Find("CCNameInterface/InputAndTxt/InputField").GetComponent<InputField>();
		wordLengthTxt = transform.Find("CCNameInterface/InputAndTxt/Txt_2").GetComponent<Text>();
		currentNameTxt = transform.Find("CCNameInterface/Panel/Text").GetComponent<Text>();
		imgTrue = transform.Find("CCNameInterface/InputAndTxt/ImgT").gameObject;
		imgFalse = transform.Find("CCNameInterface/InputAndTxt/ImgF").gameObject;
		okBtn = transform.Find("CCNameInterface/okBtn").GetComponent<Button>();
		// OK stays disabled until inputValueEndEdit accepts the text.
		okBtn.interactable = false;
		imgTrue.SetActive(false);
		imgFalse.SetActive(false);
	}

	void Start()
	{
		UserService.Instance.addEventListener(UserService.ON_USER_NAME_CHANGE, changeSuccess);

		inputfield.characterLimit = 16;
		LM.setText(currentNameTxt, "com@currentName", LoginService.Instance.loginInfo.home_user_data.base_info.user_name);
		LM.setText(transform.Find("CCNameInterface/Text").GetComponent<Text>(), "com@inputNewName");
		// Starts at "16 / 16", which is what inputValueChange shows for empty text.
		wordLengthTxt.text = inputfield.characterLimit + " / " + inputfield.characterLimit;
	}

	public void okBtnOnClick()
	{
		string newName = inputfield.text;
		// Fewer than 3 characters brings an alert and sends no request.
		if (newName.Length < 3)
		{
			Alert.Show(null, LM.getText("com@emptyNameAlert"), null, string.Empty);
			return;
		}
		// As ChoosePlayerIconView, no item id is sent.
		uint reqID = UserService.Instance.reqChangeUserName(newName, 0);
		ButtonLoading.show(reqID, okBtn, null);
	}

	public void inputValueChange()
	{
		// Shows the characters left, e.g. a limit of 16 with 5 typed gives "11 / 16".
		wordLengthTxt.text = (inputfield.characterLimit - inputfield.text.Length) + " / " + inputfield.characterLimit;
	}

	public void inputValueEndEdit()
	{
		// Needs 4 or more characters and a name CheckNameValidUtil accepts. The alert is only for
		// a rejected name, so a short accepted one such as "abc" just shows ImgF and keeps OK off.
		if (inputfield.text.Length < 4 || !CheckNameValidUtil.isValid(inputfield.text))
		{
			if (!CheckNameValidUtil.isValid(inputfield.text))
			{
				Alert.Show(null, LM.getText("com@nameInvalideHint"), null, string.Empty);
			}
			okBtn.interactable = false;
			imgTrue.SetActive(false);
			imgFalse.SetActive(true);
		}
		else
		{
			okBtn.interactable = true;
			imgTrue.SetActive(true);
			imgFalse.SetActive(false);
		}
	}

	void changeSuccess(TEvent e)
	{
		Alert.Show(null, LM.getText("com@changeSuccess"), null, string.Empty);
		Destroy(gameObject);
	}

	public void closeBtn()
	{
		Destroy(gameObject);
	}

	void OnDestroy()
	{
		// Leaving the listener registered would let a later rename call changeSuccess on this
		// destroyed view.
		if (UserService.hasInstance())
		{
			UserService.Instance.removeEventListener(UserService.ON_USER_NAME_CHANGE, changeSuccess);
		}
	}
}
