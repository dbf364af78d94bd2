// Replacement of the Unity SQLite wrapper's SQLiteQuery (one prepared statement), on SQLitePCLRaw's e_sqlite3.
using System;
using System.Collections.Generic;
using SQLitePCL;

public class SQLiteQuery
{
	SQLiteDB db;
	sqlite3_stmt stmt;
	int bound;
	// Result column names, matched without case as SQLite matches them.
	Dictionary<string, int> columns = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

	public SQLiteQuery(SQLiteDB db, string sql)
	{
		this.db = db;
		int rc = raw.sqlite3_prepare_v2(db.handle, sql, out stmt);
		if (rc != raw.SQLITE_OK)
		{
			stmt.Dispose();
			db.Check(rc);
		}
		int n = raw.sqlite3_column_count(stmt);
		for (int i = 0; i < n; i++)
		{
			string name = raw.sqlite3_column_name(stmt, i).utf8_to_string();
			if (!columns.ContainsKey(name))
			{
				columns[name] = i;
			}
		}
	}

	// Binds the next ? of the statement, in order.
	public void Bind(int value)
	{
		db.Check(raw.sqlite3_bind_int(stmt, ++bound, value));
	}

	public void Bind(string value)
	{
		bound++;
		db.Check(value == null ? raw.sqlite3_bind_null(stmt, bound) : raw.sqlite3_bind_text(stmt, bound, value));
	}

	// Runs the statement to its next row: true while there is a row to read.
	public bool Step()
	{
		int rc = raw.sqlite3_step(stmt);
		if (rc == raw.SQLITE_ROW)
		{
			return true;
		}
		if (rc != raw.SQLITE_DONE)
		{
			db.Check(rc);
		}
		return false;
	}

	public int GetInteger(string column)
	{
		return raw.sqlite3_column_int(stmt, Column(column));
	}

	public double GetDouble(string column)
	{
		return raw.sqlite3_column_double(stmt, Column(column));
	}

	// A NULL value reads as null.
	public string GetString(string column)
	{
		int i = Column(column);
		if (raw.sqlite3_column_type(stmt, i) == raw.SQLITE_NULL)
		{
			return null;
		}
		return raw.sqlite3_column_text(stmt, i).utf8_to_string();
	}

	public void Release()
	{
		stmt.Dispose();
	}

	int Column(string name)
	{
		int i;
		if (!columns.TryGetValue(name, out i))
		{
			throw new Exception("SQLiteQuery: no column " + name);
		}
		return i;
	}
}
