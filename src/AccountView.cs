/*
 * Container prefab that holds every account page as a child and shows one of them. create
 * instantiates the prefab and returns its component, and Awake clears viewName. The caller may set
 * viewName before Start runs, and Start then shows that page.
 */
using UnityEngine;

public class AccountView : MonoBehaviour
{
	/// <summary>
	/// Each value must equal a child object's name, because Start finds the pages by these strings.
	/// </summary>
	public const string REG_VIEW = "AccountRegView";
	public const string PWD_VIEW = "AccountChangePwdView";
	public const string MAIL_VIEW = "AccountChangeMailView";
	public const string MANAGE_VIEW = "AccountManageView";
	public const string LOGIN_VIEW = "AccountLoginView";
    public const string REQ_AND_LOGIN = "AccountRegAndLogin";

    [HideInInspector]
	public string viewName = string.Empty;

	public static AccountView create()
	{
		GameObject bg = Resources.Load<GameObject>("ui/account/AccountView");

		GameObject obj = Object.Instantiate(bg) as GameObject;

		return obj.GetComponent<AccountView>();
	}

	private void Awake()
	{
		// Awake runs inside Instantiate, so this reset happens before create returns and never
		// overwrites the caller's choice.
		this.viewName = string.Empty;
	}

	private void Start()
	{	
		if (this.viewName == string.Empty)
		{
            // With no choice made, unregistered accounts get the register-and-login page and
            // registered ones get the manage page.
            this.viewName = !LoginService.Instance.isRegisterdAccount ? AccountView.REQ_AND_LOGIN : AccountView.MANAGE_VIEW;
		}

		this.transform.Find(AccountView.REG_VIEW).gameObject.SetActive(false);
		this.transform.Find(AccountView.PWD_VIEW).gameObject.SetActive(false);
        this.transform.Find(AccountView.MAIL_VIEW).gameObject.SetActive(false);
        this.transform.Find(AccountView.MANAGE_VIEW).gameObject.SetActive(false);
        this.transform.Find(AccountView.LOGIN_VIEW).gameObject.SetActive(false);
        this.transform.Find(AccountView.REQ_AND_LOGIN).gameObject.SetActive(false);
		
		// A viewName that names no child makes Find return null, and this line then throws.
		this.transform.Find(this.viewName).gameObject.SetActive(true);
	}
}
