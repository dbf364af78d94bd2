using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The game server's addresses and signing key, read from GAME_SERVER_URL (default
/// http://127.0.0.1:5180/) and GAME_SERVER_KEY (default empty) when used.
/// </summary>
public static class ServerUrl
{
	public static string accountID = "";
	// Clock offset to the server; nothing sets it.
	public static int delideltaTime = 0;

	public static string base_url {
		get {
			string url = Environment.GetEnvironmentVariable ("GAME_SERVER_URL");
			if (string.IsNullOrEmpty (url)) {
				url = "http://127.0.0.1:5180/";
			}
			return url.EndsWith ("/") ? url : url + "/";
		}
	}

	public static string key {
		get { return Environment.GetEnvironmentVariable ("GAME_SERVER_KEY") ?? ""; }
	}

	// Paths after base_url; the callers append "TableName=…" or "AccountName=…".
	public static string set_save_date { get { return "set_save_date?"; } }
	public static string get_save_date { get { return "get_save_date?"; } }
	public static string createrole { get { return "createrole?"; } }

	// Whole URLs; the callers append "AccountID=…", "tag=…" or "id=…".
	public static string get_rank { get { return base_url + "get_rank?"; } }
	public static string statistic_user_info { get { return base_url + "statistic_user_info?"; } }
	public static string static_cd_key { get { return base_url + "static_cd_key?"; } }

	// Unix seconds.
	public static int ConvertDateTimeInt (DateTime time)
	{
		return (int)(time.ToUniversalTime () - new DateTime (1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
	}

	// The MD5 of the text given, as lower-case hex.
	public static string GetMD5Hash (string text)
	{
		using (MD5 md5 = MD5.Create ()) {
			byte[] hash = md5.ComputeHash (Encoding.UTF8.GetBytes (text));
			StringBuilder sb = new StringBuilder ();
			foreach (byte b in hash) {
				sb.Append (b.ToString ("x2"));
			}
			return sb.ToString ();
		}
	}
}
