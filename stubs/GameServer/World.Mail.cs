// Stand-in for the game's server: the mailboxes of the world's players.
using data;

namespace GameServer
{
	public partial class World
	{
		/// <summary>
		/// Files a report (battle, spy, missile ...) in the player's report box, as the server does
		/// after a fight: wordId is its row of conf_message_c, param fills that row's #n# marks, desc
		/// is what opening it shows (desc.type picks the report view).
		/// </summary>
		public Mail FileReport(int uin, int wordId, MailDesc desc, params string[] param)
		{
			lock (this)
			{
				return FindPlayer(uin).FileMail(Player.REPORTS, 0, wordId, param, desc);
			}
		}

		/// <summary>
		/// Files a mail from the player fromUin in the inbox of toUin, as ReqSendMail does.
		/// </summary>
		public Mail SendMail(int fromUin, int toUin, string title, string content)
		{
			lock (this)
			{
				return FindPlayer(toUin).FileMail(Player.INBOX, fromUin, 0, new string[] { title, content }, null);
			}
		}
	}
}
