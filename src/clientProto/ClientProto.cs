/*
 * Declares two protobuf-net contracts with no behaviour. VersionData holds sourceVer, updatingVer
 * and a repeated fileList of strings, and UserData holds name, pwd, id, loginType and autoLogin.
 * The ProtoMember tags fix the wire layout, and each class keeps an extension store for unknown
 * tags.
 */
#pragma warning disable 414, 1591

using System;
using ProtoBuf;
using System.ComponentModel;
using System.Collections.Generic;
namespace clientProto{
	[Serializable, ProtoContract(Name="VersionData")]
	public class VersionData : IExtensible
	{
		public VersionData() {}
		
		/// <summary>
		/// Both version strings start as "0.0.9" and declare the same DefaultValue, so a value
		/// equal to "0.0.9" is not written and a reader that finds no tag 1 or 2 gets "0.0.9".
		/// Unlike the strings in UserData, an empty string here is written.
		/// </summary>
		private string _sourceVer = "0.0.9";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="sourceVer", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("0.0.9")]
		public string sourceVer
		{
			get { return _sourceVer; }
			set { _sourceVer = value; }
		}
		private string _updatingVer = "0.0.9";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="updatingVer", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("0.0.9")]
		public string updatingVer
		{
			get { return _updatingVer; }
			set { _updatingVer = value; }
		}
		/// <summary>
		/// This is a get-only list, so reading appends each tag-3 string and reusing an instance
		/// accumulates entries.
		/// </summary>
		private readonly List<string> _fileList = new List<string>();
		[global::ProtoBuf.ProtoMember(3, Name="fileList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> fileList
		{
			get { return _fileList; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="UserData")]
	public class UserData : IExtensible
	{
		public UserData() {}
		
		private string _name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private string _pwd = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="pwd", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
		public string pwd
		{
			get { return _pwd; }
			set { _pwd = value; }
		}
		private int _id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _loginType;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="loginType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int loginType
		{
			get { return _loginType; }
			set { _loginType = value; }
		}
		/// <summary>
		/// autoLogin starts at 1 with a matching DefaultValue(1), so 1 is omitted on write and an
		/// absent tag 5 reads as 1. A value of 0 is written explicitly, as one byte after key 0x28.
		/// </summary>
		private int _autoLogin = 1;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="autoLogin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(1)]
		public int autoLogin
		{
			get { return _autoLogin; }
			set { _autoLogin = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
#pragma warning restore 414, 1591
