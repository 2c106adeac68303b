/*
 * Supplies a ParAccel dialect of SQL to the SQLSyntaxLanguage base class by overriding its five
 * word-list properties. Each list is built once per type, when the static fields initialize, by
 * splitting a verbatim string literal on whitespace. The constructors only forward their
 * arguments, so all ParAccel-specific behaviour comes from the arrays that the overrides return.
 */
using System;
using Nordemex.MPP.Common;
using ActiproSoftware.SyntaxEditor;

namespace Nordemex.MPP.UI
{
    /// <summary>
    /// Adds no state of its own; every instance returns the same five static arrays.
    /// </summary>
    public class ParAccelSQLSyntaxLanguage : SQLSyntaxLanguage
    {
        /// <summary>
        /// Forwards the highlighting settings unchanged to the base constructor.
        /// </summary>
        public ParAccelSQLSyntaxLanguage(SyntaxHiliteSettings settings) : base(settings) { }

        /// <summary>
        /// Passes key, secure and settings straight to the matching base constructor and adds
        /// nothing after it.
        /// </summary>
        public ParAccelSQLSyntaxLanguage(string key, bool secure, SyntaxHiliteSettings settings) : base(key, secure, settings)
        {

        }
        #region Static

        /// <summary>
        /// Splitting on space, CR and LF with RemoveEmptyEntries turns "A B\r\nC" into exactly
        /// three entries, because the empty pieces between CR and LF are dropped. Repeated words
        /// such as DESC are kept as separate entries.
        /// </summary>
        private static readonly string[] ParAccelReservedWords = @"DEFERRABLE ANALYSE DESC REFERENCES ANALYZE DISABLE DISTINCT SELECT DO ARRAY MINUS AS ENABLE NEW ASC 
END TABLE BOTH EXCEPT NULL THEN CASE FALSE NULLS TO OFF CHECK FOREIGN TRAILING COLLATE FROM TRUE COLUMN 
GRANT OLD UNION CONSTRAINT GROUP ON UNIQUE CREATE HAVING ONLY USER IGNORE USING ORDER WHEN INITIALLY PARTITION 
WHERE INTERSECT PERCENT INTO PLACING DEFAULT LEADING PRIMARY ABSOLUTE DESC ACTION DISTINCT SCROLL ALTER DROP 
SELECT ANALYZE DYNAMIC SERIALIZABLE NATURAL SET END NEW ESCAPE NEXT SETOF NO SHOW EXECUTE EXPLAIN FALSE ARRAY 
NOTNULL AS NOWAIT ASC FETCH STATIC AT STATISTICS AUTHORIZATION FIRST NULLIF NULL STDIN BEGIN STDOUT FORCE OF 
BINARY FOREIGN OFF FROM OFFSET TABLE TEMP BOTH FUNCTION OLD TEMPORARY ON GLOBAL ONLY THEN GO OPEN CASCADE GOTO 
OPERATOR CASE GRANT OPTION GROUP TO ORDER HAVING TRAILING OUTPUT TRANSACTION CHECK IDENTITY TREAT CLOSE TRUE COLUMN 
TRUNCATE COMMIT COMMITTED PASSWORD PLACING UNCOMMITTED INDEX UNION CONSTRAINT CONTINUE INSENSITIVE UNIQUE INSERT 
PRIMARY COPY UNKNOWN PRIOR UPDATE INTERSECT USAGE CSV PRIVILEGES CREATE INTO PROCEDURE USER USING ISNULL VACUUM 
ISOLATION QUOTE VALUES CURSOR KEY READ DATABASE LANGUAGE LAST LEADING REFERENCES VERBOSE RELATIVE VIEW LEVEL REPEATABLE 
WHEN LOCAL RESTRICT WHERE DEALLOCATE RETURN DEC RETURNS LOCK REVOKE WORK DECLARE DEFAULT ROLLBACK ROW DELETE 
DELIMITER SCHEMA SORTKEY DISTKEY ENCODE ENCRYPT DISTSTYLE BY COMMENT RENAME OWNER EVEN NONE
RECOVER RESORT LUN LUNS SYSDATE TOP OFFLINE CURRENT_USER_ID SCHEMABINDING DISABLE_DEF_CNST_CHK SCONST MSECOND 
ANSI_DEFAULTS ENCRYPTION ANSI_NULL_DFLT_OFF SETERROR ANSI_NULL_DFLT_ON ANSI_NULLS EXECEPT ANSI_PADDING NOCOUNT 
SHOWPLAN_ALL ANSI_WARNINGS NOEXEC SHOWPLAN_TEXT NOLOAD ARITHABORT NOLOCK SMALLDATETIME ARITHIGNORE FAST_FORWARD 
SMALLMONEY FCONST NSTRING FIPS_FLAGGER NTEXT STDEV STDEVP BCONST FMTONLY NUMERIC_ROUNDABORT STR FORCEPLAN STRING 
FORWARD_ONLY OFFLINE OFFSETS BREAK GETDATE TEXTSIZE BULK BUY TINYINT CENTURY GZIP TOP IDENTITY_INSERT PARALLEL 
PARAM IMAGE PARSEONLY TYPECAST IMPLICIT_TRANSACTIONS UMINUS CONCAT_NULL_YIELDS_NULL CONST POSTFIXOP UNIONJOIN 
UNIQUEIDENTIFIER PRINT COUNT_BIG PRIVILEGE USE USECOND IO PROFILE QUERY_GOVERNOR_COST_LIMIT QUOTED_IDENTIFIER 
VAR RAISERROR VARBINARY CURSOR_CLOSE_ON_COMMIT KEYSET VARP DATEADD RECOMPILE DATEDIFF DATEPART DATEFIRST 
REMOTE_PROC_TRANSACTIONS WAITFOR REPLICATION DEADLOCK_PRIORITY WHILE DECADE REMOVEQUOTES LOCK_TIMEOUT XACT_ABORT 
XCONST DEFRAG LUNS XPX DELAY MARK ROWCOUNT MILLENNIUM
BYTEDICT DEFLATE DELTA DELTA32K GLOBALDICT256 GLOBALDICT64K MOSTLY8 MOSTLY16 MOSTLY320 RAW
RUNLENGTH TEXT255 TEXT32K AES128 AES256 TDES".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        
        /// <summary>
        /// Holds function names together with some keywords such as ELSE, FOR and IF, so these
        /// words come back from Functions rather than ReservedWords.
        /// </summary>
        private static readonly string[] ParAccelFunctions = @"LOCALTIME LOCALTIMESTAMP SESSION_USER ELSE CAST FOR CURRENT_DATE CURRENT_TIME CURRENT_TIMESTAMP CURRENT_USER 
MIN MINUTE MONTH SECOND ELSE SESSION_USER EXTRACT AVG FOR SUBSTRING SUM CAST HOUR OVERLAPS OVERLAY TRIM COALESCE IF 
POSITION CONVERT COUNT CURRENT_DATE CURRENT_TIME QUARTER CURRENT_TIMESTAMP CURRENT_USER DATETIME WEEK DAY LOCALTIME 
LOCALTIMESTAMP LOG LTRIM YEAR MAX RTRIM".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// Symbol operators are split only on whitespace, so multi-character tokens such as "||/"
        /// or "@@@" stay whole entries and are never broken into single characters.
        /// </summary>
        private static readonly string[] ParAccelOperators = @"+ - * / ^ ** % ! || = <> != > >= < <= :: := |/ ||/ !! @ & | # ~ << >> 
@-@ @@ <-> && &< &> <<| |>> &<| |&> <^ >^ ?# ?- ?| ?-| ?|| @> <@ ~= <<= >>= @@@".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        
        /// <summary>
        /// Holds word-form operators and join keywords; OFFSET also appears in the reserved-word
        /// list, so it is returned by both properties.
        /// </summary>
        private static readonly string[] ParAccelOperatorsMore = @"ALL LIMIT AND ANY SOME NOT OR IN ADD ALL AND EXISTS ANY SIMILAR NOT SOME BETWEEN FULL OR OUTER 
ILIKE IN INNER CROSS IS JOIN LEFT LIKE LIMIT RIGHT OFFSET".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            
        /// <summary>
        /// Multi-word types appear as separate words, for example DOUBLE and PRECISION or WITH,
        /// TIME and ZONE, because the split breaks every phrase at its spaces.
        /// </summary>
        private static readonly string[] ParAccelDataTypes = @"WITH WITHOUT MONEY DOUBLE NATIONAL NCHAR SMALLINT FLOAT NUMERIC NVARCHAR BIGINT BIT 
BOOL BOOLEAN TIME TIMESTAMP CHAR CHARACTER PRECISION INT INTEGER INTERVAL VARCHAR REAL VARYING WITH 
WITHOUT DECIMAL ZONE".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        #endregion
        #region Overrides

        /// <summary>
        /// Returns the shared static array itself, not a copy, so each call hands back the same
        /// instance.
        /// </summary>
        protected override string[] ReservedWords
        {
            get {
                return ParAccelReservedWords;
            }
        }

        /// <summary>
        /// Returns the function-name array built once in the static initializer.
        /// </summary>
        protected override string[] Functions
        {
            get { 
                return ParAccelFunctions;
            }
        }

        /// <summary>
        /// Returns the symbol-operator array unchanged.
        /// </summary>
        protected override string[] Operators
        {
            get {
                return ParAccelOperators;
            }
        }

        /// <summary>
        /// Returns the word-operator array unchanged.
        /// </summary>
        protected override string[] OperatorsMore
        {
            get {
                return ParAccelOperatorsMore;
            }
        }

        /// <summary>
        /// Returns the data-type word array unchanged, including the single words split out of
        /// multi-word type names.
        /// </summary>
        protected override string[] DataTypes
        {
            get {
                return ParAccelDataTypes;
            }
        }

        #endregion
    }
}
