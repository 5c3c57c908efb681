/// <summary>
/// Holds one research branch row. icon builds a path from kind, while needShow and isUnlocked
/// compare the logged-in player's base level with showLevel and unlockLevel; both are false before
/// login. For example, level 10 against unlockLevel 12 counts as locked.
/// </summary>
public class TecKindVO
{
	public  int kind;// 1~5         科技分支类型
	public  string name;//         分支名称
	public int unlockLevel;// 1~90         解锁需求等级
	public int showLevel;// 1~90         开始显示时不足则提示XX级开启
	public int showColor;

	public TecKindVO()
	{
	}

	public string icon{
		get{
			return "icon/teckind/" + kind;
		}
	}

	public bool needShow{
		get{
			if(LoginService.Instance.loginInfo == null){return false;}
			if(LoginService.Instance.loginInfo.home_user_data.base_info.level >= showLevel){
				return true;
			}else{
				return false;
			}
		}
	}

	public bool isUnlocked{
		get{
			if(LoginService.Instance.loginInfo == null){return false;}
			if(LoginService.Instance.loginInfo.home_user_data.base_info.level >= unlockLevel){
				return true;
			}else{
				return false;
			}
		}
	}
}
