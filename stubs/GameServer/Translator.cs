// Stand-in for the translator the game's chat uses (the access-token service and the Detect and
// Translate calls), answered on the server stand-in's HTTP port.
using System;
using System.Collections.Generic;
using System.Net;
using System.Security;

namespace GameServer
{
	/// <summary>
	/// Plain answers made from the request: TOKEN gives an access token (JSON, as AdmAuthentication
	/// reads it) named after the form's client_id; DETECT calls a text "zh-CHS" when it holds a CJK
	/// character, "ar" when it holds an Arabic one, else "en"; TRANSLATE gives the text behind its
	/// target code, "[to] text". Both answer one XML string element, as TranslateRequest reads it.
	/// </summary>
	internal static class Translator
	{
		public const string TOKEN = "translator/token";
		public const string DETECT = "translator/Detect";
		public const string TRANSLATE = "translator/Translate";
		/// <summary>
		/// Seconds a token lasts; AdmAuthentication asks again 30 seconds before.
		/// </summary>
		private const int TOKEN_SECONDS = 600;

		/// <summary>
		/// The answer to path with these query or form fields, and its content type; null when path
		/// is none of the translator's.
		/// </summary>
		public static string Answer(string path, Dictionary<string, string> fields, out string type)
		{
			type = "text/xml; charset=utf-8";
			string text;
			fields.TryGetValue("text", out text);
			switch (path)
			{
				case TOKEN:
					type = "application/json; charset=utf-8";
					string client;
					fields.TryGetValue("client_id", out client);
					return "{\"access_token\":\"token-" + (client ?? string.Empty) + "\",\"token_type\":\"bearer\",\"expires_in\":\""
						+ TOKEN_SECONDS + "\",\"scope\":\"" + (fields.ContainsKey("scope") ? fields["scope"] : string.Empty) + "\"}";
				case DETECT:
					return xmlString(detect(text ?? string.Empty));
				case TRANSLATE:
					string to;
					fields.TryGetValue("to", out to);
					return xmlString("[" + to + "] " + text);
				default:
					return null;
			}
		}

		/// <summary>
		/// The fields of a query string or a url-encoded form body.
		/// </summary>
		public static Dictionary<string, string> Fields(string encoded)
		{
			Dictionary<string, string> fields = new Dictionary<string, string>();
			foreach (string pair in encoded.Split('&'))
			{
				int eq = pair.IndexOf('=');
				if (eq > 0)
				{
					fields[WebUtility.UrlDecode(pair.Substring(0, eq))] = WebUtility.UrlDecode(pair.Substring(eq + 1));
				}
			}
			return fields;
		}

		private static string detect(string text)
		{
			foreach (char ch in text)
			{
				if (ch >= '\u4e00' && ch <= '\u9fff')
				{
					return "zh-CHS";
				}
				if (ch >= '\u0600' && ch <= '\u06ff')
				{
					return "ar";
				}
			}
			return "en";
		}

		private static string xmlString(string value)
		{
			return "<string xmlns=\"http://schemas.microsoft.com/2003/10/Serialization/\">" + SecurityElement.Escape(value) + "</string>";
		}
	}
}
