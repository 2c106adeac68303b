/*
 * Supplies one SQL dialect's reserved words, functions, operators and data type names to the
 * SQLSyntaxLanguage base class by overriding its list properties, and turns off the base's
 * square-string highlighting flag. Each list is built once per type by splitting a long
 * space-separated literal into words, so every instance hands back the same arrays. The two
 * constructors only forward their arguments to the base, and the class keeps no instance state of
 * its own.
 */
using Nordemex.MPP.Common;

namespace Nordemex.MPP.UI
{
    /// <summary>
    /// Differs from its base only in the values its overridden members return, and adds no
    /// construction step or required call order of its own.
    /// </summary>
    public class TeradataSQLSyntaxLanguage : SQLSyntaxLanguage
    {
        /// <summary>
        /// Always answers false, whatever settings the instance was built with, so the base's
        /// square-string highlighting option is off for this dialect.
        /// </summary>
        protected override bool HiliteSquareStrings
        {
            get { return false; }
        }

        /// <summary>
        /// Forwards the settings unchanged to the base constructor and does no other work.
        /// </summary>
        public TeradataSQLSyntaxLanguage(SyntaxHiliteSettings settings) : base(settings)
        {
        }

        /// <summary>
        /// Passes key, secure and settings straight to the matching base constructor, with no
        /// checks or changes.
        /// </summary>
        public TeradataSQLSyntaxLanguage(string key, bool secure, SyntaxHiliteSettings settings)
            : base(key, secure, settings)
        {
        }

        /// <summary>
        /// Returns the shared static array itself, not a copy, so each call and each instance gets
        /// the same reference.
        /// </summary>
        protected override string[] ReservedWords
        {
            get { return TdReservedWords; }
        }

        /// <summary>
        /// Hands the base the same TdFunctions array that other code can also read through the
        /// public field.
        /// </summary>
        protected override string[] Functions
        {
            get { return TdFunctions; }
        }

        /// <summary>
        /// Exposes the private symbol list, which is otherwise reachable only through this
        /// override.
        /// </summary>
        protected override string[] Operators
        {
            get { return TdOperators; }
        }

        /// <summary>
        /// Supplies the word-style operators kept apart from the symbol operators in Operators.
        /// </summary>
        protected override string[] OperatorsMore
        {
            get { return TdOperatorsMore; }
        }

        /// <summary>
        /// Returns the data type words, split the same way as the other lists.
        /// </summary>
        protected override string[] DataTypes
        {
            get { return TdDataTypes; }
        }

