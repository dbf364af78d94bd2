using System;
using System.Text;
using System.Collections.Generic;

using sqlite_int64 = System.Int64;
using sqlite3_int64 = System.Int64;
using Pgno = System.UInt32;
using DbPage = Community.CsharpSqlite.Sqlite3.PgHdr;
using u8 = System.Byte;
using u32 = System.UInt32;
using i16 = System.Int16;
using Bitmask = System.UInt64;
namespace Community.CsharpSqlite
{
	public partial class Sqlite3
	{
    public partial class DbFixer
    {
    }

    /// <summary>
    /// Collects text in a StringBuilder. Nothing in this class enforces mxAlloc, so callers must
    /// check tooBig themselves.
    /// </summary>
    public class StrAccum
    {
      public sqlite3       db;      /* Optional database for lookaside.  Can be NULL */
      public StringBuilder zText;   /* The string collected so far */
      /// <summary>
      /// Zero or a negative value means no limit, because tooBig only tests a positive mxAlloc.
      /// </summary>
      public int mxAlloc;  /* Maximum allowed string length */
      public Sqlite3.Mem Context;

      /// <summary>
      /// n is only the builder's starting capacity, not a cap. The builder grows past n, and a
      /// negative n makes the StringBuilder constructor throw.
      /// </summary>
      public StrAccum( int n )
      {
        // A new accumulator has no db, no Context and mxAlloc 0, so it has no length limit until
        // mxAlloc is set.
        this.db = null;
        zText = new StringBuilder( n ); // sqlite3Malloc(n);
        mxAlloc = 0;
        Context = null;
      }

      /// <summary>
      /// Counts UTF-16 chars, not encoded bytes. "é" counts as one char here but is two bytes in
      /// UTF-8.
      /// </summary>
      public long nChar
      { // Get Length of zText String
        get
        {
          return zText.Length;
        }
      }
      /// <summary>
      /// The test is strictly greater than the limit. With mxAlloc 100, 100 chars is not too big
      /// and 101 chars is.
      /// </summary>
      public bool tooBig
      { // Return True if to Big
        get
        {
          return mxAlloc > 0 && zText.Length > mxAlloc;
        }
      }
    }

    /// <summary>
    /// A fresh instance has rc 0 and a null pzErrMsg, so a zero rc alone does not show that
    /// initialization ran.
    /// </summary>
    public class InitData
    {
      public sqlite3 db;        /* The database being initialized */
      public int iDb;           /* 0 for main database.  1 for TEMP, 2.. for ATTACHed */
      public string pzErrMsg;   /* Error message stored here */
      public int rc;            /* Result code stored here */
    }

    public class Sqlite3Config
    {
      public bool bMemstat;                     /* True to enable memory status */
      public bool bCoreMutex;                   /* True to enable core mutexing */
      public bool bFullMutex;                   /* Use mutexes for all database structures */
      public bool bOpenUri;                     /* True to interpret filenames as URIs */
      public int mxStrlen;                      /* Maximum string length */
      public int szLookaside;                   /* Default lookaside buffer size */
      public int nLookaside;                    /* Default lookaside buffer count */
      public sqlite3_mem_methods m;             /* Low-level memory allocation interface */
      public sqlite3_mutex_methods mutex;       /* Low-level mutex interface */
      public sqlite3_pcache_methods pcache;     /* Low-level page-cache interface */
      public byte[] pHeap;                      /* Heap storage space */
      public int nHeap;                         /* Size of pHeap[] */
      public int mnReq;                         /* Min request size in pHeap[] */
      public int mxReq;                         /* Max request size in pHeap[] */
      public byte[][] pScratch2;                /* Scratch memory for SCRATCH_2 */
      public byte[][] pScratch;                 /* Scratch memory */
      public int szScratch;                     /* Size of each scratch buffer */
      public int nScratch;                      /* Number of scratch buffers */
      public MemPage pPage;                     /* Page cache memory */
      public int szPage;                        /* Size of each page in pPage[] buffer */
      public int nPage;                         /* Number of pages in pPage[] */
      public int mxParserStack;                 /* maximum depth of the parser stack */
      public bool sharedCacheEnabled;           /* true if shared-cache mode enabled */
      /* The above might be initialized to non-zero.  The following need to always
      ** initially be zero, however. */
      public int isInit;                        /* True after initialization has finished  */
      public int inProgress;                    /* True while initialization in progress  */
      public int isMutexInit;                   /* True after mutexes are initialized     */
      public int isMallocInit;                  /* True after malloc is initialized       */
      public int isPCacheInit;                  /* True after pcache is initialized       */
      public sqlite3_mutex pInitMutex;          /* Mutex used by sqlite3_initialize()     */
      public int nRefInitMutex;                 /* Number of users of pInitMutex          */
      public dxLog xLog;                        /* Function for logging */
      public object pLogArg;                     /* First argument to xLog() */
      public bool bLocaltimeFault;              /* True to fail localtime() calls */

