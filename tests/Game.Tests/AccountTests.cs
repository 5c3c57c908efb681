using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using data;
using GameServer;
using ProtoBuf;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The account jobs (#1-#6 of notes/JOBS.md), done as the player does them, one session carried from
/// test to test in name order: guest start, register, change password and mail, log out, log in from
/// the login panel, quick start as a new guest and switch to the registered account.
/// </summary>
[TestCaseOrderer("ByName", "Game.Tests")]
public class AccountTests
{
	const string NAME = "hero01";

	[Fact]
	public void A_Job1_GuestStartReachesTheCity()
	{
		Game.Boot();
		Player guest = Game.Server.World.FindPlayer(SystemInfo.deviceUniqueIdentifier);
		Assert.Equal(guest.Uin, LoginService.Instance.userID);
		Assert.Empty(Game.Exceptions);
		Assert.Equal("BuildingScene", Application.loadedLevelName);
		Assert.Equal(1, Game.Plot(25).building.data.baseInfo.type);
		Assert.Equal(13, Game.Plot(1).building.data.baseInfo.type);
		Assert.Null(Game.Plot(30).building);
		Game.Frames(1.2);
		Assert.Equal(guest.UserData.city_count.city_score.ToString("N0"), GameObject.Find("TopMenuView/Panel/powerImg/powerTxt").GetComponent<Text>().text);
		Assert.Equal(SystemInfo.deviceUniqueIdentifier, Game.User.name);
		Assert.Equal(1, Game.User.autoLogin);
	}

	// A login request framed by the game's own JFSocket<CsInfo> reaches the server and its
	// reply, with the request's transaction id, comes back through the same framing.
	[Fact]
	public void B_LoginFramesThroughJFSocket()
	{
		Game.Boot();
		JFSocket<CsInfo> socket = new JFSocket<CsInfo>();
		CsInfo reply = null;
		HeadStruct replyHead = new HeadStruct();
		socket.OnSeverMsg += (info, head) => { reply = info; replyHead = head; };
		socket.Connect("127.0.0.1", GameConfig.PORT);
		Game.Until(() => socket.isConnected);
		CsInfo req = new CsInfo { cmd = CmdID.ReqNewLogin, req_login = new CmdReqLogin { user_name = "framing", password = "" } };
		MemoryStream stream = new MemoryStream();
		Serializer.Serialize(stream, req);
		socket.SendMessage(stream, new HeadStruct { frame_command = (uint)CmdID.ReqNewLogin, transaction_id = 77 });
		Game.Until(() => reply != null);
		socket.Closed();
		Assert.Equal(CmdID.RspNewLogin, reply.cmd);
		Assert.Equal(0, reply.result);
		Assert.Equal(77u, replyHead.transaction_id);
		Assert.Equal("framing", reply.rsp_login.login_name);
		Assert.Equal(Game.Server.World.FindPlayer("framing").Uin, reply.rsp_login.home_user_data.base_info.uin);
	}

	// The account window made by its own create() has run Awake and Start with its parts found.
	[Fact]
	public void C_Job3_Register()
	{
		Game.Boot();
		Game.Exceptions.Clear();
		AccountRegAndLogin choice = OpenAccount<AccountRegAndLogin>();
		Assert.Equal(LM.getText("com@accountManagement"), choice.transform.parent.Find("ViewTopUI/nameTxt").GetComponent<Text>().text);
		Assert.False(choice.transform.parent.Find(AccountView.MANAGE_VIEW).gameObject.activeSelf);
		Assert.Empty(Game.Exceptions);
		choice.register();
		AccountRegView reg = Game.View<AccountRegView>("AccountView(Clone)/AccountRegView");
		Register(reg, "hero1", "secret1", "secret1");
		Assert.Equal(LM.getText("com@accountNameInvalid"), Game.Hint());
		Register(reg, NAME, "12345", "12345");
		Assert.Equal(LM.getText("com@accountPwdInvalid"), Game.Hint());
		Register(reg, NAME, "secret1", "secret2");
		Assert.Equal(LM.getText("com@accountPwdInvalid2"), Game.Hint());
		Assert.Null(Game.Server.World.FindPlayer(NAME));
		Register(reg, NAME, "secret1", "secret1");
		Assert.Equal(LM.getText("com@register_sucess"), Game.Hint());
		Assert.True(reg == null);
		Player player = Game.Server.World.FindPlayer(NAME);
		Assert.Equal(LoginService.Instance.userID, player.Uin);
		Assert.Equal("secret1", player.Password);
		Assert.Equal(NAME, Game.User.name);
		Assert.Equal("secret1", Game.User.pwd);
	}

	[Fact]
	public void D_Job5_ChangePasswordAndMail()
	{
		Game.Boot();
		AccountManageView manage = OpenAccount<AccountManageView>();
		Player player = Game.Server.World.FindPlayer(NAME);
		Assert.Equal(player.BaseInfo.user_name, manage.GetTText("account/accountTxt").text);
		manage.changePwd();
		AccountChangePwdView pwd = Game.View<AccountChangePwdView>("AccountView(Clone)/AccountChangePwdView");
		Game.Fill(pwd, "pwdTxt1", "secret2");
		Game.Fill(pwd, "pwdTxt2", "secret2");
		Game.Fill(pwd, "oldPwdTxt", "wrong99");
		pwd.confirm();
		Assert.NotEqual(string.Empty, ServerErrorProxy.instance.getErrMsg(3));
		Assert.Equal(ServerErrorProxy.instance.getErrMsg(3), Game.Ok());
		Assert.Equal("secret1", player.Password);
		Game.Fill(pwd, "oldPwdTxt", "secret1");
		pwd.confirm();
		Assert.Equal(LM.getText("com@change_sucess"), Game.Hint());
		Assert.Equal("secret2", player.Password);
		Assert.Equal("secret2", Game.User.pwd);

		OpenAccount<AccountManageView>().changeMail();
		AccountChangeMailView mail = Game.View<AccountChangeMailView>("AccountView(Clone)/AccountChangeMailView");
		Game.Fill(mail, "pwdTxt", "secret2");
		mail.confirm();
		Assert.Equal(Color.red, mail.GetTInputField("mailTxt").GetComponent<Image>().color);
		Game.Fill(mail, "mailTxt", "hero01@mail.example");
		mail.confirm();
		Assert.Equal(LM.getText("com@change_sucess"), Game.Hint());
		Assert.Equal("hero01@mail.example", player.Mail);
	}

	[Fact]
	public void E_Job6_LogoutNextStartShowsTheLoginPanel()
	{
		Game.Boot();
		LogOutAndStartAgain();
		Assert.Equal(0, Game.User.autoLogin);
		Assert.Equal(string.Empty, Game.User.name);
		Game.Frames(0.5);
		Assert.Equal("LoginScene", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("LoginView/Panel/vPanel/loginBtn3"));
	}

	[Fact]
	public void F_Job2_LoginWithAccountFromThePanel()
	{
		Game.Boot();
		LoginView login = GameObject.Find("LoginView").GetComponent<LoginView>();
		login.showAccountLoginView(true);
		Assert.Null(GameObject.Find("LoginView/Panel/vPanel/loginBtn3"));
		Login(login, "", "");
		Assert.Equal(LM.getText("com@nameIsEmpty"), Game.Ok());
		Login(login, NAME, "");
		Assert.Equal(LM.getText("com@pwdIsEmpty"), Game.Ok());
		Login(login, NAME, "wrong99");
		Assert.Equal(ServerErrorProxy.instance.getErrMsg(3), Game.Ok());
		Assert.Equal("LoginScene", Application.loadedLevelName);
		Login(login, NAME, "secret2");
		Game.Until(Game.CityBuilt, 30);
		Assert.Equal(Game.Server.World.FindPlayer(NAME).Uin, LoginService.Instance.userID);
		Assert.Equal(NAME, Game.User.name);
		Assert.Equal("secret2", Game.User.pwd);
		Assert.Equal(1, Game.User.autoLogin);
	}

	// A quick start from the login panel makes a new guest on this device; from its account window the
	// guest switches to the registered account, and the next start (the host program) logs that one in.
	[Fact]
	public void G_Job4_SwitchAccountFromANewGuest()
	{
		Game.Boot();
		LogOutAndStartAgain().quickStart();
		Game.Until(Game.CityBuilt, 30);
		Player guest = Game.Server.World.FindPlayer(SystemInfo.deviceUniqueIdentifier);
		Assert.Equal(guest.Uin, LoginService.Instance.userID);
		OpenAccount<AccountRegAndLogin>().login();
		Game.Ok();
		AccountLoginView view = Game.View<AccountLoginView>("AccountView(Clone)/AccountLoginView");
		Game.Fill(view, "accounTxt", NAME);
		Game.Fill(view, "pwdTxt", "12345");
		view.confirm();
		Assert.Null(GameObject.Find("Alert(Clone)"));
		Game.Fill(view, "pwdTxt", "secret2");
		view.confirm();
		Game.Ok();
		Game.Until(() => Game.User.name == NAME);
		Assert.Equal("secret2", Game.User.pwd);

		Player player = Game.Server.World.FindPlayer(NAME);
		player.BaseInfo.last_login_time = 0;
		List<string> scenes = NextStart(() => player.BaseInfo.last_login_time != 0);
		Assert.Equal(new[] { "InitScene", "LoginScene", "BuildingScene" }, scenes);
	}

	// Opens the account window from the settings, as the player does, and returns the part it shows.
	static T OpenAccount<T>() where T : Component
	{
		BasicSettingView.create().onAccountMange();
		EngineLoop.Frame();
		return Game.View<T>("AccountView(Clone)/" + typeof(T).Name);
	}

	static void Register(AccountRegView reg, string name, string pwd1, string pwd2)
	{
		Game.Fill(reg, "accountTxt", name);
		Game.Fill(reg, "pwdTxt1", pwd1);
		Game.Fill(reg, "pwdTxt2", pwd2);
		reg.confirm();
	}

	static void Login(LoginView login, string name, string pwd)
	{
		Game.Fill(login, "Panel/vPanel/loginPanel/canvas/nameTxt", name);
		Game.Fill(login, "Panel/vPanel/loginPanel/canvas/pwdTxt", pwd);
		login.clickLogin();
	}

	// Logs out from the account window (the game then quits) and starts the game again in-process.
	static LoginView LogOutAndStartAgain()
	{
		OpenAccount<AccountManageView>().logout();
		Game.Ok();
		Application.LoadLevel("InitScene");
		Game.Until(() => Application.loadedLevelName == "LoginScene");
		Game.Frames(0.3);
		return GameObject.Find("LoginView").GetComponent<LoginView>();
	}

	// Runs the host program on the same data folder until done holds; returns the scenes it loaded.
	static List<string> NextStart(Func<bool> done)
	{
		string host = Path.Combine(AppContext.BaseDirectory, "Host.dll");
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + host + "\" --server 127.0.0.1 --data \"" + Game.DataPath + "\"");
		start.RedirectStandardOutput = true;
		List<string> scenes = new List<string>();
		using (Process process = Process.Start(start))
		{
			process.OutputDataReceived += (sender, e) =>
			{
				if (e.Data != null && e.Data.StartsWith("[scene] "))
				{
					lock (scenes)
					{
						scenes.Add(e.Data.Substring(8));
					}
				}
			};
			process.BeginOutputReadLine();
			Stopwatch clock = Stopwatch.StartNew();
			while (clock.Elapsed.TotalSeconds < 60)
			{
				lock (scenes)
				{
					if (done() && scenes.Contains("BuildingScene"))
					{
						break;
					}
				}
				Thread.Sleep(100);
			}
			process.Kill();
		}
		lock (scenes)
		{
			return scenes;
		}
	}
}
