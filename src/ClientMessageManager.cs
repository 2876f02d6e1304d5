using System.Collections.Generic;
using protocol;

/// <summary>
/// The game logs the house message window pages through: one book a kind, each holding the logs
/// by id from start_id to max_id; the next page of a kind is asked from the server.
/// </summary>
public class ClientMessageManager
{
	public class MessageBook
	{
		public int start_id;
		public int max_id = -1;
		public byte pageno;
		public Dictionary<int, PtCntUserGameLogInfo> message_list = new Dictionary<int, PtCntUserGameLogInfo>();
	}

	public static ClientMessageManager instance = new ClientMessageManager();

	public MessageBook Message_Message = new MessageBook();
	public MessageBook Event_Message = new MessageBook();
	public MessageBook Record_Message = new MessageBook();
	public MessageBook Consume_Message = new MessageBook();
	public MessageBook Mate_Message = new MessageBook();
	public MessageBook Steal_Message = new MessageBook();

	public bool Message_IsExistDictInfo(int id) { return Message_Message.message_list.ContainsKey(id); }
	public bool Event_IsExistDictInfo(int id) { return Event_Message.message_list.ContainsKey(id); }
	public bool Record_IsExistDictInfo(int id) { return Record_Message.message_list.ContainsKey(id); }
	public bool Consume_IsExistDictInfo(int id) { return Consume_Message.message_list.ContainsKey(id); }
	public bool Mate_IsExistDictInfo(int id) { return Mate_Message.message_list.ContainsKey(id); }
	public bool Steal_IsExistDictInfo(int id) { return Steal_Message.message_list.ContainsKey(id); }

	private MessageBook Book(EnumGameLogType type)
	{
		switch (type)
		{
		case EnumGameLogType.EGLT_CommentMe:
			return Message_Message;
		case EnumGameLogType.EGLT_Event:
			return Event_Message;
		case EnumGameLogType.EGLT_SelfRec:
			return Record_Message;
		case EnumGameLogType.EGLT_Expense:
			return Consume_Message;
		default:
			return Mate_Message;
		}
	}

	/// <summary>
	/// Asks the server for the next page of this kind of log.
	/// </summary>
	public void MessageApplyToServer(EnumGameLogType type)
	{
		MessageBook book = Book(type);
		NetControl.instance.netbase.GetMyGameLogList(type, book.pageno);
		book.pageno++;
	}

	/// <summary>
	/// A page of logs from the server: each takes the next id of its kind's book; robberies among the
	/// events fill the steal book as well.
	/// </summary>
	public void AddLogs(EnumGameLogType type, PtCntUserGameLogList logs)
	{
		foreach (PtCntUserGameLogInfo log in logs)
		{
			Add(Book(type), log);
			if (type == EnumGameLogType.EGLT_Event && (log.LogContext == EnumGameLogContext.EGLC_Robed || log.LogContext == EnumGameLogContext.EGLC_TakeGold))
				Add(Steal_Message, log);
		}
	}

	private static void Add(MessageBook book, PtCntUserGameLogInfo log)
	{
		book.message_list[++book.max_id] = log;
	}

	/// <summary>
	/// Starts the books over and asks for the first page of each kind the message window's tabs show.
	/// </summary>
	public static void ApplyFirstPages()
	{
		instance = new ClientMessageManager();
		instance.MessageApplyToServer(EnumGameLogType.EGLT_Event);
		instance.MessageApplyToServer(EnumGameLogType.EGLT_Expense);
		instance.MessageApplyToServer(EnumGameLogType.EGLT_RelationShip);
	}

	public void ReSetCMM()
	{
		instance = new ClientMessageManager();
	}
}