      /// <summary>
      /// Several adjacent parameters share a type (nHeap, mnReq, mxReq; szScratch, nScratch;
      /// szPage, nPage; bFullMutex, bOpenUri). Arguments swapped at a call site compile without
      /// error. pScratch2 has no parameter and is left null.
      /// </summary>
      public Sqlite3Config( int bMemstat, int bCoreMutex, bool bFullMutex, bool bOpenUri, int mxStrlen, int szLookaside, int nLookaside, sqlite3_mem_methods m, sqlite3_mutex_methods mutex, sqlite3_pcache_methods pcache, byte[] pHeap, int nHeap, int mnReq, int mxReq, byte[][] pScratch, int szScratch, int nScratch, MemPage pPage, int szPage, int nPage, int mxParserStack, bool sharedCacheEnabled, int isInit, int inProgress, int isMutexInit, int isMallocInit, int isPCacheInit, sqlite3_mutex pInitMutex, int nRefInitMutex, dxLog xLog, object pLogArg, bool bLocaltimeFault )
      {
        // Any nonzero int becomes true, so 1 and -1 both enable the flag.
        this.bMemstat = (bMemstat == 0) ? false : true;
        this.bCoreMutex = (bCoreMutex == 0) ? false : true;
        this.bOpenUri = bOpenUri;
        this.bFullMutex = bFullMutex;
        this.mxStrlen = mxStrlen;
        this.szLookaside = szLookaside;
        this.nLookaside = nLookaside;
        this.m = m;
        this.mutex = mutex;
        this.pcache = pcache;
        this.pHeap = pHeap;
        this.nHeap = nHeap;
        this.mnReq = mnReq;
        this.mxReq = mxReq;
        this.pScratch = pScratch;
        this.szScratch = szScratch;
        this.nScratch = nScratch;
        this.pPage = pPage;
        this.szPage = szPage;
        this.nPage = nPage;
        this.mxParserStack = mxParserStack;
        this.sharedCacheEnabled = sharedCacheEnabled;
        this.isInit = isInit;
        this.inProgress = inProgress;
        this.isMutexInit = isMutexInit;
        this.isMallocInit = isMallocInit;
        this.isPCacheInit = isPCacheInit;
        this.pInitMutex = pInitMutex;
        this.nRefInitMutex = nRefInitMutex;
        this.xLog = xLog;
        this.pLogArg = pLogArg;
        this.bLocaltimeFault = bLocaltimeFault;
      }
    }

    /// <summary>
    /// Holds the two callbacks and the context shared by every node visited in one walk. u carries
    /// extra per-walk data for the callbacks.
    /// </summary>
    public class Walker
    {
      public dxExprCallback xExprCallback;     /* Callback for expressions */
      public dxSelectCallback xSelectCallback; /* Callback for SELECTs */
      public Parse pParse;                     /* Parser context.  */
      public uw u;                             /* Extra data for callback */
      /// <summary>
      /// uw is a struct, so "var x = w.u" takes a copy. Write through w.u.pNC or w.u.i for the
      /// walker to see the change. pNC and i are separate fields, so setting one does not clear the
      /// other.
      /// </summary>
      public struct uw
      {
        public NameContext pNC;     /* Naming context */
        public int i;         /* Integer value */
      }
    }


