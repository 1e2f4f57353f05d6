using jalnoVex.CleartextTransUtils;
using Xunit;

namespace tests
{
	public class CleartextTransTests
	{
		[Fact]
		public void FromBase64StrGivesBackWhatToBase64StrMade()
		{
			// Mixing Chinese and ASCII makes the round trip cover multibyte characters.
			Assert.Equal("密码 pass 中文", CleartextTrans.FromBase64Str(CleartextTrans.ToBase64Str("密码 pass 中文")));
		}

		[Fact]
		public void DecodeUndoesEncode()
		{
			int[] encoded = CleartextTrans.Encode(new[] { 10, 20, 30 });
			// Pins the exact encoding, not just the round trip.
			Assert.Equal(new[] { 10, 19, 28 }, encoded);
			Assert.Equal(new[] { 10, 20, 30 }, CleartextTrans.Decode(encoded));
		}
	}
}
