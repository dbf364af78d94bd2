// Replacement of the Unity SQLite wrapper's SQLiteDB (a connection to one database), on SQLitePCLRaw's e_sqlite3.
using System;
using System.IO;
using System.Runtime.InteropServices;
using SQLitePCL;

public class SQLiteDB
{
	internal sqlite3 handle;

	static SQLiteDB()
	{
		Batteries_V2.Init();
	}

	// Opens the file at path, creating it when missing, as sqlite3_open does.
	public void Open(string path)
	{
		Check(raw.sqlite3_open(path, out handle));
	}

	// Opens a copy of the whole stream in memory; nothing is written to disk. The name is the
	// wrapper's label for the stream.
	public void OpenStream(string name, Stream stream)
	{
		MemoryStream copy = new MemoryStream();
		stream.Position = 0;
		stream.CopyTo(copy);
		byte[] bytes = copy.ToArray();
		Check(raw.sqlite3_open(":memory:", out handle));
		// An empty stream is an empty database, as an empty file is.
		int size = Math.Max(bytes.Length, 1);
		IntPtr data = raw.sqlite3_malloc64(size);
		Marshal.Copy(bytes, 0, data, bytes.Length);
		Check(raw.sqlite3_deserialize(handle, "main", data, bytes.Length, size,
			raw.SQLITE_DESERIALIZE_FREEONCLOSE | raw.SQLITE_DESERIALIZE_RESIZEABLE));
	}

	public void Close()
	{
		if (handle != null)
		{
			handle.Dispose();
			handle = null;
		}
	}

	internal void Check(int rc)
	{
		if (rc != raw.SQLITE_OK)
		{
			throw new Exception("SQLite error " + rc + ": " + raw.sqlite3_errmsg(handle).utf8_to_string());
		}
	}
}
