using System.Collections.Generic;
using System.IO;
using System.Reflection;
using chat;
using data;
using GameServer;
using ProtoBuf;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The chat jobs (#104-#107 of notes/JOBS.md): say a line in world chat, read the lines another
/// player says and load older ones, act on a line, translate lines. Other players speak through a
/// chat connection of their own, framed by the game's JFSocket.
/// </summary>
public class ChatTests
{
	[Fact]
	public void Job104_SendWorldChat()
	{
		Guildless();
		ChatView chat = OpenChat();
		Game.Fill(chat, "root/sendPanel/InputField", "hello kingdom");
		chat.sendMsg();
		List<ChatInfo> lines = Game.Server.World.ChatLines(1, Game.Me.BaseInfo.city_position.k);
		Game.Until(() => Line(chat, -1) == "hello kingdom");
		Assert.Equal("hello kingdom", lines[lines.Count - 1].word);
		Assert.Equal(Game.Me.Uin, lines[lines.Count - 1].user);
		Assert.Equal(string.Empty, chat.GetTInputField("root/sendPanel/InputField").text);

		// A second line at once is refused on the client with a notice in the chat.
		int said = lines.Count;
		Game.Fill(chat, "root/sendPanel/InputField", "again");
		chat.sendMsg();
		Game.Until(() => Line(chat, -1) == LM.getText("com@sendToFast"));
		Game.Frames(0.3);
		Assert.Equal(said, lines.Count);

		// The alliance tab of a player with no alliance.
		chat.transform.Find("root/top/tab").GetComponent<SimpleTab>().onBtnClick(1);
		Assert.Equal(LM.getText("com@noChatnoUnion"), Game.Ok());
		chat.close();
	}

	// Lines another player says come to the open window; opened again, it shows the lines kept
	// (one a second from each player). A listener that fails on a line costs that line alone.
	[Fact]
	public void Job105_ReadChat()
	{
		ChatView chat = OpenChat();
		Player friend = Friend("chatfriend105");
		System.Action<TEvent> failing = e => { if (((CmdRspNoticeChat)e.data).chat_info.word == "first line") throw new System.InvalidOperationException("listener failed"); };
		ChatService.instance.addEventListener(ChatService.ON_GET_NEW_TALK, failing);
		using (ChatClient other = new ChatClient(friend))
		{
			other.Say("first line");
			Game.Frames(1.1);
			other.Say("second line");
			Game.Until(() => Line(chat, -1) == "second line");
		}
		ChatService.instance.removeEventListener(ChatService.ON_GET_NEW_TALK, failing);
		Assert.Equal(1, Game.Exceptions.RemoveAll(e => e.Contains("listener failed")));
		Assert.Equal("first line", Line(chat, -2));
		Assert.Equal(friend.BaseInfo.user_name, Render(chat, -1).GetTText("txt/nameInfo/nameTxt").text);
		chat.close();

		chat = OpenChat();
		Assert.Equal("first line", Line(chat, -2));
		Assert.Equal("second line", Line(chat, -1));
		chat.close();
	}

	// A tap on another player's line offers its actions: copy the words, mail the sender (the
	// mail window names the sender), view the sender's profile.
	[Fact]
	public void Job106_ActOnAChatLine()
	{
		ChatView chat = OpenChat();
		Player friend = Friend("chatfriend106");
		using (ChatClient other = new ChatClient(friend))
		{
			other.Say("copy me");
			Game.Until(() => Line(chat, -1) == "copy me");
		}
		ChatRenderOptionView options = Tap(chat);
		Assert.Equal("copy me", options.data.word);
		options.onCopy();
		Assert.Equal("copy me", typeof(GUIUtility).GetProperty("systemCopyBuffer", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
		Assert.False(options.gameObject.activeSelf);

		Tap(chat).sendMail();
		SendMailView mail = Game.View<SendMailView>("SendMailView(Clone)");
		Text to = mail.GetTText("SendMailPanel/Panel_To/Panel_ShowName/MailNameRender/Text");
		Game.Until(() => to.text == friend.BaseInfo.user_name);
		Assert.True(chat == null);
		Object.Destroy(mail.gameObject);

		chat = OpenChat();
		Game.Until(() => Line(chat, -1) == "copy me");
		Tap(chat).checkUser();
		Game.View<PlayerDetailsView>("PlayerDetailsView(Clone)");
		Assert.True(chat == null);
		Object.Destroy(GameObject.Find("PlayerDetailsView(Clone)"));
	}

	// A tap on the line of a player in an open alliance joins that alliance; its chat then shows
	// the newest lines, and more loads the older ones before them.
	[Fact]
	public void Job106_JoinTheSendersAllianceAnd105_LoadOlderLines()
	{
		Guildless();
		Player friend = Friend("chatfriend106b");
		DBUnionData wolves = Game.Server.World.FindAlliance(friend.UnionId) ?? Game.Server.World.CreateAlliance(friend, "Wolves", "WLV");
		wolves.open_flag = 1;
		List<ChatInfo> lines = Game.Server.World.ChatLines(2, wolves.union_id);
		lock (Game.Server.World)
		{
			lines.Clear();
			for (int i = 1; i <= 14; i++)
			{
				lines.Add(new ChatInfo { inst_id = i, user = friend.Uin, uer_name = friend.BaseInfo.user_name, word = "old " + i, char_time = World.Now - 100 + (uint)i, union_id = wolves.union_id, union_nick_name = string.Empty });
			}
		}
		ChatView chat = OpenChat();
		using (ChatClient other = new ChatClient(friend))
		{
			other.Say("join us");
			Game.Until(() => Line(chat, -1) == "join us");
		}
		ChatRenderOptionView options = Tap(chat);
		Assert.True(options.transform.Find("list/joinAlianBtn").gameObject.activeSelf);
		bool firstAlliance = LoginService.Instance.loginInfo.home_user_data.base_info.union_join_flag == 0;
		options.joinAlliance();
		Assert.Equal(LM.getText("com@joinedAlliance", wolves.union_name), Game.Ok());
		if (firstAlliance)
		{
			// The first alliance's reward hint.
			Game.Hint();
		}
		Assert.Equal(wolves.union_id, Game.Me.UnionId);
		Assert.True(chat == null);
		Game.View<AllianceMainView>("AllianceMainView(Clone)");
		new DestroyAllPopupViewsCommand().excute(null);
		Game.Frames(0.2);

		chat = OpenChat();
		chat.transform.Find("root/top/tab").GetComponent<SimpleTab>().onBtnClick(1);
		Game.Until(() => Count(chat) == 10 && Line(chat, -1) == "old 14");
		Assert.Equal("old 5", Line(chat, 0));
		Assert.True(chat.transform.Find("root/mask/list/moreControl/moreBtn").gameObject.activeSelf);
		chat.moreChat();
		Game.Until(() => Count(chat) == 14 && Line(chat, 0) == "old 1");
		Assert.Equal("old 14", Line(chat, -1));
		Assert.False(chat.transform.Find("root/mask/list/moreControl/moreBtn").gameObject.activeSelf);
		chat.close();
		Guildless();
	}

	// The player leaves its alliance, if in one (or disbands it if its leader), as the alliance
	// window's buttons do.
	static void Guildless()
	{
		Game.Boot();
		if (LoginService.Instance.loginInfo.union_data != null)
		{
			if (LoginService.Instance.loginInfo.union_data.union_boss == LoginService.Instance.userID)
			{
				ALManageService.instance.reqCancelUnion();
			}
			else
			{
				ALManageService.instance.reqQuitUnion();
			}
			Game.Until(() => LoginService.Instance.loginInfo.union_data == null);
			new DestroyAllPopupViewsCommand().excute(null);
			Game.Frames(0.2);
		}
	}

	// Translation turned on and Chinese chosen in the settings, a line is shown translated by the
	// translator; its button switches between the translation and the words said.
	[Fact]
	public void Job107_TranslateChat()
	{
		Game.Boot();
		BasicSettingView.create().OnTranslateSetting();
		TranslateSettingView settings = Game.View<TranslateSettingView>("TranslateSettingView(Clone)");
		Slider on = settings.GetTSlider("Panel/Render/Slider");
		on.value = 1;
		settings.OnSettingChange();
		settings.OnChooseLanguageBtnClick();
		ChooseTranslateView choose = Game.View<ChooseTranslateView>("ChooseTranslateView(Clone)");
		Game.Frames(0.1);
		ChooseTranslateRender chinese = null;
		foreach (ChooseTranslateRender language in choose.GetComponentsInChildren<ChooseTranslateRender>())
		{
			if ((language.data as LocalizationVO).strTranslateCode == "zh-CHS")
			{
				chinese = language;
			}
		}
		chinese.onClickRender();
		Game.Frames(0.1);
		Assert.Equal(LocalizationConfProxy.GetInstance.GetCurrentLocalizationVO().strDesc, settings.GetTText("Panel/Panel_1/Text_Target").text);
		Assert.Equal("zh-CHS", LocalizationConfProxy.GetInstance.GetCurrentTranslateCode());

		ChatView chat = OpenChat();
		using (ChatClient other = new ChatClient(Friend("chatfriend107")))
		{
			other.Say("good morning");
			Game.Until(() => Line(chat, -1) == "[zh-CHS] good morning");
		}
		Render(chat, -1).SwitchLanguage();
		Assert.Equal("good morning", Line(chat, -1));
		Render(chat, -1).SwitchLanguage();
		Assert.Equal("[zh-CHS] good morning", Line(chat, -1));
		chat.close();

		on.value = 0;
		settings.OnSettingChange();
		Assert.False(LocalizationConfProxy.GetInstance.IsTranslateEnable());
		Object.Destroy(settings.gameObject);
	}

	// Taps the last line of the chat; its options open.
	static ChatRenderOptionView Tap(ChatView chat)
	{
		Render(chat, -1).onClickRender();
		ChatRenderOptionView options = chat.transform.Find("ChatRenderOptionView").GetComponent<ChatRenderOptionView>();
		Assert.True(options.gameObject.activeSelf);
		return options;
	}

	// A player of the world other than the one logged in, made by the world.
	static Player Friend(string name)
	{
		Game.Boot();
		return Game.Server.World.FindPlayer(name) ?? Game.Server.World.CreatePlayer(name, string.Empty, 0);
	}

	// Opens the chat window as the bottom bar's chat strip does when tapped, on the world tab.
	static ChatView OpenChat()
	{
		Game.Boot();
		Game.Until(() => GameObject.Find("ChatView(Clone)") == null && GameObject.Find("SocketWrapperChat") != null && GameObject.Find("SocketWrapperChat").GetComponent<SocketWrapper>().isConnected);
		ChatFlipper flipper = BottomMenuView.instance.transform.Find("bottomView/chat").GetComponent<ChatFlipper>();
		((IPointerUpHandler)flipper).OnPointerUp(new PointerEventData(EventSystem.current));
		ChatView chat = Game.View<ChatView>("ChatView(Clone)");
		Game.Frames(0.3);
		return chat;
	}

	static int Count(ChatView chat)
	{
		return chat.transform.Find("root/mask/list").GetComponent<SimpleVList>().getRenderNum();
	}

	// The row i of the chat list (from the end when negative).
	static MyChatRender Render(ChatView chat, int i)
	{
		SimpleVList list = chat.transform.Find("root/mask/list").GetComponent<SimpleVList>();
		int n = list.getRenderNum();
		if (i < 0)
		{
			i += n;
		}
		return i >= 0 && i < n ? list.getRender(i).GetComponent<MyChatRender>() : null;
	}

	// The text row i shows, once its Start has run.
	static string Line(ChatView chat, int i)
	{
		MyChatRender render = Render(chat, i);
		return render == null ? null : render.GetTText("txt/wordTxt").text;
	}

	/// <summary>
	/// Another player's chat connection.
	/// </summary>
	class ChatClient : System.IDisposable
	{
		readonly Player _player;
		readonly JFSocket<CSChatInfo> _socket = new JFSocket<CSChatInfo>();

		public ChatClient(Player player)
		{
			_player = player;
			_socket.Connect("127.0.0.1", GameConfig.CHAT_PORT);
			Game.Until(() => _socket.isConnected);
		}

		public void Say(string word, int chatType = 1)
		{
			CSChatInfo req = new CSChatInfo { id = _player.Uin, cmd = ChatCmdID.ReqChatSay, req_chatsay = new CmdReqChatSay { chat_type = chatType, word = word } };
			MemoryStream stream = new MemoryStream();
			Serializer.Serialize(stream, req);
			stream.Position = 0;
			_socket.SendMessage(stream, new HeadStruct { frame_command = (uint)ChatCmdID.ReqChatSay, frame_id = (uint)_player.Uin });
			Game.Frames(0.05);
		}

		public void Dispose()
		{
			_socket.Closed();
		}
	}
}
