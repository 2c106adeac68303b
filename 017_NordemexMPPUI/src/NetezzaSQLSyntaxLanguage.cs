/*
 * Gives the SQLSyntaxLanguage base five Netezza word lists through overrides of its protected
 * properties: reserved words, functions, symbolic operators, word operators and data types. Each
 * list is a static array made once per type by splitting a verbatim string on spaces, carriage
 * returns and line feeds, with empty entries dropped. The getters hand back these shared arrays
 * directly, so all instances and callers see the same array objects. Both constructors only
 * forward their arguments to the matching base constructors.
 */
using System;
using Nordemex.MPP.Common;
using ActiproSoftware.SyntaxEditor;

namespace Nordemex.MPP.UI
{
    public class NetezzaSQLSyntaxLanguage : SQLSyntaxLanguage
    {
        public NetezzaSQLSyntaxLanguage(SyntaxHiliteSettings settings) : base(settings)
        {}

        public NetezzaSQLSyntaxLanguage(string key, bool secure, SyntaxHiliteSettings settings) : base(key, secure, settings)
        {}

        /// <summary>
        /// Returns the static array itself, not a copy, so a change to one of its elements would be
        /// seen by every instance.
        /// </summary>
        protected override string[] ReservedWords
        {
            get { return NetezzaReservedWords; }
        }

        protected override string[] Functions
        {
            get { return NetezzaFunctions; }
        }

        protected override string[] Operators
        {
            get { return NetezzaOperators; }
        }

        protected override string[] OperatorsMore
        {
            get { return NetezzaOperatorsMore; }
        }

        protected override string[] DataTypes
        {
            get { return NetezzaDataTypes; }
        }