    /// <summary>
    /// Both arrays have exactly 10 slots. A status index outside 0 to 9 throws
    /// IndexOutOfRangeException.
    /// </summary>
    public class sqlite3StatType
    {
      public int[] nowValue = new int[10];         /* Current value */
      public int[] mxValue = new int[10];          /* Maximum value */
    }

    /// <summary>
    /// pNext links these nodes into a singly linked list. Each node pairs a name with an open
    /// Stream.
    /// </summary>
    public class sqlite3_stream
    {
      public sqlite3_stream pNext;
      public System.IO.Stream pIO;
      public string zName;
    }

    public class VtabCtx
    {
      public Table pTab;         /* The virtual table being constructed */
      public VTable pVTable;     /* The virtual table most recently passed to xConnect/xCreate */
    }

    /*
    ** The query generator uses an array of instances of this structure to
    ** help it analyze the subexpressions of the WHERE clause.  Each WHERE
    ** clause subexpression is separated from the others by AND operators,
    ** usually, or sometimes subexpressions separated by OR.
    **
    ** All WhereTerms are collected into a single WhereClause structure.
    ** The following identity holds:
    **
    **        WhereTerm.pWC.a[WhereTerm.idx] == WhereTerm
    **
    ** When a term is of the form:
    **
    **              X <op> <expr>
    **
    ** where X is a column name and <op> is one of certain operators,
    ** then WhereTerm.leftCursor and WhereTerm.u.leftColumn record the
    ** cursor number and column number for X.  WhereTerm.eOperator records
    ** the <op> using a bitmask encoding defined by WO_xxx below.  The
    ** use of a bitmask encoding for the operator allows us to search
    ** quickly for terms that match any of several different operators.
    **
    ** A WhereTerm might also be two or more subterms connected by OR:
    **
    **         (t1.X <op> <expr>) OR (t1.Y <op> <expr>) OR ....
    **
    ** In this second case, wtFlag as the TERM_ORINFO set and eOperator==WO_OR
    ** and the WhereTerm.u.pOrInfo field points to auxiliary information that
    ** is collected about the
    **
    ** If a term in the WHERE clause does not match either of the two previous
    ** categories, then eOperator==0.  The WhereTerm.pExpr field is still set
    ** to the original subexpression content and wtFlags is set up appropriately
    ** but no other fields in the WhereTerm object are meaningful.
    **
    ** When eOperator!=0, prereqRight and prereqAll record sets of cursor numbers,
    ** but they do so indirectly.  A single WhereMaskSet structure translates
    ** cursor number into bits and the translated bit is stored in the prereq
    ** fields.  The translation is used in order to maximize the number of
    ** bits that will fit in a Bitmask.  The VDBE cursor numbers might be
    ** spread out over the non-negative integers.  For example, the cursor
    ** numbers might be 3, 8, 9, 10, 20, 23, 41, and 45.  The WhereMaskSet
    ** translates these sparse cursor numbers into consecutive integers
    ** beginning with 0 in order to make the best possible use of the available
    ** bits in the Bitmask.  So, in the example above, the cursor numbers
    ** would be mapped into integers 0 through 7.
    **
    ** The number of terms in a join is limited by the number of bits
    ** in prereqRight and prereqAll.  The default is 64 bits, hence SQLite
    ** is only able to process joins with 64 or fewer tables.
    */
    public class WhereTerm
    {
      public Expr pExpr;            /* Pointer to the subexpression that is this term */
      public int iParent;           /* Disable pWC.a[iParent] when this term disabled */
      public int leftCursor;        /* Cursor number of X in "X <op> <expr>" */
      /// <summary>
      /// Every term gets its own _u object at construction, so u.leftColumn can be set without a
      /// null check. The three members are separate fields, and assigning one leaves the others
      /// unchanged.
      /// </summary>
      public _u u = new _u();                   /* Extra information */
      public class _u
      {
        public int leftColumn;      /* Column number of X in "X <op> <expr>" */
        public WhereOrInfo pOrInfo; /* Extra information if eOperator==WO_OR */
        public WhereAndInfo pAndInfo; /* Extra information if eOperator==WO_AND */
      }
      public ushort eOperator;      /* A WO_xx value describing <op> */
      public u8 wtFlags;            /* TERM_xxx bit flags.  See below */
      /// <summary>
      /// Stored as a byte, so in unchecked code incrementing past 255 wraps to 0.
      /// </summary>
      public u8 nChild;             /* Number of children that must disable us */
      public WhereClause pWC;       /* The clause this term is part of */
      public Bitmask prereqRight;   /* Bitmask of tables used by pExpr.pRight */
      public Bitmask prereqAll;     /* Bitmask of tables referenced by pExpr */
    }

