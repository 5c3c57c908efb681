using System;

/// <summary>
/// The 48-byte socket packet header, field by field in wire order (see HeadUtil): four uint,
/// six ushort, then five uint, all big-endian on the wire.
/// </summary>
public struct HeadStruct
{
	public uint frame_length;
	public uint frame_option;
	public uint frame_command;
	public uint frame_id;

	public ushort send_service_type;
	public ushort send_service_id;
	public ushort recv_service_type;
	public ushort recv_service_id;
	public ushort proxy_service_type;
	public ushort proxy_service_id;

	public uint transaction_id;
	public uint session_id;
	public uint send_ip_address;
	public uint client_inst_id;
	public uint client_use_count;
}
