/*
 * Supplies MySQL word lists to a SQL syntax highlighter base class. Five static arrays are built
 * once, when the type is first used, by splitting whitespace-separated literals. The protected
 * overrides of the base's properties return those arrays. The class also switches off
 * square-bracket string highlighting, and both constructors pass their arguments unchanged to the
 * base.
 */
using System;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.UI
{
    public class MySqlSQLSyntaxLanguage : SQLSyntaxLanguage
    {
        #region static variables

        /// <summary>
        /// Splitting on space, CR and LF with RemoveEmptyEntries keeps the line breaks and repeated
        /// spaces in the verbatim literal from producing empty entries; for example "COLLATE
        /// \r\nCOLUMN" yields just "COLLATE" and "COLUMN".
        /// </summary>
        public static readonly string[] MySqlReservedWords = @"ALTER ANALYZE AS ASC ASENSITIVE BEFORE BINARY BLOB BOTH BY CALL CASCADE CASE CHECK COLLATE 
COLUMN CONDITION CONSTRAINT CONTINUE CREATE CURSOR DATABASE DEC DECLARE DEFAULT DELETE DESC DESCRIBE 
DETERMINISTIC DISTINCT DROP EACH EXIT EXPLAIN FALSE FETCH FORCE FOREIGN FROM GRANT GROUP HAVING IGNORE 
INDEX INOUT INSENSITIVE INSERT INTO ITERATE KEY LEADING LOAD LOCK MATCH MAXVALUE MODIFIES NATURAL NULL 
ON OPTION ORDER OUT PRIMARY PROCEDURE RANGE READ READS REFERENCES RELEASE RENAME REPLACE RESTRICT RETURN 
REVOKE SCHEMA SELECT SENSITIVE SET SHOW SPECIFIC SQL SQLEXCEPTION SQLSTATE SQLWARNING TABLE THEN TO 
TRAILING TRIGGER TRUE UNION UNIQUE UPDATE USAGE USING VALUES WHEN WHERE WRITE GENERAL MAXVALUE 
WITH ACCESSIBLE CHANGE DATABASES DELAYED DISTINCTROW DUAL ELSEIF ENCLOSED ESCAPED FULLTEXT HIGH_PRIORITY
INFILE KEYS KILL LEAVE LINEAR LINES LOW_PRIORITY MASTER_SSL_VERIFY_SERVER_CERT NO_WRITE_TO_BINLOG 
OPTIMIZE OPTIONALLY OUTFILE PURGE READ_WRITE REQUIRE RESIGNAL RLIKE SCHEMAS SEPARATOR SIGNAL 
SPATIAL SSL TERMINATED UNDO UNLOCK USE WHILE IGNORE_SERVER_IDS MASTER_HEARTBEAT_PERIOD RESIGNAL SIGNAL SLOW
TRUNCATE".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// Built with the same split as the reserved words, and returned by the Functions override.
        /// </summary>
        public static readonly string[] MySqlFunctions = @"CONVERT CURRENT_DATE CURRENT_TIME CURRENT_TIMESTAMP CURRENT_USER DIV ELSE FOR IF LOCALTIME 
LOCALTIMESTAMP LOOP MOD REPEAT DAY_HOUR DAY_MICROSECOND DAY_MINUTE DAY_SECOND HOUR_MICROSECOND 
HOUR_MINUTE HOUR_SECOND MINUTE_MICROSECOND MINUTE_SECOND REGEXP SECOND_MICROSECOND SQL_BIG_RESULT 
SQL_CALC_FOUND_ROWS SQL_SMALL_RESULT UTC_DATE UTC_TIME UTC_TIMESTAMP YEAR_MONTH COUNT".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// The only list that is not public; it holds symbol operators and is reachable from
        /// outside only through the Operators override.
        /// </summary>
        static readonly string[] MySqlOperators = @"+ - * / ^ % ! || = <> != > >= < <= << >>".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// Word operators such as AND, JOIN and LIKE, kept apart from the symbol operators.
        /// </summary>
        public static readonly string[] MySqlOperatorsMore = @"* ADD ALL AND BETWEEN CROSS EXISTS IN INNER IS JOIN LEFT LIKE LIMIT NOT OR OUTER RIGHT STARTING 
STRAIGHT_JOIN XOR".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        public static readonly string[] MySqlDataTypes = @"BIGINT CHAR CHARACTER DECIMAL DOUBLE FLOAT FLOAT4 FLOAT8 INT INT1 INT2 INT3 INT4 INT8 
INTEGER INTERVAL NUMERIC PRECISION REAL SMALLINT VARCHAR VARYING LONG LONGBLOB LONGTEXT
MEDIUMBLOB MEDIUMINT MEDIUMTEXT MIDDLEINT TINYBLOB TINYINT TINYTEXT UNSIGNED VARBINARY VARCHARACTER
ZEROFILL".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        #endregion

        /// <summary>
        /// False tells the base not to highlight square-bracketed text as strings; MySQL quotes
        /// identifiers with backticks, not brackets.
        /// </summary>
        protected override bool HiliteSquareStrings
        {
            get { return false; }
        }

        public MySqlSQLSyntaxLanguage(SyntaxHiliteSettings settings)
            : base(settings)
        {
        }

        public MySqlSQLSyntaxLanguage(string key, bool secure, SyntaxHiliteSettings settings)
            : base(key, secure, settings)
        {
        }

        #region protected overrides

        /// <summary>
        /// Each call returns the same shared static array, so changing an element alters the list
        /// for every instance.
        /// </summary>
        protected override string[] ReservedWords
        {
            get { return MySqlReservedWords; }
        }

        protected override string[] Functions
        {
            get { return MySqlFunctions; }
        }

        protected override string[] Operators
        {
            get { return MySqlOperators; }
        }

        protected override string[] OperatorsMore
        {
            get { return MySqlOperatorsMore; }
        }

        protected override string[] DataTypes
        {
            get { return MySqlDataTypes; }
        }

        #endregion
    }
}