    /*
    ** An instance of the following structure holds all information about a
    ** WHERE clause.  Mostly this is a container for one or more WhereTerms.
    */
    public class WhereClause
    {
      public Parse pParse;                  /* The parser context */
      public WhereMaskSet pMaskSet;         /* Mapping of table cursor numbers to bitmasks */
      public Bitmask vmask;                 /* Bitmask identifying virtual table cursors */
      public u8 op;                         /* Split operator.  TK_AND or TK_OR */
      public int nTerm;                     /* Number of terms */
      public int nSlot;                     /* Number of entries in a[] */
      public WhereTerm[] a;                 /* Each a[] describes a term of the WHERE cluase */
      /// <summary>
      /// Eight slots are allocated for every WhereClause, including the clause that each
      /// WhereOrInfo and WhereAndInfo creates.
      /// </summary>
      public WhereTerm[] aStatic = new WhereTerm[8]; /* Initial static space for a[] */
      /// <summary>
      /// Copies into an existing clause. The mask set is copied in depth, but a and aStatic are new
      /// arrays holding the same WhereTerm objects. Editing a term through the copy therefore edits
      /// the source, and those terms' pWC still refers to this clause. vmask is left as the target
      /// already had it. A null a or pMaskSet throws NullReferenceException.
      /// </summary>
      public void CopyTo( WhereClause wc )
      {
        wc.pParse = pParse;
        // A new mask set is made so the copy never shares its ix array with the source. CopyTo
        // then fills it in.
        wc.pMaskSet = new WhereMaskSet();
        pMaskSet.CopyTo( wc.pMaskSet );
        wc.op = op;
        wc.nTerm = nTerm;
        wc.nSlot = nSlot;
        // Array.Clone copies the element references, not the terms they refer to.
        wc.a = (WhereTerm[])a.Clone();
        wc.aStatic = (WhereTerm[])aStatic.Clone();
      }
    }

    /// <summary>
    /// Each instance allocates its own WhereClause, with its 8-slot aStatic, when constructed.
    /// </summary>
    public class WhereOrInfo
    {
      public Bitmask indexable;                 /* Bitmask of all indexable tables in the clause */
      public WhereClause wc = new WhereClause(); /* Decomposition into subterms */
    }

    public class WhereAndInfo
    {
      public WhereClause wc = new WhereClause(); /* The subexpression broken out */
    }

