/*
 * Declares the protobuf-net contracts for chat messages. CmdRspChat carries chat_type,
 * begin_index, end_index, a repeated chat.ChatInfo list, is_end and param. CmdReqChatSay carries
 * text in word, CmdRspNoticeChat carries one chat.ChatInfo, and CmdReqHeartBeat carries one int.
 * CSChatInfo wraps an id, a chat.ChatCmdID and a result around optional slots for these bodies and
 * for chat.CmdReqChat. The classes hold no logic, so the ProtoMember tag numbers alone fix the
 * wire layout: renaming a property leaves peers unaffected, while renumbering a tag breaks them.
 * Each class keeps an extension store so that unknown tags survive a read and rewrite.
 */
#pragma warning disable 414, 1591

using System;
using ProtoBuf;
using System.ComponentModel;
using System.Collections.Generic;
namespace chat{
	[Serializable, ProtoContract(Name="CmdRspChat")]
	public class CmdRspChat : IExtensible
	{
		/// <summary>
		/// The parameterless constructor lets the deserializer create the instance before it
		/// assigns fields from the stream.
		/// </summary>
		public CmdRspChat() {}
		
		private int _chat_type;
		/// <summary>
		/// TwosComplement writes a plain varint under key byte 0x08 (tag 1, wire type 0), so 5
		/// takes one byte, but -1 is sign-extended to ten bytes because no ZigZag step is applied.
		/// A chat_type of 0 equals the DefaultValue and is not written, and a reader that finds no
		/// tag 1 keeps 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="chat_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int chat_type
		{
			get { return _chat_type; }
			set { _chat_type = value; }
		}
		private int _begin_index;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="begin_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int begin_index
		{
			get { return _begin_index; }
			set { _begin_index = value; }
		}
		private int _end_index;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="end_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int end_index
		{
			get { return _end_index; }
			set { _end_index = value; }
		}
		/// <summary>
		/// The list has no setter, so deserialization appends each repeated tag-4 entry to it.
		/// Merging into an instance that already holds entries adds to them, and an empty list
		/// writes nothing.
		/// </summary>
		private readonly List<chat.ChatInfo> _chat_info = new List<chat.ChatInfo>();
		[global::ProtoBuf.ProtoMember(4, Name="chat_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<chat.ChatInfo> chat_info
		{
			get { return _chat_info; }
		}
		
		private int _is_end;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="is_end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int is_end
		{
			get { return _is_end; }
			set { _is_end = value; }
		}
		private int _param;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int param
		{
			get { return _param; }
			set { _param = value; }
		}
		/// <summary>
		/// Stores tags this class does not declare so that unknown fields read in are written back
		/// out. Extensible.GetExtensionObject creates the store only when createIfMissing is true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="CmdReqChatSay")]
	public class CmdReqChatSay : IExtensible
	{
		public CmdReqChatSay() {}
		
		private int _chat_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="chat_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int chat_type
		{
			get { return _chat_type; }
			set { _chat_type = value; }
		}
		/// <summary>
		/// The initializer and DefaultValue are both empty and must stay equal. An empty word is
		/// skipped on write and restored by the initializer on read, but if the two differed, a
		/// value equal to DefaultValue would be dropped and come back as the initializer.
		/// </summary>
		private string _word = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="word", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
		public string word
		{
			get { return _word; }
			set { _word = value; }
		}
		private int _param;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int param
		{
			get { return _param; }
			set { _param = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="CmdRspNoticeChat")]
	public class CmdRspNoticeChat : IExtensible
	{
		public CmdRspNoticeChat() {}
		
		private int _chat_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="chat_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int chat_type
		{
			get { return _chat_type; }
			set { _chat_type = value; }
		}
		/// <summary>
		/// The nested message goes under key byte 0x12 (tag 2, length-delimited). A null chat_info
		/// writes nothing, so a notice may arrive without an entry.
		/// </summary>
		private chat.ChatInfo _chat_info = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="chat_info", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
		public chat.ChatInfo chat_info
		{
			get { return _chat_info; }
			set { _chat_info = value; }
		}
		private int _param;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int param
		{
			get { return _param; }
			set { _param = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="CmdReqHeartBeat")]
	public class CmdReqHeartBeat : IExtensible
	{
		public CmdReqHeartBeat() {}
		
		/// <summary>
		/// With revert at 0, the whole heartbeat serializes to zero bytes.
		/// </summary>
		private int _revert;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="revert", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int revert
		{
			get { return _revert; }
			set { _revert = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Nothing here ties cmd to one body or stops several of tags 4 to 8 from being set. Each
	/// assigned body is written, and the pairing is left to the code that fills and reads the
	/// envelope.
	/// </summary>
	[Serializable, ProtoContract(Name="CSChatInfo")]
	public class CSChatInfo : IExtensible
	{
		public CSChatInfo() {}
		
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// The initializer and DefaultValue both use ChatCmdID.ReqChatBegin, so that command is
		/// omitted on write and an absent tag 2 reads back as ReqChatBegin.
		/// </summary>
		private chat.ChatCmdID _cmd = ChatCmdID.ReqChatBegin;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(ChatCmdID.ReqChatBegin)]
		public chat.ChatCmdID cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		private int _result;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}
		private chat.CmdReqChat _req_chat = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="req_chat", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
		public chat.CmdReqChat req_chat
		{
			get { return _req_chat; }
			set { _req_chat = value; }
		}
		private chat.CmdRspChat _rsp_chat = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="rsp_chat", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
		public chat.CmdRspChat rsp_chat
		{
			get { return _rsp_chat; }
			set { _rsp_chat = value; }
		}
		private chat.CmdReqChatSay _req_chatsay = null;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="req_chatsay", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
		public chat.CmdReqChatSay req_chatsay
		{
			get { return _req_chatsay; }
			set { _req_chatsay = value; }
		}
		private chat.CmdRspNoticeChat _rsp_noticechat = null;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="rsp_noticechat", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
		public chat.CmdRspNoticeChat rsp_noticechat
		{
			get { return _rsp_noticechat; }
			set { _rsp_noticechat = value; }
		}
		private chat.CmdReqHeartBeat _req_heart = null;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="req_heart", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
		public chat.CmdReqHeartBeat req_heart
		{
			get { return _req_heart; }
			set { _req_heart = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
#pragma warning restore 414, 1591
