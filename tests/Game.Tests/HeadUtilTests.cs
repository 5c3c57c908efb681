/*
 * Checks that HeadUtil turns a HeadStruct into a 48-byte big-endian header and that parsing those
 * bytes gives back an equal struct.
 */
using Xunit;

public class HeadUtilTests
{
	[Fact]
	public void HeaderIs48BigEndianBytesAndReadsBack()
	{
		var head = new HeadStruct { frame_length = 60, frame_command = 30002, frame_id = 7, send_service_id = 0x0102, transaction_id = 3, client_use_count = 0xA0B0C0D0 };
		byte[] bytes = new HeadUtil().getHeadBytes(head);
		Assert.Equal(48, bytes.Length);
		Assert.Equal(new byte[] { 0, 0, 0, 60 }, bytes[0..4]);
		// send_service_id 0x0102 lands at bytes 18-19, high byte first.
		Assert.Equal(new byte[] { 1, 2 }, bytes[18..20]);
		Assert.Equal(new byte[] { 0xA0, 0xB0, 0xC0, 0xD0 }, bytes[44..48]);
		HeadStruct back = new HeadUtil().getHeadStruct(bytes);
		Assert.Equal(head, back);
	}
}