    /*
    ** An instance of the following structure keeps track of a mapping
    ** between VDBE cursor numbers and bits of the bitmasks in WhereTerm.
    **
    ** The VDBE cursor numbers are small integers contained in
    ** SrcList_item.iCursor and Expr.iTable fields.  For any given WHERE
    ** clause, the cursor numbers might not begin with 0 and they might
    ** contain gaps in the numbering sequence.  But we want to make maximum
    ** use of the bits in our bitmasks.  This structure provides a mapping
    ** from the sparse cursor numbers into consecutive integers beginning
    ** with 0.
    **
    ** If WhereMaskSet.ix[A]==B it means that The A-th bit of a Bitmask
    ** corresponds VDBE cursor number B.  The A-th bit of a bitmask is 1<<A.
    **
    ** For example, if the WHERE clause expression used these VDBE
    ** cursors:  4, 5, 8, 29, 57, 73.  Then the  WhereMaskSet structure
    ** would map those cursor numbers into bits 0 through 5.
    **
    ** Note that the mapping is not necessarily ordered.  In the example
    ** above, the mapping might go like this:  4.3, 5.1, 8.2, 29.0,
    ** 57.5, 73.4.  Or one of 719 other combinations might be used. It
    ** does not really matter.  What is important is that sparse cursor
    ** numbers all get mapped into bit numbers that begin with 0 and contain
    ** no gaps.
    */
    public class WhereMaskSet
    {
      public int n;                        /* Number of assigned cursor values */
      /// <summary>
      /// One slot per bit of the 64-bit Bitmask, so n can be at most 64. For example, cursors 4, 5
      /// and 8 give n = 3, with ix[0] through ix[2] holding those cursor numbers in some order.
      /// </summary>
      public int[] ix = new int[64];       /* Cursor assigned to each bit */
      /// <summary>
      /// Cloning an int array copies the values, so the source and the copy can change
      /// independently afterwards.
      /// </summary>
      public void CopyTo( WhereMaskSet wms )
      {
        wms.n = n;
        wms.ix = (int[])ix.Clone();
      }
    }

    public class WhereCost
    {
      public double rCost;                       /* Overall cost of pursuing this search strategy */
      public Bitmask used;                       /* Bitmask of cursors used by this plan */
      public WherePlan plan = new WherePlan();   /* The plan */

      /// <summary>
      /// Clears the existing plan object instead of assigning a new one, so any other holder of
      /// this plan sees the reset.
      /// </summary>
      public void Clear()
      {
        plan.Clear();
        rCost = 0;
        used = 0;
      }
    }

    public struct AttachKey
    {
      public int type;                /* The required type of db key */
      public Token key;               /*     The encryption key/password */
    }

    /// <summary>
    /// Stores one 64-bit value in two halves, computed as ((ulong)dwHighDateTime &lt;&lt; 32) |
    /// dwLowDateTime. High 1 with low 5 gives 4294967301.
    /// </summary>
    public struct FILETIME
    {
      public uint dwLowDateTime;
      public uint dwHighDateTime;
    }

    public struct LikeOp
    {
      public Token eOperator;            /* Operator token */
      public bool @not;                  /* Where likeOp is negated */
    }

    public struct LimitVal
    {
      public Expr pLimit;             /* The LIMIT expression */
      public Expr pOffset;            /* The start of the limit. */
    }

    public struct TrigEvent
    {
      public int a;                   /* Trigger Type */
      public IdList b;
    }

    public struct analysisInfo
    {
      public sqlite3 db;                /* Database for which report */
      public string zDatabase;          /* Database containing report */
    }