        /// <summary>
        /// The pieces are string literals joined with +, so they fold into one constant that is
        /// split once on space, CR and LF, with empty entries dropped. Each piece ends in a space
        /// so that words at the joins stay apart; for example "ASC ASENSITIVE " + "ASSERTION" gives
        /// the separate entries ASENSITIVE and ASSERTION, while a piece without its trailing space
        /// would fuse two words into one. A hyphen is not a separator, so END-EXEC stays a single
        /// entry.
        /// </summary>
        public static readonly string[] TdReservedWords =
            ("ABORT ABORTSESSION ABSOLUTE ACCESS ACCESS_LOCK ACCOUNT ACTION ADA ADMIN AFTER AGGREGATE ALLOCATE ALTER ALWAYS ARE ARRAY AS ASC ASENSITIVE "
             +
             "ASSERTION ASSIGNMENT ASYMMETRIC AT ATOMIC ATTRIBUTE ATTRIBUTES AUTHORIZATION BEFORE BEGIN BERNOULLI BINARY BLOB "
             +
             "BOTH BREADTH BY CALL CALLED CARDINALITY CASCADE CASCADED CASE CATALOG CATALOG_NAME CHAIN CHARACTER_SET_CATALOG "
             +
             "CHARACTER_SET_NAME CHARACTER_SET_SCHEMA CHARACTERISTICS CHARACTERS CHECK CHECKED CHECKPOINT CLASS CLASS_ORIGIN "
             +
             "CLOSE CLUSTER COBOL COLLATE COLLATION COLLATION_CATALOG COLLATION_NAME COLLATION_SCHEMA COLLECT COLUMN COLUMN_NAME "
             +
             "COMMAND_FUNCTION COMMAND_FUNCTION_CODE COMMENT COMMIT COMMITTED COMPRESS CONDITION CONDITION_NUMBER CONNECT CONNECTION "
             +
             "CONNECTION_NAME CONSTRAINT CONSTRAINT_CATALOG CONSTRAINT_NAME CONSTRAINT_SCHEMA CONSTRAINTS CONSTRUCTOR CONTAINS "
             +
             "CONTINUE CORR CORRESPONDING COVAR_POP COVAR_SAMP CREATE CUBE CURRENT CURRENT_DEFAULT_TRANSFORM_GROUP CURRENT_PATH "
             +
             "CURRENT_ROLE CURRENT_TRANSFORM_GROUP_FOR_TYPE CURSOR CURSOR_NAME CYCLE DATA DATABASE DATETIME_INTERVAL_CODE "
             +
             "DATETIME_INTERVAL_PRECISION DEALLOCATE DEC DECLARE DEFAULT DEFAULTS DEFERRABLE DEFERRED DEFINED DEFINER DEGREE "
             +
             "DELETE DEPTH DEREF DERIVED DESC DESCRIBE DESCRIPTOR DETERMINISTIC DIAGNOSTICS DISCONNECT DISPATCH DISTINCT DO "
             +
             "DOMAIN DROP DYNAMIC DYNAMIC_FUNCTION DYNAMIC_FUNCTION_CODE EACH ELEMENT END END-EXEC EQUALS ESCAPE EXCEPT EXCEPTION "
             +
             "EXCLUDE EXCLUDING EXCLUSIVE EXEC EXECUTE EXISTING EXIT EXPLAIN EXTERNAL FALSE FETCH FILTER FINAL FIRST FOLLOWING FOREIGN "
             +
             "FORMAT FORTRAN FREE FROM FUNCTION FUSION GENERAL GENERATED GET GLOBAL GO GOTO GRANT GRANTED GROUP GROUPING HANDLER "
             +
             "HAVING HIERARCHY HOLD HOST IDENTITY IMMEDIATE IMPLEMENTATION INCLUDING INCREMENT INDEX INDICATOR INITIALLY INOUT "
             +
             "INPUT INSENSITIVE INSERT INSTANCE INSTANTIABLE INSTEAD INTERSECT INTERSECTION INTO INVOKER ISOLATION ITERATE KEEP "
             +
             "KEY KEY_MEMBER KEY_TYPE LANGUAGE LARGE LAST LATERAL LEADING LEVEL LOCAL LOCATOR LOCK MAP MATCH MATCHED MAXVALUE "
             +
             "MEMBER MERGE MESSAGE_LENGTH MESSAGE_OCTET_LENGTH MESSAGE_TEXT METHOD MINUS MINVALUE MODE MODIFIES MODIFY MODULE "
             +
             "MORE MULTISET MUMPS NAME NAMES NATURAL NESTING NEW NEXT NO NONE NORMALIZE NORMALIZED NOWAIT NULL NULLABLE NULLIF "
             +
             "NULLS NUMBER OBJECT OCTETS OF OFF OLD ON ONLY OPEN OPTION OPTIONS ORDER ORDERING ORDINALITY OTHERS OUT OUTPUT OVER "
             +
             "OVERRIDING PAD PARAMETER PARAMETER_MODE PARAMETER_NAME PARAMETER_ORDINAL_POSITION PARAMETER_SPECIFIC_CATALOG "
             +
             "PARAMETER_SPECIFIC_NAME PARAMETER_SPECIFIC_SCHEMA PARTIAL PARTITION PASCAL PASSWORD PERCENT PERCENTILE_CONT "
             +
             "PERCENTILE_DISC PLACING PLI PRECEDING PREPARE PRESERVE PRIMARY PRIOR PRIVILEGES PROCEDURE PUBLIC RANGE READ READS "
             +
             "RECURSIVE REF REFERENCES REFERENCING REGR_AVGX REGR_AVGY REGR_COUNT REGR_INTERCEPT REGR_R2 REGR_SLOPE REGR_SXX "
             +
             "REGR_SXY REGR_SYY RELATIVE RELEASE RENAME REPEATABLE REPLACE RESTART RESTRICT RESULT RETURN RETURNED_CARDINALITY "
             +
             "RETURNED_LENGTH RETURNED_OCTET_LENGTH RETURNED_SQLSTATE RETURNS REUSE REVOKE ROLE ROLLBACK ROLLUP ROUTINE "
             +
             "ROUTINE_CATALOG ROUTINE_NAME ROUTINE_SCHEMA ROW ROWS SAVEPOINT SCALE SCHEMA SCHEMA_NAME SCOPE SCOPE_CATALOG SCOPE_NAME "
             +
             "SCOPE_SCHEMA SCROLL SEARCH SECTION SECURITY SELECT SELF SENSITIVE SEQUENCE SERIALIZABLE SERVER_NAME SESSION SET SETS "
             +
             "SHARE SHOW SIMPLE SIZE SOURCE SPACE SPECIFIC SPECIFIC_NAME SPECIFICTYPE SQL SQLEXCEPTION SQLSTATE SQLWARNING START "
             +
             "STATE STATEMENT STATIC STATISTICS STRUCTURE STYLE SUBCLASS_ORIGIN SUBLIST SUBMULTISET SYMMETRIC SYSTEM SYSTEM_USER "
             +
             "TABLE TABLE_NAME TABLESAMPLE TEMPORARY TERMINATE THAN THEN TIES TIMEZONE_HOUR TIMEZONE_MINUTE TO TOP_LEVEL_COUNT "
             +
             "TRAILING TRANSACTION TRANSACTION_ACTIVE TRANSACTIONS_COMMITTED TRANSACTIONS_ROLLED_BACK TRANSFORM TRANSFORMS "
             +
             "TRANSLATION TREAT TRIGGER TRIGGER_CATALOG TRIGGER_NAME TRIGGER_SCHEMA TRUE UESCAPE UNBOUNDED UNCOMMITTED UNDER "
             +
             "UNION UNIQUE UNKNOWN UNNAMED UNTIL UPDATE USAGE USER USER_DEFINED_TYPE_CATALOG USER_DEFINED_TYPE_CODE "
             +
             "USER_DEFINED_TYPE_NAME USER_DEFINED_TYPE_SCHEMA USING VALUE VALUES VIEW VOLATILE WHEN WHENEVER WHERE WINDOW "
             +
             "WITHIN WORK WRITE ALLOCATION AMP ANALYSIS ANSIDATE ARGLPAREN ATTR ATTRS BUT BYTES CASE_N CASESPECIFIC CD " +
             "CHANGERATE CHAR2HEXINT CHARS CHARSET_COLL CHECKSUM COLUMNSPERINDEX COLUMNSPERJOININDEX COMPARISON COMPILE CONSUME " +
             "COSTS CPP CPUTIME DATEFORM DBC DEBUG DEL DEMOGRAPHICS DENIALS DIAGNOSTIC DIGITS DISABLED DUAL DUMP " +
             "EBCDIC ECHO ELSEIF ENABLED ENCRYPT ERROR ERRORFILES ERRORTABLES ET EXCL EXPIRE FALLBACK FASTEXPORT FREESPACE " +
             "GIVE WAIT WARNING WHILE ZEROIFNULL UDTCASTAS UDTCASTLPAREN UDTMETHOD UDTTYPE UDTUSAGE UNDEFINED UNDO UPD UPPERCASE " +
             "HASH HASHAMP HASHBAKAMP HASHBUCKET HASHROW HELP HIGH IFP INCONSISTENT INDEXESPERTABLE INDEXMAINTMODE INITIATE INS " +
             "INTEGERDATE IOCOUNT JAVA JIS_COLL JOURNAL KANJI1 KANJISJIS KBYTE KBYTES KILOBYTES KURTOSIS LATIN LEAVE LOADING " +
             "LOCKEDUSEREXPIRE LOCKING LOGGING LOGON LOW MACRO MAXCHAR MAXIMUM MAXLOGONATTEMPTS MCHARACTERS MDIFF MEDIUM " +
             "MINCHAR MINDEX MINIMUM MLINREG MLOAD MODIFIED MONITOR MONRESOURCE MONSESSION MULTINATIONAL NAMED NEW_TABLE " +
             "NULLIFZERO OBJECTS OLD_TABLE ORDERED_ANALYTIC OVERRIDE PARTITIONED PERM PERMANENT PRINT PRIVATE PROFILE " +
             "PROTECTED PROTECTION QUALIFIED QUALIFY QUEUE QUERY RANDOMIZED RECALC REPLACEMENT REPLCONTROL REPLICATION " +
             "REQUEST RESTORE RESUME RET RETAIN RETRIEVE REVALIDATE RIGHTS ROLLFORWARD SAMPLE SAMPLEID SAMPLES SEARCHSPACE " +
             "SEED SEL SETRESRATE SETSESSRATE SKEW SPECCHAR SPL SPOOL SQLTEXT STARTUP STAT STATS STEPINFO STRING_CS " +
             "SUBSCRIBER SUMMARY SUMMARYONLY SUSPEND SYSTEMTEST TARGET TBL_CS TD_GENERAL TD_INTERNAL THRESHOLD TITLE " +
             "TOP TPA TRACE TRANSLATE_CHK")
                .Split(" \r\n".ToCharArray(),
                       System.StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// Built the same way as TdReservedWords. The field is public and static, so its elements
        /// are shared by every instance and by any outside reader, and a change to one element
        /// would show everywhere.
        /// </summary>
        public static readonly string[] TdFunctions =
            ("ABS ACOS ACOSH ADD_MONTHS AG ASCII ASIN ATAN ATAN2 AVG CAST CEIL CEILING CHAR_LENGTH CHARACTER_LENGTH " +
             "COALESCE CONVERT COS COUNT CUME_DIST CURRENT_DATE CURRENT_TIME CURRENT_TIMESTAMP CURRENT_USER DAY " +
             "DEGREES DENSE_RANK ELSE EVERY EXP EXTRACT FLOOR FOR FOUND HOUR IF LENGTH LN LOCALTIME LOCALTIMESTAMP " +
             "LOG LOOP LOWER MAX MIN MINUTE MOD MONTH OCTET_LENGTH OVERLAPS OVERLAY PERCENT_RANK POSITION POWER RADIANS " +
             "RANDOM RANK REPEAT ROW_COUNT ROW_NUMBER SECOND SESSION_USER SIN SQRT STDDEV_POP STDDEV_SAMP SUBSTR " +
             "SUBSTRING SUM TAN TRANSLATE TRIM UNICODE UNNEST UPPER VAR_POP VAR_SAMP WIDTH_BUCKET ASINH ATANH " +
             "YEAR AVE AVERAGE CONVERT_TABLE_HEADER COSH CSUM DATABLOCKSIZE MAVG MSUBSTR MSUM QUANTILE RANGE_N " +
             "SINH SOUNDEX TANH")
                .Split(" \r\n".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// The verbatim string runs over two lines, so the break inside it may be CRLF or LF
        /// depending on the file; both characters are separators, so either form splits cleanly.
        /// The trailing space before the break would otherwise leave an empty entry, which
        /// RemoveEmptyEntries drops. Only whitespace separates entries, so multi-character symbols
        /// such as ||/, &lt;&lt;| and @@@ stay whole.
        /// </summary>
        private static readonly string[] TdOperators = (@"+ - * / ^ ** % ! || = <> != > >= < <= :: := |/ ||/ !! @ & | # ~ << >> 
@-@ @@ <-> && &< &> <<| |>> &<| |&> <^ >^ ?# ?- ?| ?-| ?|| @> <@ ~= <<= >>= @@@")
            .Split(" \r\n".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);


        /// <summary>
        /// Holds the keyword operators and comparison words such as AND, JOIN and EQ, plus the *
        /// symbol. The line break in the verbatim text is removed by the same split, so RIGHT and
        /// SIMILAR become two separate entries.
        /// </summary>
        public static readonly string[] TdOperatorsMore = (@"* ADD ALIAS ALL AND ANY BETWEEN CROSS EXISTS FULL IN INNER IS JOIN LEFT LIKE LIMIT NOT OR OUTER RIGHT 
SIMILAR SOME EQ GE LE GT LT NE")
            .Split(" \r\n".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// Entries are single words, so a multi-word type appears only as its parts; for example
        /// DOUBLE PRECISION contributes DOUBLE and PRECISION, and TIME WITH TIME ZONE is covered by
        /// TIME, WITH and ZONE.
        /// </summary>
        public static readonly string[] TdDataTypes =
            ("BIGINT BOOLEAN BYTE BYTEINT CHAR CHARACTER CLOB DATE DECIMAL DOUBLE FLOAT INT INTEGER INTERVAL NATIONAL NCHAR NUMERIC " +
             "PATH PRECISION REAL ROWID SMALLINT TEXT TIME TIMESTAMP TYPE VARCHAR VARYING WITH WITHOUT ZONE GRAPHIC VARBYTE VARGRAPHIC " +
             "LONG NCLOB")
                .Split(" \r\n".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
    }
}
