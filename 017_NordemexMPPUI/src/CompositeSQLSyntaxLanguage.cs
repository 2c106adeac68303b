/*
 * Supplies the keyword vocabulary for highlighting a composite SQL dialect. Five static word lists
 * are built once from whitespace-separated strings and handed to the SQLSyntaxLanguage base
 * through overridden properties. The constructors only forward their arguments to the base, so
 * everything specific to this dialect lies in which words sit in which list: reserved words,
 * functions, symbolic operators, word-like operators and hints, and data types. Each list is
 * returned by an override of a base property, so the base works with these words wherever it reads
 * those properties.
 */
using System;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.UI
{
    public class CompositeSQLSyntaxLanguage:SQLSyntaxLanguage
    {
        public CompositeSQLSyntaxLanguage(SyntaxHiliteSettings settings) : base(settings)
        {
        }

        /// <summary>
        /// Forwards key, secure and settings unchanged to the base constructor; like the
        /// settings-only overload, it sets no state of its own.
        /// </summary>
        public CompositeSQLSyntaxLanguage(string key, bool secure, SyntaxHiliteSettings settings) : base(key, secure, settings)
        {
        }

        /// <summary>
        /// Built once when the type is first used and shared by all instances. Split treats space,
        /// CR and LF each as a separator, and RemoveEmptyEntries drops the gaps they leave. For
        /// example, 'ASC \r\nASSERTION' splits into 'ASC', two empty strings and 'ASSERTION', and
        /// only 'ASC' and 'ASSERTION' are kept. The line breaks and trailing spaces inside the
        /// literal are therefore only layout, and any mix of them yields the same words.
        /// </summary>
        private static readonly string[] CompositeReservedWords = 
            ("DELETE DISTINCT EXCEPT GROUP BY HAVING INSERT INTERSECT OFFSET FETCH ORDER SELECT\r\n" + 
            "UNION UPDATE WHERE CASE ELSE BEGIN END DECLARE CASCADE FROM ON ABSOLUTE ACTION ALLOCATE ALTER ARE AS ASC \r\n" + 
            "ASSERTION ASTERISK AT AUTHORIZATION BIT_LENGTH BOOLEAN_CONDITION BOTH BREADTH CALL CASCADED CASE_EXPRESSION CASE_EXPRESSION_SIMPLE \r\n" + 
            "CAST_FUNCTION CATALOG CHARACTER_LENGTH CHECK CLOSE COLLATE COLLATION COLUMN COMMA COMMIT CONNECT CONNECTION CONSTANT CONSTRAINT \r\n" + 
            "CONSTRAINTS CONTINUE CORRESPONDING COUNT_STAR CREATE CURRENT CURRENT_USER CURSOR CYCLE\r\n"+
            "DATE_FUNCTION DEALLOCATE DEC DECLARED_VARIABLE DEFAULT DEFERRABLE DEFERRED DELIMITED_IDENTIFIER DEPTH DESC DESCRIBE DESCRIPTOR\r\n" + 
            "DIAGNOSTICS DISCONNECT DIVIDE DIVIDE_OR_SLASH DO DOMAIN DOT DOUBLE DROP ELSEIF END_EXEC EQ ESCAPE EXCEPTION EXEC EXECUTE EXPONENT EXTERNAL \r\n" + 
            "FALSE FIRST FOR FOREIGN FOUND FULL_PROCEDURE_REFERENCE FULL_TABLE_REFERENCE FUNCTION GE GET GLOBAL GO GOTO GRANT\r\n" + 
            "GROUP_CLAUSE GROUP_FUNCTION GT HAVING_CLAUSE HOUR IDENTIFIER IDENTITY IF IMMEDIATE IN_SUBQUERY INDEPENDENT INDEX INDICATOR INITIALLY INOUT\r\n" + 
            "INPUT INSENSITIVE INTO ISOLATION ITERATE JOINED_TABLE KEY LANGUAGE LAST LE LEADING LEAVE LEFT_BRACE LEFT_BRACKET LEFT_PAREN LEVEL \r\n" + 
            "LOCAL LOOP LT MATCH MINUS MINUTE MODULE MODULO MULTIPLY NAMES NATIONAL NATURAL NCHAR NEXT NO NOT_EQ NULL NULL_IF NUMBER NUMBER_DECIMAL\r\n" + 
            "NUMBER_FLOAT OCTET_LENGTH OF ONLY OPEN OPTION ORDER_CLAUSE OUT OUTPUT OVERLAPS PAD PARTIAL PATH PIPE PLUS POSITION_FUNCTION PRECISION \r\n" +
            "PREPARE PRESERVE PRIMARY PRIOR PRIVILEGES PROCEDURE PROCEDURE_REFERENCE PUBLIC QUOTATION_MARK QUOTED_STRING RAISE READ RECURSIVE REFERENCES\r\n" +
            "RELATIVE REPEAT RESTRICT REVOKE RIGHT_BRACE RIGHT_BRACKET RIGHT_PAREN ROLLBACK ROW ROWS SCHEMA SCROLL SEARCH SEARCHCONDITION\r\n" + 
            "SECOND SECTION SELECT_LIST SELECT_STAR SELECTED SELECTED_TABLE SEMI SESSION SESSION_USER SET SIZE SL_COMMIT\r\n" + 
            "SLASH_EXPRESSION SLASH_IDENTIFIER SLASH_IDENTIFIER_EXPRESSION SOURCE SQL SQL_IDENTIFIER SQL_LITERAL SQLCODE SQLERROR\r\n" + 
            "SQLSTATE SUBQUERY SYSTEM_USER TABLE TABLE_REFERENCE TABLE_REFERENCE_LIST TEMPORARY THEN TIMEZONE_HOUR TIMEZONE_MINUTE TO\r\n" + 
            "TO_CHAR TO_DATE TRAILING TRANSACTION TRANSLATE TRANSLATION TRUE TYPE UNARY_MINUS UNARY_PLUS UNIQUE UNKNOWN UNSIGNED_INTEGER\r\n" + 
            "UNTIL USAGE USE USER USER_FUNCTION USING VALUE VALUES VARYING VECTOR VERTBAR VIEW WHEN WHENEVER WHERE_CONDITION\r\n" + 
            "WHILE WITH WORK WRAPPED WRITE WS ZONE").
            Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// Split the same way as the reserved words. Besides standard aggregate, string, date, math
        /// and XML functions, the later lines add procedure-style names such as SENDEMAIL and
        /// REFRESHRESOURCECACHE, so these are listed as functions too.
        /// </summary>
        private static readonly string[] CompositeFunctions =
            ("AVG COUNT MAX MIN SUM XMLAGG NULLIF NVL NVL2\r\n" +
            "CHAR_LENGTH LENGTH CHR CONCAT LOWER LPAD POSITION REPLACE RPAD RTRIM SPACE SUBSTRING TRIM UPPER\r\n" + 
            "CAST FORMAT_DATE PARSE_DATE PARSE_TIME PARSE_TIMESTAMP TO_NUMBER TO_TIMESTAMP\r\n"+
            "CURRENT_DATE CURRENT_TIME CURRENT_TIMESTAMP DAY MONTH YEAR EXTRACT UTC_TO_TIMESTAMP\r\n" + 
            "ABS ACOS ASIN ATAN CEILING COS COT DEGREES EXP FLOOR LOG PI POWER RADIANS ROUND SIN SQRT TAN\r\n" + 
            "XMLAGG XMLATTRIBUTES XMLCONCAT XMLDOCUMENT XMLELEMENT XMLFOREST XMLNAMESPACES XMLQUERY XMLTEXT XPATH XSLT\r\n" + 
            "COALESCE DECODE CONVERT\r\n" +
            "CLEARMESSAGEPROPERTIES SENDMAPMESSAGE SENDTEXTMESSAGE SETMESSAGEPROPERTIES SETMESSAGEPROPERTY\r\n" + 
            "CANCELDATASOURCEREINTROSPECT CANCELRESOURCESTATISTICS CLEARRESOURCECACHE COPYRESOURCE CREATERESOURCECACHEKEY\r\n" +
            "GETDATASOURCEREINTROSPECTREPORT LOADRESOURCECACHESTATUS MOVERESOURCE REFRESHRESOURCECACHE REFRESHRESOURCESTATISTICS\r\n" + 
            "REINTROSPECTDATASOURCE RENAMERESOURCE RESOURCEEXISTS SENDRESULTSINEMAIL TESTALLDATASOURCECONNECTIONS TESTDATASOURCECONNECTION\r\n" + 
            "UPDATERESOURCECACHEENABLED UPDATERESOURCEENABLED ADDUSERNAMETOKEN CREATEELEMENT DELETEELEMENT ENCRYPTELEMENT LOGMESSAGETOFILE\r\n" + 
            "PROCESSSECURITYHEADER SETENVIRONMENTFROMNODEVALUE SETNODEVALUEFROMENVIRONMENT SIGNELEMENT SYNCDOMAIN GENERATEEVENT\r\n" + 
            "GETENVIRONMENT GETPROPERTY PAUSE SENDEMAIL SETENVIRONMENT PRINT").
            Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// Holds symbolic operators only. The trailing space in the literal leaves an empty entry
        /// that RemoveEmptyEntries drops, so the array holds the eleven symbols from '+' to
        /// '&gt;='.
        /// </summary>
        private static readonly string[] CompositeOperators = "+ / % * - = <> < > <= >= ".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Word-style operators and join keywords, followed by option names such as FORCE_ORDER and
        /// MAX_ROWS_LIMIT. '*' appears here as well as in CompositeOperators, so the two lists
        /// overlap.
        /// </summary>
        private static readonly string[] CompositeOperatorsMore = "* ADD ALL AND ANY BETWEEN CROSS EXISTS FULL IN INNER IS LEFT JOIN LIKE NOT OR OUTER REMOVE RIGHT SOME ALIAS\r\nCASE_SENSITIVE CHECK_VIEW_CONSTRAINTS DATA_SHIP_MODE DISABLE_CBO DISABLE_DATA_CACHE DISABLE_PLAN_CACHE DISABLE_PUSH\r\nDISABLE_STATISTICS DISABLE_THREADS FORCE_DISK FORCE_ORDER HASH IGNORE_TRAILING_SPACES LEFT_CARDINALITY MAX_ROWS_LIMIT \r\nNESTEDLOOP PARALLEL PARTITION_SIZE RIGHT_CARDINALITY ROUND_ROBIN ROWS_OFFSET SEMIJOIN SORTMERGE STRICT SWAP_ORDER".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Type names, including STRING and XML; the embedded CRLF is only a separator, like the
        /// spaces.
        /// </summary>
        private static readonly string[] CompositeDataTypes = "BINARY VARBINARY BLOB CLOB DECIMAL NUMERIC FLOAT REAL TINYINT SMALLINT INTEGER BIGINT INTERVAL STRING CHAR VARCHAR \r\nLONGVARCHAR XML BOOLEAN TIME DATE TIMESTAMP BIT CHARACTER INT".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// Each override returns the same static array on every call and for every instance, so a
        /// caller that writes into a returned array changes it for all of them.
        /// </summary>
        protected override string[] ReservedWords { get { return CompositeReservedWords; } }
        protected override string[] Functions { get { return CompositeFunctions; } }
        protected override string[] Operators { get { return CompositeOperators; } }
        protected override string[] OperatorsMore { get { return CompositeOperatorsMore; } }
        protected override string[] DataTypes { get { return CompositeDataTypes; } }

    }
}