        #region Words
        /// <summary>
        /// Some entries here also appear in other lists. POSITION and VERSION are also in
        /// NetezzaFunctions, ROWID and PRECISION in NetezzaDataTypes, and BETWEEN in
        /// NetezzaOperatorsMore, and each array keeps its own copy.
        /// </summary>
        public static readonly string[] NetezzaReservedWords
            = @"ABORT DEC LEADING RESET ADMIN REUSE AGGREGATE ALIGN DEFAULT LIMIT ROWS COMMIT
INSERT DEFERRABLE DEFERRED LISTEN ROWSETLIMIT ALLOCATE ASC DESC LOAD RULE ANALYSE DISTINCT LOCAL SEARCH 
ANALYZE DISTRIBUTE ORGANIZE LOCK SELECT DO MATERIALIZED SEQUENCE MINUS AS END MOVE SETOF
EXCEPT NATURAL SHOW BETWEEN EXCLUDE BINARY NEW BIT EXPLAIN SYSTEM BOTH
EXPRESS NOTNULL TABLE EXTEND NULL THEN CASE WHEN EXTERNAL NULLIF TIES DROP
NULLS FALSE CHECK FIRST TO CLUSTER TRAILING FOLLOWING OFF TRANSACTION
COLLATE OFFSET TRIGGER COLLATION FOREIGN OLD COLUMN FROM ON TRUE RENAME
CONSTRAINT ONLINE UNBOUNDED COPY FUNCTION ONLY UNION GENSTATS UNIQUE CURRENT GLOBAL
ORDER BY USER GROUP OTHERS USING HAVING OUT VACUUM IDENTIFIER_CASE OVER VERBOSE
VERSION INDEX PARTITION VIEW INITIALLY POSITION DELETE UPDATE SET NEXT VALUE VALUES TRUNCATE COMMENT
PRECEDING WHERE INOUT PRECISION WITH INTERSECT PRESERVE WRITE DEALLOCATE
PRIMARY RESET INTO REUSE ROWID CREATEXID DELETEXID DATASLICEID CREATE ALTER
PROCEDURE DATABASE GRANT REVOKE RETURN RETURNS LANGUAGE NZPLSQL DECLARE BEGIN EXCEPTION
EXEC EXECUTE IMMEDIATE BEGIN_PROC END_PROC RAISE NOTICE REPLACE CALL CALLER OWNER
CONSTANT EXIT ROLLBACK KEY TEMP SYNONYM GENERATE STATISTICS FINAL GROOM 
LIBRARY HOST SPU OBJECT REFERENCES SECURITY LEVEL CATEGORY COHORT PASSWORD LABEL
DATAOBJECT MAXERRORS DELIMITER DATESTYLE QUOTEDVALUE NULLVALUE ESCAPECHAR
CRINSTRING TRUNCSTRING DATEDELIM TIMESTYLE TIMEDELIM BOOLSTYLE CTRLCHARS
LOGDIR MAXROWS REQUIREQUOTES IGNOREZERO TIMEEXTRAZEROS Y2BASE FILLRECORD
FORMAT COMPRESS ENCODING REMOTESOURCE SOCKETBUFSIZE SKIPROWS CASCADE RESTRICT ACTION NO MODIFY
GROUPING SETS CUBE ROLLUP PLANFILE SCHEMA CATALOG
".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// Besides callable functions, this list also holds control words such as IF, ELSE, ELSIF,
        /// LOOP and FOR, and date part names such as EPOCH, YEAR, DOW and DOY.
        /// </summary>
        public static readonly string[] NetezzaFunctions = @"IF ELSE ELSIF COALESCE CAST EXTRACT DATE_PART NVL NVL2 DECODE LOOP FOR
TO_CHAR TO_DATE TO_NUMBER TO_TIMESTAMP EPOCH YEAR YEARS QUARTER MONTH MONTHS WEEK DAY 
DAYS DOW DOY HOUR HOURS MINUTE MINUTES SECOND SECONDS MILLISECOND MILLISECONDS 
MICROSECOND MICROSECONDS COUNT SUM MAX MIN AVG TRIM POSITION SUBSTRING CHARACTER_LENGTH
DLE_DST LE_DST NYSIIS DBL_MP PRI_MP SEC_MP SCORE_MP CURRENT_CATALOG CURRENT_DATE CURRENT_TIME
CURRENT_TIMESTAMP CURRENT_USER CURRENT_DB CURRENT_SID CURRENT_USERID CURRENT_USEROID SESSION_USER
ACOS ASIN ATAN ATAN2 COS COT DEGREES PI RADIANS SIN TAN RANDOM SETSEED
ABS CEIL EXP FACTORIAL FLOOR LN LOG MOD POW ROUND SIGN SQRT TRUNC INTNAND
INTNOR INTNXOR INTNNOT INTNSHL INTNSHR ASCII BTRIM CHR INITCAP INSTR LENGTH LOWER LPAD
LTRIM REPEAT RPAD RTRIM STRPOS SUBSTR TRANSLATE UPPER UNICHR UNICODE
ADD_MONTHS AGE DATE_PART DATE_TRUNC EXTRACT LAST_DAY MONTHS_BETWEEN
NEXT_DAY NOW OVERLAPS TIMEOFDAY ISFALSE ISNOTFALSE ISTRUE ISNOTTRUE VERSION GET_VIEWDEF
SQLERRM ROW_COUNT LAST_OID FOUND REVERSE DATETIME STDDEV STDDEV_POP STDDEV_SAMP VARIANCE
VAR_POP VAR_SAMP ROW_NUMBER RANK DENSE_RANK LEAD LAG FIRST_VALUE LAST_VALUE CURRENT_SCHEMA 
CURRENT_TX_SCHEMA CURRENT_SCHEMAID CURRENT_TX_SCHEMAID CURRENT_TX_PATH DB_ENCODING
SEARCH_PATH CHARCODES CHAR_LENGTH COMBINE_LABEL CURRENT_DBID CURRENT_PATH DCEIL DEXP DFLOOR
DLOG1 DLOG10 DPOW DROUND DSQRT DTRUNC FPOW GETDATABASEENCODING INT_MONTHS_BETWEEN NVARCHARCAT
QUOTE_IDENT QUOTE_LITERAL STRING_FROM_HEX STRING_TO_HEX TIMESTAMP_CMP TIMESTAMP_TO_LOCALTIME
UTF8CODES WIDTH_BUCKET
".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// Multi-character symbols such as ||, **, ::, := and &lt;&gt; survive as single entries
        /// because only whitespace splits the string, giving 18 entries in all.
        /// </summary>
        public static readonly string[] NetezzaOperators = @"+ - * / ^ ** % ! || = <> != > >= < <= :: :=".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// Word operators and join keywords; the * symbol is listed here as well as in
        /// NetezzaOperators.
        /// </summary>
        public static readonly string[] NetezzaOperatorsMore = @"* ADD ALL AND ANY BETWEEN CROSS EXISTS FULL IN INNER IS ILIKE LEFT JOIN LIKE NOT OR OUTER REMOVE RIGHT SOME ALIAS".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// Splitting on spaces breaks multi-word types apart, so each part is listed as its own
        /// word. DOUBLE PRECISION becomes DOUBLE and PRECISION, CHARACTER VARYING becomes CHARACTER
        /// and VARYING, and TIME ZONE becomes TIME and ZONE.
        /// </summary>
        public static readonly string[] NetezzaDataTypes = @"BYTEINT SMALLINT INTEGER BIGINT INT INT1 INT2 INT4 INT8 NUMERIC DECIMAL
FLOAT REAL DOUBLE PRECISION CHAR CHARACTER VARYING VARCHAR NCHAR NVARCHAR NATIONAL
BOOLEAN BOOL DATE TIME ZONE TIMETZ TIMESTAMP TIMESPAN INTERVAL ROWID REFTABLE
ROWTYPE TYPE VARRAY RECORD VARBINARY ST_GEOMETRY".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);


        #endregion
    }
}
