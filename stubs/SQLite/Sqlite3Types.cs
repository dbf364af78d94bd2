// Stands in for the rest of the C# port of SQLite (Community.CsharpSqlite): the nested types that src/Community/CsharpSqlite/Sqlite3.cs names, empty.
namespace Community.CsharpSqlite
{
  public partial class Sqlite3
  {
    /// <summary>
    /// These types are empty here, while the C# port of SQLite gives them fields and
    /// WherePlan.Clear resets those fields.
    /// </summary>
    public class sqlite3 { }
    public class sqlite3_api_routines { }
    public class sqlite3_context { }
    public class sqlite3_file { }
    public class sqlite3_index_info { }
    public class sqlite3_mem_methods { }
    public class sqlite3_mutex { }
    public class sqlite3_mutex_methods { }
    public class sqlite3_pcache_methods { }
    public class sqlite3_vfs { }
    public class sqlite3_vtab { }
    public class sqlite3_vtab_cursor { }
    public class Btree { }
    public class codec_ctx { }
    public class Expr { }
    public class IdList { }
    public class Mem { }
    public class MemPage { }
    public class NameContext { }
    public class Parse { }
    public class PCache1 { }
    public class PgHdr { }
    public class Schema { }
    public class Select { }
    public class Table { }
    public class Token { }
    public class Vdbe { }
    public class VTable { }

    public class WherePlan
    {
      public void Clear() { }
    }
  }
}