    /* C# Function delegates */
    public delegate int dmxBegin( sqlite3_vtab pVTab );
    /// <summary>
    /// Each delegate type fixes one callback signature. A ref or out parameter lets the callee
    /// replace the caller's variable. A plain class parameter only lets it change the object passed
    /// in.
    /// </summary>
    public delegate int dmxBestIndex( sqlite3_vtab pVTab, ref sqlite3_index_info pIndexInfo );
    public delegate int dmxClose( sqlite3_vtab_cursor pCursor );
    public delegate int dmxColumn( sqlite3_vtab_cursor pCursor, sqlite3_context ctx, int i3 );
    public delegate int dmxCommit( sqlite3_vtab pVTab );
    /// <summary>
    /// dmxConnect and dmxCreate share a signature but are distinct types. A method group converts
    /// to either, yet an instance of one cannot be assigned to a variable of the other.
    /// </summary>
    public delegate int dmxConnect( sqlite3 db, object pAux, int argc, string p4, Object argv, sqlite3_vtab ppVTab, char p7 );
    public delegate int dmxCreate( sqlite3 db, object pAux, int argc, string p4, Object argv, sqlite3_vtab ppVTab, char p7 );
    public delegate int dmxDestroy( sqlite3_vtab pVTab );
    public delegate int dmxDisconnect( sqlite3_vtab pVTab );
    public delegate int dmxEof( sqlite3_vtab_cursor pCursor );
    public delegate int dmxFilter( sqlite3_vtab_cursor pCursor, int idmxNum, string idmxStr, int argc, Mem argv );
    public delegate int dmxFindFunction( sqlite3_vtab pVtab, int nArg, string zName );
    public delegate int dmxNext( sqlite3_vtab_cursor pCursor );
    public delegate int dmxOpen( sqlite3_vtab pVTab, sqlite3_vtab_cursor ppCursor );
    public delegate int dmxRename( sqlite3_vtab pVtab, string zNew );
    public delegate int dmxRollback( sqlite3_vtab pVTab );
    public delegate int dmxRowid( sqlite3_vtab_cursor pCursor, sqlite3_int64 pRowid );
    public delegate int dmxSync( sqlite3_vtab pVTab );
    public delegate int dmxUpdate( sqlite3_vtab pVTab, int i2, Mem sv3, sqlite_int64 v4 );
    public delegate int dxAccess( sqlite3_vfs vfs, string zName, int flags, out int pResOut );
    public delegate void dxAuth( object pAuthArg, int b, string c, string d, string e, string f );
    public delegate int dxBusy( object pBtShared, int iValue );
    public delegate int dxBusyHandler( object pBusyHandlerArg );
    public delegate int dxCallback( object pCallbackArg, sqlite_int64 argc, object p2, object p3 );
    public delegate int dxCheckReservedLock( sqlite3_file File_ID, ref int pRes );
    public delegate int dxClose( sqlite3_file File_ID );
    public delegate byte[] dxCodec( codec_ctx pCodec, byte[] D, Pgno pageNumber, int X );
    public delegate void dxCodecFree( ref codec_ctx pCodec );
    public delegate void dxCodecSizeChng( codec_ctx pCodec, int pageSize, i16 nReserve );
    public delegate void dxCollNeeded( object pCollNeededArg, sqlite3 db, int eTextRep, string collationName );
    public delegate string dxColname( Mem pVal );
    public delegate object dxColumn( Vdbe pStmt, int i );
    public delegate int dxColumn_I( Vdbe pStmt, int i );
    public delegate int dxCommitCallback( object pCommitArg );
    public delegate int dxCompare( object pCompareArg, int size1, string Key1, int size2, string Key2 );
    public delegate bool dxCompare4( string Key1, int size1, string Key2, int size2 );
    public delegate int dxCurrentTime( sqlite3_vfs vfs, ref double currenttime );
    public delegate int dxCurrentTimeInt64( sqlite3_vfs pVfs, ref sqlite_int64 pTime );
    public delegate void dxDel( ref string pDelArg );
    public delegate void dxDelCollSeq( ref object pDelArg );
    public delegate int dxDelete( sqlite3_vfs vfs, string zName, int syncDir );
    public delegate void dxDestroy( ref PgHdr pDestroyArg );
    public delegate void dxDestructor( DbPage dbPage );
    public delegate int dxDeviceCharacteristics( sqlite3_file File_ID );
    public delegate int dxDlClose( sqlite3_vfs vfs, IntPtr data );
    public delegate int dxDlError( sqlite3_vfs vfs, int nByte, string zErrMsg );
    public delegate IntPtr dxDlOpen( sqlite3_vfs vfs, string zFilename );
    public delegate IntPtr dxDlSym( sqlite3_vfs vfs, IntPtr data, string zSymbol );
    public delegate int dxExprCallback( Walker W, ref Expr E );
    public delegate int dxExprTreeFunction( ref int pArg, Expr pExpr );
    public delegate int dxExprTreeFunction_NC( NameContext pArg, ref Expr pExpr );
    public delegate int dxExprTreeFunction_OBJ( object pArg, Expr pExpr );
    public delegate void dxFDestroy( object pArg );
    public delegate int dxFileControl( sqlite3_file File_ID, int op, ref long pArgs );
    public delegate int dxFileSize( sqlite3_file File_ID, ref long size );
    public delegate void dxFinal( sqlite3_context ctx );
    public delegate void dxFree( ref byte[] pOld );
    public delegate void dxFreeAux( object pAuxArg );
    public delegate void dxFreeInt( ref int[] pOld );
    public delegate void dxFreeMem( ref Mem pOld );
    public delegate void dxFreeSchema( Schema schema );
    public delegate int dxFullPathname( sqlite3_vfs vfs, string zName, int nOut, StringBuilder zOut );
    public delegate void dxFunc( sqlite3_context ctx, int intValue, Mem[] value );
    public delegate int dxFuncBtree( Btree p );
    public delegate int dxGetLastError( sqlite3_vfs pVfs, int nBuf, ref string zBuf );
    public delegate int dxGetSystemCall( sqlite3_vfs pVfs, string zName, sqlite_int64 sqlite3_syscall_ptr );
    public delegate int dxInit( sqlite3 db, ref string zMessage, sqlite3_api_routines sar );
    public delegate void dxIter( PgHdr p );
    public delegate int dxLock( sqlite3_file File_ID, int locktype );
    public delegate void dxLog( object pLogArg, int i, string msg );
    public delegate void dxLogcallback( object pCallbackArg, int argc, string p2 );
    public delegate byte[] dxMalloc( int nSize );
    public delegate int[] dxMallocInt( int nSize );
    public delegate Mem dxMallocMem( Mem pMem );
    public delegate int dxMemInit( object o );
    public delegate void dxMemShutdown( object o );
    public delegate sqlite3_mutex dxMutexAlloc( int iNumber );
    public delegate int dxMutexEnd();
    public delegate void dxMutexEnter( sqlite3_mutex sm );
    public delegate void dxMutexFree( sqlite3_mutex sm );
    public delegate bool dxMutexHeld( sqlite3_mutex sm );
    public delegate int dxMutexInit();
    public delegate void dxMutexLeave( sqlite3_mutex sm );
    public delegate bool dxMutexNotheld( sqlite3_mutex sm );
    public delegate int dxMutexTry( sqlite3_mutex sm );
    public delegate int dxNextSystemCall( sqlite3_vfs pVfs, string zName, sqlite_int64 sqlite3_syscall_ptr );
    public delegate int dxOpen( sqlite3_vfs vfs, string zName, sqlite3_file db, int flags, out int pOutFlags );
    public delegate void dxPC_Cachesize( PCache1 pCache, int nCachesize );
    public delegate PCache1 dxPC_Create( int szPage, bool bPurgeable );
    public delegate void dxPC_Destroy( ref PCache1 pCache );
    public delegate PgHdr dxPC_Fetch( PCache1 pCache, u32 key, int createFlag );
    public delegate int dxPC_Init( object NotUsed );
    public delegate int dxPC_Pagecount( PCache1 pCache );
    public delegate void dxPC_Rekey( PCache1 pCache, PgHdr p2, u32 oldKey, u32 newKey );
    public delegate void dxPC_Shutdown( object NotUsed );
    public delegate void dxPC_Truncate( PCache1 pCache, u32 iLimit );
    public delegate void dxPC_Unpin( PCache1 pCache, PgHdr p2, bool discard );
    public delegate void dxProfile( object pProfileArg, string msg, sqlite_int64 time );
    public delegate int dxProgress( object pProgressArg );
    public delegate int dxRandomness( sqlite3_vfs vfs, int nByte, byte[] buffer );
    public delegate int dxRead( sqlite3_file File_ID, byte[] buffer, int amount, sqlite3_int64 offset );
    public delegate byte[] dxRealloc( byte[] pOld, int nSize );
    public delegate void dxReiniter( DbPage dbPage );
    public delegate void dxRollbackCallback( object pRollbackArg );
    public delegate int dxRoundup( int nSize );
    public delegate int dxSectorSize( sqlite3_file File_ID );
    public delegate int dxSelectCallback( Walker W, Select S );
    public delegate int dxSetSystemCall( sqlite3_vfs pVfs, string zName, sqlite_int64 sqlite3_syscall_ptr );
    public delegate void dxShmBarrier( sqlite3_file File_ID );
    public delegate int dxShmLock( sqlite3_file File_ID, int offset, int n, int flags );
    public delegate int dxShmMap( sqlite3_file File_ID, int iPg, int pgsz, int pInt, out object pvolatile );
    public delegate int dxShmUnmap( sqlite3_file File_ID, int deleteFlag );
    public delegate int dxSize( byte[] pArray );
    public delegate int dxSleep( sqlite3_vfs vfs, int microseconds );
    public delegate void dxStep( sqlite3_context ctx, int intValue, Mem[] value );
    public delegate int dxStress( Object obj, PgHdr pPhHdr );
    public delegate int dxSync( sqlite3_file File_ID, int flags );
    public delegate void dxTrace( object pTraceArg, string msg );
    public delegate int dxTruncate( sqlite3_file File_ID, sqlite3_int64 size );
    public delegate int dxUnlock( sqlite3_file File_ID, int locktype );
    public delegate void dxUpdateCallback( object pUpdateArg, int b, string c, string d, sqlite_int64 e );
    public delegate int dxWalCallback( object pWalArg, sqlite3 db, string zDb, int nEntry );
    public delegate int dxWrite( sqlite3_file File_ID, byte[] buffer, int amount, sqlite3_int64 offset );
    public delegate void dxalarmCallback( object pNotUsed, sqlite3_int64 iNotUsed, int size );

