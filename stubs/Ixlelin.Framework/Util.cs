// Replacement of the maker's Ixlelin.Framework.Util, written from its callers.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Text;
using System.Web;

namespace Ixlelin.Framework.Util
{
	public static class Util
	{
		public static bool IsNullOrEmpty(string cValue)
		{
			return string.IsNullOrEmpty(cValue);
		}

		/// <summary>
		/// Zero is empty.
		/// </summary>
		public static bool IsNullOrEmpty(decimal nValue)
		{
			return nValue == 0;
		}
	}

	/// <summary>
	/// Reads "key=value" items joined by Separator, each item base64 when DecodeBase64.
	/// </summary>
	public class Spliter
	{
		private string _TEXT;
		private char _Separator = '|';
		private char _Separatorb = '=';
		private bool _DecodeBase64 = false;
		private Dictionary<string, string> _VALUES = new Dictionary<string, string>();

		public Spliter(string cText)
		{
			_TEXT = cText ?? "";
		}

		public char Separator
		{
			get { return _Separator; }
			set { _Separator = value; }
		}

		public char Separatorb
		{
			get { return _Separatorb; }
			set { _Separatorb = value; }
		}

		public bool DecodeBase64
		{
			get { return _DecodeBase64; }
			set { _DecodeBase64 = value; }
		}

		public void Split()
		{
			_VALUES.Clear();
			foreach (string cItem in _TEXT.Split(_Separator))
			{
				string cPair = _DecodeBase64 ? ZZGeneral.Base64Decoder(cItem) : cItem;
				int i = cPair.IndexOf(_Separatorb);
				if (i > 0)
				{
					_VALUES[cPair.Substring(0, i)] = cPair.Substring(i + 1);
				}
			}
		}

		public string this[string cKey]
		{
			get
			{
				string cValue;
				return _VALUES.TryGetValue(cKey, out cValue) ? cValue : "";
			}
		}
	}

	public static class ZZGeneral
	{
		public static string Base64Encoder(string cText)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText ?? ""));
		}

		internal static string Base64Decoder(string cText)
		{
			try
			{
				return Encoding.UTF8.GetString(Convert.FromBase64String(cText));
			}
			catch (FormatException)
			{
				return "";
			}
		}

		/// <summary>
		/// The current request's posted or queried value, "" when none.
		/// </summary>
		public static string XRequest(string cName)
		{
			return Ixlelin.Framework.UI.Window.Posted(HttpContext.Current, cName) ?? "";
		}

		/// <summary>
		/// The database that the site's configuration names (appSettings DbName).
		/// </summary>
		public static string DbName()
		{
			return ConfigurationManager.AppSettings["DbName"] ?? "";
		}
	}
}
