/*
 * Hashes text with MD5 into lowercase hex.
 */
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Auto_Golike.VHelper;

public static class Md5
{
	public static string Encrypt(string text)
	{
		using MD5 md5 = MD5.Create();
		return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
	}
}