    /// <summary>
    /// Out parameters (ppVTab, pError, ppCursor, pRowid, p3) must be assigned by the callee on
    /// every return path, error returns included.
    /// </summary>
    public delegate int smdxBestIndex( sqlite3_vtab pVTab, ref sqlite3_index_info pIndex );
    /// <summary>
    /// ref lets the callee overwrite the caller's cursor variable, for example setting it to null.
    /// </summary>
    public delegate int smdxClose( ref sqlite3_vtab_cursor pCursor );
    public delegate int smdxColumn( sqlite3_vtab_cursor pCursor, sqlite3_context p2, int p3 );
    public delegate int smdxCreateConnect( sqlite3 db, object pAux, int argc, string[] constargv, out sqlite3_vtab ppVTab, out string pError );
    public delegate int smdxDestroy( ref object pVTab );
    public delegate int smdxDisconnect( ref object pVTab );
    public delegate int smdxEof( sqlite3_vtab_cursor pCursor );
    public delegate int smdxFilter( sqlite3_vtab_cursor pCursor, int idxNum, string idxStr, int argc, Mem[] argv );
    public delegate int smdxFindFunction( sqlite3_vtab pVtab, int nArg, string zName, ref dxFunc pxFunc, ref object ppArg );
    public delegate int smdxFunction( sqlite3_vtab pVTab );
    public delegate int smdxFunctionArg( sqlite3_vtab pVTab, int nArg );
    public delegate int smdxNext( sqlite3_vtab_cursor pCursor );
    public delegate int smdxOpen( sqlite3_vtab pVTab, out sqlite3_vtab_cursor ppCursor );
    public delegate int smdxRename( sqlite3_vtab pVtab, string zNew );
    public delegate int smdxRowid( sqlite3_vtab_cursor pCursor, out sqlite_int64 pRowid );
    public delegate int smdxUpdate( sqlite3_vtab pVTab, int p1, Mem[] p2, out sqlite_int64 p3 );
    public delegate void void_function();

  }

  /// <summary>
  /// Always returns false, so every check on it sees false.
  /// </summary>
  internal static class HelperMethods
  {
    static public bool IsRunningMediumTrust()
    {
      return false;
    }
  }

}
