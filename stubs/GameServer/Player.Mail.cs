// Stand-in for the game's server: a player's mailbox.
using System.Collections.Generic;
using data;

namespace GameServer
{
	/// <summary>
	/// One mail in a player's mailbox: the MailInfo the list sends, the box it is filed in (1 inbox,
	/// 2 reports, 4 notices; box 3 is every saved one) and, for a report, the MailDesc it opens with.
	/// </summary>
	public class Mail
	{
		public int Box;
		public MailInfo Info;
		public MailDesc Desc;
	}

	public partial class Player
	{
		public const int INBOX = 1;
		public const int REPORTS = 2;
		public const int SAVED = 3;
		public const int NOTICES = 4;

		/// <summary>
		/// The player's mails, oldest first; a mail's inst_id (and its index) is its number in this
		/// player's mailbox.
		/// </summary>
		public readonly List<Mail> Mails = new List<Mail>();
		private int _lastMailId;

		/// <summary>
		/// The mails of one box (box 3: the saved ones), oldest first.
		/// </summary>
		public List<Mail> MailBox(int box)
		{
			return Mails.FindAll(m => box == SAVED ? m.Info.save_flag == 1 : m.Box == box);
		}

		public Mail FindMail(int instId)
		{
			return Mails.Find(m => m.Info.inst_id == instId);
		}

		/// <summary>
		/// Files a mail in a box and counts it in db_mail, the counts the client's badges read.
		/// </summary>
		public Mail FileMail(int box, int fromUin, int wordId, IEnumerable<string> param, MailDesc desc)
		{
			Mail m = new Mail();
			m.Box = box;
			m.Desc = desc;
			m.Info = new MailInfo();
			m.Info.inst_id = ++_lastMailId;
			m.Info.index = m.Info.inst_id;
			m.Info.from_uin = fromUin;
			m.Info.to_uin = Uin;
			m.Info.word_id = wordId;
			m.Info.param.AddRange(param);
			m.Info.create_time = World.Now;
			Mails.Add(m);
			CountMail();
			return m;
		}

		/// <summary>
		/// Sets db_mail from the mailbox: total_num mails in each box, recv_num of them read.
		/// </summary>
		public void CountMail()
		{
			DBMail d = UserData.db_mail;
			count(d.c2c_info, INBOX);
			count(d.report_info, REPORTS);
			count(d.save_info, SAVED);
			count(d.self_info, NOTICES);
		}

		private void count(DBMailList list, int box)
		{
			List<Mail> mails = MailBox(box);
			list.total_num = mails.Count;
			list.recv_num = mails.FindAll(m => m.Info.read_flag == 1 || box == SAVED).Count;
		}
	}
}
