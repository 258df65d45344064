/*
 * Defines an ECO space that persists through a BDP mapper bound to an Interbase connection, both
 * built by InitializeComponent from the constructor. The service properties look up each ECO
 * service on every read through GetEcoService. UpdateDatabase passes all dirty objects to the
 * persistence service. The type system is built once and cached in a static field shared by every
 * instance.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Eco.Persistence;
using Borland.Eco.Persistence.ORMapping;
using Borland.Eco.Services;
using Borland.Data.Provider;
using Borland.Eco.Handles;
using Borland.Eco.UmlCodeAttributes;
using Borland.Eco.Persistence.Configuration;
using PackageMidevikUnit;
using System.Threading;

namespace WinMidevikEcoSpace
{
   public partial class TWinMidevikEcoSpace : DefaultEcoSpace
   {
      public BdpConnection BdpConnection1;
      private PersistenceMapperBdp PersistenceMapperBdp1;
      private PersistenceMapperBdp PersistenceMapperBdp2;

      /// <summary>
      /// Returns the type system (meta information) for the EcoSpace.
      /// </summary>
      protected override ITypeSystemService GetTypeSystemProvider()
      {
         return GetTypeSystemService();
      }

      public TWinMidevikEcoSpace() : base()
      {
         InitializeComponent();
      }

      public static ITypeSystemService fTypeSystemProvider;
      public static object fTypeSystemProviderLock = new object();

      /// <summary>
      /// Can be used to access the type system from static context.
      /// </summary>
      public static ITypeSystemService GetTypeSystemService()
      {
         // This is double-checked locking. The outer null test skips the lock once the service
         // exists. The inner test stops a thread that waited on the lock from building a second
         // type service.
         if (fTypeSystemProvider == null)
         {
            try
            {
               Monitor.Enter(fTypeSystemProviderLock);
               if (fTypeSystemProvider == null)
               {
                  fTypeSystemProvider = DefaultEcoSpace.MakeTypeService(typeof(WinMidevikEcoSpace.TWinMidevikEcoSpace));
               }
            }
            finally
            {
               Monitor.Exit(fTypeSystemProviderLock);
            }
         }
         return fTypeSystemProvider;
      }

      public void UpdateDatabase()
      {
         // If either service is missing, nothing is written and no exception is raised.
         if ((PersistenceService != null) && (DirtyListService != null))
         {
            PersistenceService.UpdateDatabaseWithList(DirtyListService.AllDirtyObjects());
         }
      }

      [System.ComponentModel.Browsable(false)]
      public Borland.Eco.Services.IPersistenceService PersistenceService
      {
         // The cast is direct, so a registered service of another type would throw
         // InvalidCastException.
         get { return (IPersistenceService)GetEcoService(typeof(IPersistenceService)); }
      }
 
      [System.ComponentModel.Browsable(false)]
      public Borland.Eco.Services.IDirtyListService DirtyListService
      {
         get { return (IDirtyListService)GetEcoService(typeof(IDirtyListService)); }
      }
 
      [System.ComponentModel.Browsable(false)]
      public Borland.Eco.Services.IUndoService UndoService
      {
         get { return (IUndoService)GetEcoService(typeof(IUndoService)); }
      }
 
      [System.ComponentModel.Browsable(false)]
      public Borland.Eco.Services.ITypeSystemService TypeSystemService
      {
         get { return (ITypeSystemService)GetEcoService(typeof(ITypeSystemService)); }
      }
 
      [System.ComponentModel.Browsable(false)]
      public Borland.Eco.Services.IOclService OclService
      {
         get { return (IOclService)GetEcoService(typeof(IOclService)); }
      }
 
      [System.ComponentModel.Browsable(false)]
      public Borland.Eco.Services.IObjectFactoryService ObjectFactoryService
      {
         get { return (IObjectFactoryService)GetEcoService(typeof(IObjectFactoryService)); }
      }
 
      [System.ComponentModel.Browsable(false)]
      public Borland.Eco.Services.IVariableFactoryService VariableFactoryService
      {
         get { return (IVariableFactoryService)GetEcoService(typeof(IVariableFactoryService)); }
      }

      /// <summary>
      /// Builds the connection first, since the mapper needs it. It then sets the mapper's SQL
      /// settings: 31-character identifiers and index names, 250-row fetch blocks, 255-character
      /// default strings, and type mappers that include one for TProblemType. Last, it installs the
      /// mapper as this space's PersistenceMapper.
      /// </summary>
      private void InitializeComponent()
      {
         // 
         // BdpConnection1
         // 
         BdpConnection1 = new BdpConnection();
         BdpConnection1.ConnectionString = "assembly=Borland.Data.Interbase, Version=2.5.0.0, Culture=neutral, Public" +
    "KeyToken=91d62ebb5b0d1b1b;vendorclient=gds32.dll;pooling=True;grow on demand=" +
    "True;database=localhost:C:\\Data\\MIDEVIK.gdb;username=sysdba;max pool size=100;password=" +
    "masterkey;provider=Interbase;min pool size=0";
         BdpConnection1.ConnectionOptions = "waitonlocks=False;commitretain=False;sqldialect=3;transaction isolation=ReadCom" +
    "mitted;servercharset=;rolename=";
         // 
         // PersistenceMapperBdp2
         // 
         PersistenceMapperBdp2 = new PersistenceMapperBdp();
         PersistenceMapperBdp2.CompatibilityMode = Borland.Eco.Persistence.ORMapping.EcoCompatibilityMode.Eco;
         PersistenceMapperBdp2.Connection = BdpConnection1;
         this.PersistenceMapperBdp2.SqlDatabaseConfig.BooleanTrueLiteral = "";
         this.PersistenceMapperBdp2.SqlDatabaseConfig.DateTimeFormat = "\"\'\"yyyy-MM-dd\"\'\"";
         this.PersistenceMapperBdp2.SqlDatabaseConfig.DefaultDateTime = new System.DateTime(0);
         this.PersistenceMapperBdp2.SqlDatabaseConfig.DefaultStringLength = 255;
         this.PersistenceMapperBdp2.SqlDatabaseConfig.DropColumnTemplate = "ALTER TABLE <TableName> DROP <ColumnName>";
         this.PersistenceMapperBdp2.SqlDatabaseConfig.DropIndexTemplate = "DROP INDEX <IndexName>";
         this.PersistenceMapperBdp2.SqlDatabaseConfig.DropTableTemplate = "DROP TABLE <TableName>";
         this.PersistenceMapperBdp2.SqlDatabaseConfig.FetchBlockSize = 250;
         this.PersistenceMapperBdp2.SqlDatabaseConfig.KeyMappers.AddRange(new KeyMapperDefinition[] {
        new KeyMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.DefaultEcoIdMapper), Name = "DefaultEcoIdMapper" },
        new KeyMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.AttributeKeyMapper), Name = "Attribute" },
        new KeyMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.AutoIncKeyMapper), Name = "AutoInc" },
        new KeyMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.GuidKeyMapper), Name = "Guid" },
        new KeyMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.AutoInc16KeyMapper), Name = "AutoInc16" }});
         this.PersistenceMapperBdp2.SqlDatabaseConfig.LengthFunctionName = "LENGTH";
         this.PersistenceMapperBdp2.SqlDatabaseConfig.MaxDbIdentifierLength = 31;
         this.PersistenceMapperBdp2.SqlDatabaseConfig.MaxIndexNameLength = 31;
         this.PersistenceMapperBdp2.SqlDatabaseConfig.MaxParamsInIdList = 20;
         this.PersistenceMapperBdp2.SqlDatabaseConfig.PersistenceMappers.AddRange(new PersistenceMapperDefinition[] {
        new PersistenceMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.Default.CharAsChar), Name = "System.Char" },
        new PersistenceMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.Default.StringAsVarChar), Name = "System.String" },
        new PersistenceMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.Default.DateTimeAsTimeStamp), Name = "System.DateTime" },
        new PersistenceMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.Default.GuidAsVarChar32), Name = "System.Guid" },
        new PersistenceMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.Default.BooleanAsInteger), Name = "System.Boolean" },
        new PersistenceMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.Default.BooleanAsYNChar), Name = "BooleanAsYN" },
        new PersistenceMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.Default.ByteAsSmallInt), Name = "System.Byte" },
        new PersistenceMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.Default.SByteAsSmallInt), Name = "System.SByte" },
        new PersistenceMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.Default.Int16AsSmallint), Name = "System.Int16" },
        new PersistenceMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.Default.UInt16AsLongInteger), Name = "System.UInt16" },
        new PersistenceMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.Default.Int32AsInteger), Name = "System.Int32" },
        new PersistenceMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.Default.UInt32AsLongInteger), Name = "System.UInt32" },
        new PersistenceMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.Interbase.Int64AsLongInteger), Name = "System.Int64" },
        new PersistenceMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.Default.UInt64AsDecimal), Name = "System.UInt64" },
        new PersistenceMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.Default.SingleAsSingle), Name = "System.Single" },
        new PersistenceMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.Default.DoubleAsDouble), Name = "System.Double" },
        new PersistenceMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.Interbase.DecimalAsDecimal), Name = "System.Decimal" },
        new PersistenceMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.Interbase.ByteArrayAsBdpBlob), Name = "System.Byte[]" },
        new PersistenceMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.Interbase.StringAsBdpBlob), Name = "StringAsBlob" },
        new PersistenceMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.Interbase.StringAsBdpBlob), Name = "StringAsText" },
        new PersistenceMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.Default.TimeSpanAsTimeStamp), Name = "System.TimeSpan" },
        new PersistenceMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.Interbase.Int32AsAutoInc), Name = "AutoInc" },
        new PersistenceMapperDefinition { Mapper = typeof(Borland.Eco.Persistence.Interbase.Int16AsAutoInc), Name = "AutoInc16" },
        new PersistenceMapperDefinition { Mapper = typeof(PackageMidevikUnit.TProblemTypePersistenceMapper), Name = "PackageMidevikUnit.TProblemType" }});
         this.PersistenceMapperBdp2.SqlDatabaseConfig.ReservedWords = "ABSOLUTE,ACTION,ACTIVE,ADD,AFTER,ALL,ALLOCATE,ALTER,AND,ANY,ARE,AS,ASC,ASCENDING," +
    "ASSERTION,AT,AUTHORIZATION,AUTO,AUTOINC,AVG,BASE_NAME,BEFORE,BEGIN,BETWEEN,BIT," +
    "BIT_LENGTH,BLOB,BOOLEAN,BOTH,BY,BYTES,CACHE,CASCADE,CASCADED,CASE,CAST,CATALOG,C" +
    "HAR,CHARACTER,CHARACTER_LENGTH,CHAR_LENGTH,CHECK,CHECK_POINT_LENGTH,CLOSE,COALE" +
    "SCE,COLLATE,COLLATION,COLUMN,COMMIT,COMMITTED,COMPUTED,CONDITIONAL,CONNECT,CONN" +
    "ECTION,CONSTRAINT,CONSTRAINTS,CONTAINING,CONTINUE,CONVERT,CORRESPONDING,COUNT,CR" +
    "EATE,CROSS,CSTRING,CURRENT,CURRENT_DATE,CURRENT_TIME,CURRENT_TIMESTAMP,CURRENT_USER" +
    ",CURSOR,DATABASE,DATE,DAY,DB_KEY,DEALLOCATE,DEBUG,DEC,DECIMAL,DECLARE,DEFAULT,DEF" +
    "ERRABLE,DEFERRED,DELETE,DESC,DESCENDING,DESCRIBE,DESCRIPTOR,DIAGNOSTICS,DISCONNE" +
    "CT,DISTINCT,DO,DOMAIN,DOUBLE,DROP,ELSE,END,END-EXEC,ENTRY_POINT,ESCAPE,EXCEPT,EX" +
    "CEPTION,EXEC,EXECUTE,EXISTS,EXIT,EXTERNAL,EXTRACT,FALSE,FETCH,FILE,FILTER,FLOAT," +
    "FOR,FOREIGN,FOUND,FROM,FULL,FUNCTION,GDSCODE,GENERATOR,GEN_ID,GET,GLOBAL,GO,GOTO" +
    ",GRANT,GROUP,GROUP_COMMIT_WAIT_TIME,HAVING,HOUR,IDENTITY,IF,IMMEDIATE,IN,INACTIV" +
    "E,INDEX,INDICATOR,INITIALLY,INNER,INPUT,INPUT_TYPE,INSENSITIVE,INSERT,INT,INTEGE" +
    "R,INTERSECT,INTERVAL,INTO,IS,ISOLATION,JOIN,KEY,LANGUAGE,LAST,LEADING,LEFT,LENGT" +
    "H,LEN,LEVEL,LIKE,LOCAL,LOGFILE,LOG_BUFFER_SIZE,LONG,LOWER,MANUAL,MATCH,MAX,MAXIM" +
    "UM_SEGMENT,MERGE,MESSAGE,MIN,MINUTE,MODULE,MODULE_NAME,MONEY,MONTH,NAMES,NATIONA" +
    "L,NATURAL,NCHAR,NEXT,NO,NOT,NULL,NULLIF,NUMERIC,NUM_LOG_BUFFERS,OCTET_LENGTH,OF," +
    "ON,ONLY,OPEN,OPTION,OR,ORDER,OUTER,OUTPUT,OUTPUT_TYPE,OVERFLOW,OVERLAPS,PAD,PAGE" +
    ",PAGES,PAGE_SIZE,PARAMETER,PARTIAL,PASSWORD,PLAN,POSITION,POST_EVENT,PRECISION,PR" +
    "EPARE,PRESERVE,PRIMARY,PRIOR,PRIVILEGES,PROCEDURE,PROTECTED,PUBLIC,RAW_PARTITION" +
    "S,RD,READ,REAL,RECORD_VERSION,REFERENCES,RELATIVE,RESERV,RESERVING,RESTRICT,RETA" +
    "IN,RETURNING_VALUES,RETURNS,REVOKE,RIGHT,ROLE,ROLLBACK,ROWS,SCHEMA,SCROLL,SECOND" +
    ",SECTION,SEGMENT,SELECT,SESSION,SESSION_USER,SET,SHADOW,SHARED,SINGULAR,SIZE,SMAL" +
    "LINT,SNAPSHOT,SOME,SORT,SPACE,SQL,SQLCODE,SQLERROR,SQLSTATE,SQLWARNING,STABILITY" +
    ",STARTING,STARTS,STATISTICS,SUBSTRING,SUB_TYPE,SUM,SUSPEND,SYSTEM_USER,TABLE,TEMP" +
    "ORARY,THEN,TIME,TIMESTAMP,TIMEZONE_HOUR,TIMEZONE_MINUTE,TO,TRAILING,TRANSACTION," +
    "TRANSLATE,TRANSLATION,TRIGGER,TRIM,TRUE,UNCOMMITTED,UNION,UNIQUE,UNKNOWN,UPDATE," +
    "UPPER,USAGE,USER,USING,VALUE,VALUES,VARCHAR,VARIABLE,VARYING,VIEW,WAIT,WHEN,WHEN" +
    "EVER,WHERE,WHILE,WITH,WORK,WRITE,YEAR,YES,ZONE,ACTIVE,ADMIN,AFTER,ASCENDING,AUTO," +
    "AUTODDL,BASED,BASENAME,BASE_NAME,BEFORE,BLOB,BLOBEDIT,BUFFER,CACHE,CHECK_POINT_L" +
    "EN,CHECK_POINT_LENGTH,COMMITTED,COMPILETIME,COMPUTED,CONDITIONAL,CONTAINING,CSTR" +
    "ING,DATABASE,DB_KEY,DEBUG,DESCENDING,DISPLAY,DO,ECHO,EDIT,ENTRY_POINT,EVENT,EXIT" +
    ",EXTERN,FILE,FILTER,FREE_IT,FUNCTION,GDSCODE,GENERATOR,GEN_ID,GROUP_COMMIT_WAIT," +
    "GROUP_COMMIT_WAIT_TIME,HELP,IF,INACTIVE,INDEX,INIT,INPUT_TYPE,ISQL,LC_MESSAGES,L" +
    "C_TYPE,LENGTH,LEV,LOGFILE,LOG_BUFFER_SIZE,LOG_BUF_SIZE,LONG,MANUAL,MAXIMUM,MAXIM" +
    "UM_SEGMENT,MAX_SEGMENT,MERGE,MESSAGE,MINIMUM,MODULE_NAME,NOAUTO,NUM_LOG_BUFFERS," +
    "NUM_LOG_BUFS,OUTPUT_TYPE,OVERFLOW,PAGE,PAGELENGTH,PAGES,PAGE_SIZE,PARAMETER,PASS" +
    "WORD,PLAN,POST_EVENT,QUIT,RAW_PARTITIONS,RDB$DB_KEY,RECORD_VERSION,RELEASE,RESERV" +
    ",RESERVING,RETAIN,RETURN,RETURNING_VALUES,RETURNS,ROLE,RUNTIME,SECOND,SHADOW,SHA" +
    "RED,SHELL,SHOW,SINGULAR,SNAPSHOT,SORT,STABILITY,STARTING,STARTS,STATEMENT,STATIC" +
    ",STATISTICS,SUB_TYPE,SUSPEND,TERMINATOR,TRIGGER,TYPE,UNCOMMITTED,VARIABLE,VERSION" +
    ",WAIT,WEEKDAY,WHILE,YEARDAY";
         this.PersistenceMapperBdp2.SqlDatabaseConfig.SQLforNotNull = "NOT NULL";
         this.PersistenceMapperBdp2.SqlDatabaseConfig.SqlScriptCommentStart = "/* ";
         this.PersistenceMapperBdp2.SqlDatabaseConfig.SqlScriptCommentStop = " */";
         this.PersistenceMapperBdp2.SqlDatabaseConfig.SqlScriptCommitTransaction = "COMMIT";
         this.PersistenceMapperBdp2.SqlDatabaseConfig.SqlScriptRollBackTransaction = "ROLLBACK";
         this.PersistenceMapperBdp2.SqlDatabaseConfig.SqlScriptSeparator = "---";
         this.PersistenceMapperBdp2.SqlDatabaseConfig.SqlScriptStartTransaction = "START TRANSACTION";
         this.PersistenceMapperBdp2.SqlDatabaseConfig.SqlScriptTerminator = ";";
         this.PersistenceMapperBdp2.SqlDatabaseConfig.SupportsConstraintsInCreateTable = true;
         this.PersistenceMapperBdp2.SqlDatabaseConfig.SystemTablePrefix = "ECO";
         this.PersistenceMapperBdp2.SqlDatabaseConfig.UseSQL92Joins = true;
         this.PersistenceMapperBdp2.VersionGranularity = System.TimeSpan.Parse("00:00:00");
         this.PersistenceMapper = PersistenceMapperBdp2;
      }
   }
}
