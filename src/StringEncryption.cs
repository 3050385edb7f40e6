using System;
using System.Text;

namespace Tribes
{
	/// <summary>
	/// Encodes the lines of HallOfFame.txt: each entry becomes one line of Base64 text, and
	/// DeCodeString gives the entry back.
	/// </summary>
	public class StringEncryption
	{
		public string EnCodeString(string s)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
		}

		public string DeCodeString(string s)
		{
			return Encoding.UTF8.GetString(Convert.FromBase64String(s));
		}
	}
}
