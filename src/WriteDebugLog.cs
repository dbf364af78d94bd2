using UnityEngine;
using System.IO;
using System;

/// <summary>
/// Writes debug lines to a log file on external storage, and only while isTest is true.
/// </summary>
public class WriteDebugLog
{
	
	static public bool isTest = true;
	
	static private string path = string.Empty;
	
	static private string androidPath = string.Empty;
	
	static public void debuglog(string text) {
		Debug.Log(text);
	}
	
	static public void Log(string text)
	{
		if(!isTest)return;
		
		DateTime nowTime = DateTime.Now;
		
		string prefix = "["+nowTime.ToString("yyyy-MM-dd HH:mm:ss")+"] ";
		
		try
		{
			if(androidPath==string.Empty)
			{
				string[] rootPath = new string[]{"/storage/sdcard0/ ", "/mnt/sdcard/", "/mnt/sdcard2/", "/mnt/sdcard_ext/"};
				// The loop has no break, so the last root that exists is used.
				for(int i=0;i<rootPath.Length;i++)
				{
					if(!Directory.Exists(rootPath[i]))continue;
					androidPath = rootPath[i];
				}
				// Nothing is cached when no root is found, so the search runs again on the next
				// call.
				if(androidPath==string.Empty)return;
				androidPath += "yougulog/";
				if(!Directory.Exists(androidPath))
				Directory.CreateDirectory(androidPath);
			}
			
			StreamWriter sr;
			if (!File.Exists(androidPath + "pigbrolog.txt"))
			{
				// A new file begins with a "Hello" line before the first entry.
				sr = File.CreateText(androidPath + "pigbrolog.txt");
				sr.WriteLine("Hello");
			}
			else
			{
				sr = File.AppendText(androidPath + "pigbrolog.txt");
			}
			if (sr != null)
			{
				sr.WriteLine(prefix+text);
				sr.Close();
				sr.Dispose();
			}
			
			if (File.Exists(androidPath + "pigbrolog.txt"))
			{
				FileInfo t = new FileInfo(androidPath + "pigbrolog.txt");
				// Once the file passes 2 MiB (2,097,152 bytes) it is deleted, and the next call
				// starts a new one.
				if(t.Length > 2*1024*1024)
				{
					File.Delete(androidPath + "pigbrolog.txt");
				}
			}
		}
		catch (Exception)
		{
			
		}
	}
}
