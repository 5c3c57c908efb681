/*
 * Converts a fixed 48-byte packet header to and from its struct form, using big-endian byte order.
 * Both directions walk the fields in the same order with a shared cursor, dex: four uints, then
 * six ushorts, then five uints, which is 16 + 12 + 20 = 48 bytes. getHeadBytes writes into a fresh
 * buffer, and getHeadStruct reads from the array it is given.
 */
using UnityEngine;
using System;

public class HeadUtil {
	/// <summary>
	/// res and dex are shared by all calls, so one instance must not build or parse headers on two
	/// threads at once. Each public method resets dex before it starts.
	/// </summary>
	byte[] res;
	int dex;
	/// <summary>
	/// socket包头类构造相关方法
	/// </summary>
	public HeadUtil()
	{
	}

	/// <summary>
	/// 将包头对象转换成字节数组
	/// </summary>
	public byte[] getHeadBytes(HeadStruct s)
	{
		// A new buffer is made for each call, so an array returned earlier is never overwritten.
		res = new byte[48];
		dex = 0;
		compose(s.frame_length);
		compose(s.frame_option);
		compose(s.frame_command);
		compose(s.frame_id);
		compose(s.send_service_type);
		compose(s.send_service_id);
		compose(s.recv_service_type);
		compose(s.recv_service_id);
		compose(s.proxy_service_type);
		compose(s.proxy_service_id);
		compose(s.transaction_id);
		compose(s.session_id);
		compose(s.send_ip_address);
		compose(s.client_inst_id);
		compose(s.client_use_count);
		return res;
	}

	/// <summary>
	/// 将字节数组转换成包头类
	/// </summary>
	public HeadStruct getHeadStruct(byte[] bytes)
	{
		dex = 0;
		// Object initializer assignments run in the order written, which keeps each field lined up
		// with the cursor. The input needs at least 48 bytes, or Array.Copy throws.
		return new HeadStruct(){
			frame_length = unCompose<uint>(bytes),
			frame_option = unCompose<uint>(bytes),
			frame_command = unCompose<uint>(bytes),
			frame_id = unCompose<uint>(bytes),
			
			send_service_type = unCompose<ushort>(bytes),
			send_service_id = unCompose<ushort>(bytes),
			recv_service_type = unCompose<ushort>(bytes),
			recv_service_id = unCompose<ushort>(bytes),
			proxy_service_type = unCompose<ushort>(bytes),
			proxy_service_id = unCompose<ushort>(bytes),
			
			transaction_id = unCompose<uint>(bytes),
			session_id = unCompose<uint>(bytes),
			send_ip_address = unCompose<uint>(bytes),
			client_inst_id = unCompose<uint>(bytes),
			client_use_count = unCompose<uint>(bytes)};
	}

	/// <summary>
	/// 释放字节转换int或short
	/// </summary>
	T unCompose<T>(byte[] bytes)
	{
		T t;
		// Only UInt16 takes the 2-byte path. Any other T is read as 4 bytes with ToUInt32 and then
		// converted to T.
		if (typeof(T) == typeof(UInt16))
		{
			byte[] valueByteArray = new byte[2];
			Array.Copy(bytes, dex, valueByteArray, 0, 2);
			// The wire order is big-endian, so on little-endian hosts the bytes are reversed
			// before conversion. For example, bytes 00 01 read as a ushort give 1.
			if (BitConverter.IsLittleEndian) 
			{
				Array.Reverse(valueByteArray);
			}
			t = (T)Convert.ChangeType(BitConverter.ToUInt16(valueByteArray, 0),typeof(T));
			dex += 2;
		}
		else
		{
			byte[] valueByteArray = new byte[4];
			Array.Copy(bytes, dex, valueByteArray, 0, 4);
			if (BitConverter.IsLittleEndian) 
			{
				Array.Reverse(valueByteArray);
			}
			t = (T)Convert.ChangeType(BitConverter.ToUInt32(valueByteArray, 0),typeof(T));
			dex += 4;
		}
		return t;
	}

	/// <summary>
	/// 序列化值
	/// </summary>
	void compose(uint value)
	{
		int Length = 4;
		byte[] tempBuffer = new byte[Length];
		tempBuffer = BitConverter.GetBytes(value);
		// Reversing gives big-endian output: the uint 1 is written as 00 00 00 01.
		if (BitConverter.IsLittleEndian) {
			Array.Reverse(tempBuffer);
		}
		Array.Copy(tempBuffer, 0, res, dex, Length);
		dex += Length;
	}

	void compose(ushort value)
	{
		int Length = 2;
		byte[] tempBuffer = new byte[Length];
		tempBuffer = BitConverter.GetBytes(value);
		if (BitConverter.IsLittleEndian) {
			Array.Reverse(tempBuffer);
		}
		Array.Copy(tempBuffer,0,res,dex,Length);
		dex +=Length;
	}
}
