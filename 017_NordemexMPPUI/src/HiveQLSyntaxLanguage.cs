/*
 * Gives the SQL highlighter HiveQL word lists by overriding the base class's list properties with
 * static arrays built from space- and newline-separated text. It also turns off the base class's
 * square-bracket highlighting.
 */
using System;
using ActiproSoftware.SyntaxEditor;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.UI
{
    /// <summary>HiveQL word lists; backquoted names, not [brackets], quote identifiers.</summary>
    public class HiveQLSyntaxLanguage : SQLSyntaxLanguage
    {
        /// <summary>
        /// Both constructors only pass their arguments to SQLSyntaxLanguage.
        /// </summary>
        public HiveQLSyntaxLanguage(SyntaxHiliteSettings settings) : base(settings)
        {
        }

        public HiveQLSyntaxLanguage(string key, bool secure, SyntaxHiliteSettings settings) : base(key, secure, settings)
        {
        }

        /// <summary>
        /// Returning false turns off the base class's highlighting of [bracketed] text.
        /// </summary>
        protected override bool HiliteSquareStrings { get { return false; } }
        protected override string[] ReservedWords { get { return HiveReservedWords; } }
        protected override string[] Functions { get { return HiveFunctions; } }
        protected override string[] Operators { get { return HiveOperators; } }
        protected override string[] OperatorsMore { get { return HiveOperatorsMore; } }
        protected override string[] DataTypes { get { return HiveDataTypes; } }

        /// <summary>
        /// Splits on spaces, CR and LF and drops empty entries, so the line breaks inside the
        /// verbatim lists below yield no blank words.
        /// </summary>
        private static string[] Words(string s)
        {
            return s.Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Static fields are initialised in textual order when the class is first used; Words is a
        /// static method, so it can be called here.
        /// </summary>
        public static readonly string[] HiveReservedWords = Words(@"ADD AFTER ALTER ANALYZE ARCHIVE AS ASC BUCKET BUCKETS BY CASCADE CASE CHANGE CLUSTER
CLUSTERED COLLECTION COLUMN COLUMNS COMMENT COMPUTE CREATE DATA DATABASE DATABASES DBPROPERTIES DEFERRED DELIMITED DESC DESCRIBE
DIRECTORY DISABLE DISTINCT DISTRIBUTE DROP ELSE ENABLE END ESCAPED EXPLAIN EXPORT EXTENDED EXTERNAL FIELDS FILEFORMAT FIRST FORMAT
FORMATTED FROM FUNCTION FUNCTIONS GRANT GROUP HAVING IF IMPORT INDEX INDEXES INPATH INPUTFORMAT INSERT INTO ITEMS KEYS LATERAL
LINES LOAD LOCAL LOCATION LOCK LOCKS MAPJOIN MSCK OF OFFLINE ON OPTION ORDER OUTPUTFORMAT OVERWRITE PARTITION PARTITIONED PARTITIONS
PRESERVE PURGE RECORDREADER RECORDWRITER REDUCE RENAME REPAIR REPLACE RESTRICT REVOKE ROW SCHEMA SCHEMAS SELECT SEMI SERDE
SERDEPROPERTIES SET SHOW SKEWED SORT SORTED STATISTICS STORED TABLE TABLES TABLESAMPLE TBLPROPERTIES TEMPORARY TERMINATED THEN
TO TOUCH TRANSFORM TRUNCATE UNARCHIVE UNION UNLOCK USE USING VALUES VIEW WHEN WHERE WITH OVER WINDOW PRECEDING FOLLOWING UNBOUNDED CURRENT");

        public static readonly string[] HiveFunctions = Words(@"ABS ACOS ASIN ATAN AVG BIN CAST CEIL CEILING COALESCE COLLECT_SET CONCAT CONCAT_WS
CONV COS COUNT DATE_ADD DATE_SUB DATEDIFF DAY DEGREES E EXP EXPLODE FLOOR FROM_UNIXTIME GET_JSON_OBJECT HEX HOUR IF INSTR
LCASE LENGTH LN LOCATE LOG LOG10 LOG2 LOWER LPAD LTRIM MAX MIN MINUTE MONTH NEGATIVE NVL PARSE_URL PERCENTILE PI PMOD POSITIVE
POW POWER RADIANS RAND REGEXP_EXTRACT REGEXP_REPLACE REPEAT REVERSE ROUND RPAD RTRIM SECOND SIGN SIN SIZE SORT_ARRAY SPACE
SPLIT SQRT STDDEV STDDEV_POP STDDEV_SAMP SUBSTR SUBSTRING SUM TAN TO_DATE TRIM UCASE UNHEX UNIX_TIMESTAMP UPPER VAR_POP VAR_SAMP
VARIANCE WEEKOFYEAR YEAR ROW_NUMBER RANK DENSE_RANK LEAD LAG FIRST_VALUE LAST_VALUE");

        /// <summary>
        /// Multi-character operators such as "==", "&lt;&gt;" and "&gt;=" are listed as words of
        /// their own, next to their single-character parts.
        /// </summary>
        public static readonly string[] HiveOperators = Words(@"+ - * / % & | ^ ~ = == <> != < <= > >= !");

        /// <summary>
        /// Logical words, join keywords and literals such as NULL, TRUE and FALSE go in the second
        /// operator list rather than the reserved words.
        /// </summary>
        public static readonly string[] HiveOperatorsMore = Words(@"ALL AND ANY BETWEEN CROSS EXISTS FULL IN INNER IS JOIN LEFT LIKE LIMIT NOT NULL OR
OUTER RIGHT RLIKE REGEXP TRUE FALSE");

        public static readonly string[] HiveDataTypes = Words(@"ARRAY BIGINT BINARY BOOLEAN CHAR DATE DECIMAL DOUBLE FLOAT INT MAP SMALLINT STRING
STRUCT TIMESTAMP TINYINT UNIONTYPE VARCHAR");
    }
}
