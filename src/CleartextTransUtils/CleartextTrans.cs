using System;
using System.Text;

namespace jalnoVex.CleartextTransUtils
{
	public class CleartextTrans
	{

		/// <summary>
		/// 对照Base64编码表，将字符串编码为OK的Base64字符串
		/// </summary>
		public static string ToBase64Str(string Str)
		{
			// Encodes the UTF-8 bytes of the string, so non-ASCII text round-trips through
			// FromBase64Str.
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(Str));
		}





		/// <summary>
		/// 对照Base64编码表，将Base64字符串表示的编码还原为原始明文字符串
		/// </summary>
		public static string FromBase64Str(string Str)
		{
			// Throws FormatException when the input is not valid Base64.
			return Encoding.UTF8.GetString(Convert.FromBase64String(Str));
		}










		/// <summary>
		/// 对文本中的每个字符减去其位置序号，然后再或一下，达到加密的目的
		/// </summary>
		public static int[] Encode(int[] textArray)
		{
			for (int i = 0; i < textArray.Length; i++)
			{
				// Mutates the caller's array in place and returns that same array; e.g.
				// {100,100,100} becomes {100,99,98}.
				textArray[i] = textArray[i] - i;
				textArray[i] = textArray[i] | textArray[i];
			}
			return textArray;
		}

		/// <summary>
		/// 逆顺序进行解密
		/// </summary>
		public static int[] Decode(int[] textArray)
		{
			for (int i = 0; i < textArray.Length; i++)
			{
				textArray[i] = textArray[i] | textArray[i];
				// Adding back each position reverses Encode; e.g. {100,99,98} becomes
				// {100,100,100}.
				textArray[i] = textArray[i] + i;
			}
			return textArray;
		}
	}
}
