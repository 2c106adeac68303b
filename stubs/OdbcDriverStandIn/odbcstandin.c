/*
 * Stand-in for ODBC drivers that can't be had on Linux here: the Hive ODBC drivers the connection strings name
 * ("Hortonworks Hive ODBC Driver", "Hive", "Apache Hive"), ParAccel's ("ParAccel") and Greenplum's, which the
 * connection dialog names "PostgreSQL Unicode". A small ODBC driver for unixODBC that hands every call on to a served
 * driver (MariaDB's Connector/ODBC for Hive, PostgreSQL's psqlODBC for ParAccel and Greenplum), read from its own
 * odbcinst.ini entry:
 *   ServedDriver=   path of the served driver's library
 *   Dialect=        Hive, ParAccel or Greenplum: the connection keys the named driver documents
 *   ServedSettings= KEY=value;... given to the served driver over the string's own (e.g. where the MariaDB
 *                   standing in for the Hive server listens, or psqlODBC's BoolsAsChar=0); Greenplum: only on a
 *                   Greenplum server (its version() names it), a PostgreSQL server's connection gets the served
 *                   driver as it is
 * Hive: host, port, UserName, Password, schema/database; and, as a Hive driver does, one catalog HIVE whose
 * schemas are the Hive databases, so SQLTables and SQLColumns are answered from information_schema through the
 * served driver. ParAccel: HostName/Server, PortNumber/Port, LogonID/UID, Password, Database. Greenplum: the
 * served driver's keys.
 * Only ANSI entry points: the driver manager converts the wide calls. Built and registered by
 * tests/services/start.sh.
 */
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sql.h>
#include <sqlext.h>
#include <odbcinst.h>

enum { PLAIN, HIVE, PARACCEL, GREENPLUM };

typedef struct Handle {
    SQLSMALLINT type;
    void *lib;                 /* the served driver */
    SQLHANDLE real;            /* the served driver's handle */
    SQLHANDLE realenv;         /* dbc: the served driver's environment */
    struct Handle *dbc;        /* stmt, desc: the connection */
    struct Handle *desc[4];    /* stmt: its implicit descriptors */
    int dialect;               /* dbc */
    SQLINTEGER odbcver;        /* env, and dbc (copied at allocation) */
    SQLINTEGER attr[16];       /* dbc: attributes set before the connection */
    SQLULEN attrval[16];
    int nattr;
    char state[6], msg[300];   /* the stand-in's own diagnostic */
} Handle;

static SQLRETURN fail(Handle *h, const char *state, const char *msg)
{
    snprintf(h->state, sizeof h->state, "%s", state);
    snprintf(h->msg, sizeof h->msg, "[OdbcDriverStandIn]%s", msg);
    return SQL_ERROR;
}

static void *sym(Handle *h, const char *name)
{
    h->state[0] = 0;
    return h->lib && h->real ? dlsym(h->lib, name) : NULL;
}

/* Hands a call on to the same function of the served driver, on its own handle. */
#define FWD(fn, handle, ...) do { Handle *h_ = (Handle *)(handle); void *f_ = sym(h_, #fn); \
    if (!f_) return fail(h_, h_->real ? "IM001" : "08003", h_->real ? "Driver does not support this function" : "Connection not open"); \
    return ((__typeof__(&fn))f_)(h_->real, ##__VA_ARGS__); } while (0)
#define REAL(h, fn) ((__typeof__(&fn))dlsym((h)->lib, #fn))

static Handle *wrap(SQLSMALLINT type, Handle *dbc, SQLHANDLE real)
{
    Handle *h = calloc(1, sizeof *h);
    h->type = type;
    h->dbc = dbc;
    h->lib = dbc ? dbc->lib : NULL;
    h->real = real;
    return h;
}

/* ---- connection strings ---- */

typedef struct { char key[64], val[512]; } Pair;

static int find(Pair *p, int n, const char *key)
{
    for (int i = 0; i < n; i++)
        if (!strcasecmp(p[i].key, key)) return i;
    return -1;
}

static int put(Pair *p, int n, const char *key, const char *val)
{
    int i = find(p, n, key);
    if (i < 0) {
        if (n == 64) return n;
        i = n++;
    }
    snprintf(p[i].key, sizeof p[i].key, "%s", key);
    snprintf(p[i].val, sizeof p[i].val, "%s", val);
    return n;
}

/* KEY=value;KEY={value};... into pairs; a later key replaces an earlier one */
static int parse(const char *s, Pair *p, int n)
{
    while (*s) {
        char key[64], val[512];
        size_t k = 0, v = 0;
        while (*s == ';' || *s == ' ') s++;
        while (*s && *s != '=' && *s != ';') { if (k < sizeof key - 1) key[k++] = *s; s++; }
        while (k && key[k - 1] == ' ') k--;
        key[k] = 0;
        if (*s == '=') s++;
        if (*s == '{') {
            for (s++; *s && !(*s == '}' && s[1] != '}'); s++) {
                if (*s == '}') s++;
                if (v < sizeof val - 1) val[v++] = *s;
            }
            if (*s) s++;
        }
        while (*s && *s != ';') { if (v < sizeof val - 1) val[v++] = *s; s++; }
        val[v] = 0;
        if (k) n = put(p, n, key, val);
    }
    return n;
}

/* the keys each named driver documents, and the served driver's names for them */
static const char *keymap[][3] = {
    { "Hive", "host", "SERVER" }, { "Hive", "UserName", "UID" }, { "Hive", "Password", "PWD" },
    { "Hive", "schema", "DATABASE" },
    { "ParAccel", "HostName", "SERVER" }, { "ParAccel", "PortNumber", "PORT" }, { "ParAccel", "LogonID", "UID" },
    { "ParAccel", "Password", "PWD" },
};

static const char *served_key(const char *dialect, const char *key)
{
    for (size_t i = 0; i < sizeof keymap / sizeof keymap[0]; i++)
        if (!strcasecmp(keymap[i][0], dialect) && !strcasecmp(keymap[i][1], key)) return keymap[i][2];
    return key;
}

static void copy_out(const char *s, SQLCHAR *out, SQLSMALLINT max, SQLSMALLINT *len)
{
    if (len) *len = (SQLSMALLINT)strlen(s);
    if (out && max > 0) snprintf((char *)out, max, "%s", s);
}

static void text(const SQLCHAR *s, SQLINTEGER n, char *buf, size_t size, const char *none)
{
    if (!s) n = SQL_NTS, s = (const SQLCHAR *)none;
    if (n == SQL_NTS) n = (SQLINTEGER)strlen((const char *)s);
    if ((size_t)n >= size) n = (SQLINTEGER)size - 1;
    memcpy(buf, s, n);
    buf[n] = 0;
}

/* ---- handles ---- */

SQLRETURN SQL_API SQLAllocHandle(SQLSMALLINT type, SQLHANDLE input, SQLHANDLE *output)
{
    Handle *in = (Handle *)input, *h;
    SQLHANDLE real = NULL;
    SQLRETURN r;
    switch (type) {
    case SQL_HANDLE_ENV:
        h = wrap(type, NULL, NULL);
        h->odbcver = SQL_OV_ODBC3;
        break;
    case SQL_HANDLE_DBC:
        /* the served driver is known only from the connection string */
        h = wrap(type, NULL, NULL);
        h->odbcver = in->odbcver;
        break;
    case SQL_HANDLE_STMT:
    case SQL_HANDLE_DESC:
        if (!sym(in, "SQLAllocHandle")) return fail(in, "08003", "Connection not open");
        r = REAL(in, SQLAllocHandle)(type, in->real, &real);
        if (!SQL_SUCCEEDED(r)) return r;
        h = wrap(type, in, real);
        break;
    default:
        return SQL_ERROR;
    }
    *output = h;
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLFreeHandle(SQLSMALLINT type, SQLHANDLE handle)
{
    Handle *h = (Handle *)handle;
    SQLRETURN r = SQL_SUCCESS;
    if (h->lib && h->real) r = REAL(h, SQLFreeHandle)(type, h->real);
    if (type == SQL_HANDLE_DBC && h->realenv) REAL(h, SQLFreeHandle)(SQL_HANDLE_ENV, h->realenv);
    if (!SQL_SUCCEEDED(r)) return r;
    for (int i = 0; i < 4; i++) free(h->desc[i]);
    free(h);
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLFreeStmt(SQLHSTMT s, SQLUSMALLINT option)
{
    if (option == SQL_DROP) return SQLFreeHandle(SQL_HANDLE_STMT, s);
    FWD(SQLFreeStmt, s, option);
}

SQLRETURN SQL_API SQLSetEnvAttr(SQLHENV env, SQLINTEGER attr, SQLPOINTER value, SQLINTEGER len)
{
    if (attr == SQL_ATTR_ODBC_VERSION) ((Handle *)env)->odbcver = (SQLINTEGER)(SQLLEN)value;
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLGetEnvAttr(SQLHENV env, SQLINTEGER attr, SQLPOINTER value, SQLINTEGER max, SQLINTEGER *len)
{
    if (attr != SQL_ATTR_ODBC_VERSION) return fail(env, "HY092", "Invalid attribute");
    *(SQLINTEGER *)value = ((Handle *)env)->odbcver;
    return SQL_SUCCESS;
}

/* ---- connections ---- */

SQLRETURN SQL_API SQLSetConnectAttr(SQLHDBC dbc, SQLINTEGER attr, SQLPOINTER value, SQLINTEGER len)
{
    Handle *h = (Handle *)dbc;
    if (!h->real) {
        /* kept until the served driver is loaded; numeric attributes only */
        if (len < 0 && len != SQL_NTS && h->nattr < 16) {
            h->attr[h->nattr] = attr;
            h->attrval[h->nattr++] = (SQLULEN)value;
        }
        return SQL_SUCCESS;
    }
    FWD(SQLSetConnectAttr, dbc, attr, value, len);
}

SQLRETURN SQL_API SQLGetConnectAttr(SQLHDBC dbc, SQLINTEGER attr, SQLPOINTER value, SQLINTEGER max, SQLINTEGER *len)
{
    FWD(SQLGetConnectAttr, dbc, attr, value, max, len);
}

/* pairs as KEY=value;..., braces only where a value needs them */
static void join(Pair *q, int m, char *s, size_t size)
{
    s[0] = 0;
    for (int i = 0; i < m; i++) {
        size_t l = strlen(s);
        snprintf(s + l, size - l, strpbrk(q[i].val, ";{}") ? "%s%s={%s}" : "%s%s=%s", l ? ";" : "", q[i].key, q[i].val);
    }
}

/* whether the served connection's server is Greenplum: its version() names it */
static int is_greenplum(Handle *h)
{
    SQLHSTMT st;
    char v[512] = "";
    SQLLEN len;
    if (!SQL_SUCCEEDED(REAL(h, SQLAllocHandle)(SQL_HANDLE_STMT, h->real, &st))) return 0;
    if (SQL_SUCCEEDED(REAL(h, SQLExecDirect)(st, (SQLCHAR *)"select version()", SQL_NTS)) && SQL_SUCCEEDED(REAL(h, SQLFetch)(st)))
        REAL(h, SQLGetData)(st, 1, SQL_C_CHAR, v, sizeof v, &len);
    REAL(h, SQLFreeHandle)(SQL_HANDLE_STMT, st);
    return strstr(v, "Greenplum") != NULL;
}

SQLRETURN SQL_API SQLDriverConnect(SQLHDBC dbc, SQLHWND hwnd, SQLCHAR *in, SQLSMALLINT inlen, SQLCHAR *out,
    SQLSMALLINT outmax, SQLSMALLINT *outlen, SQLUSMALLINT completion)
{
    Handle *h = (Handle *)dbc;
    Pair p[64], q[64];
    char given[4096], s[4096], plain[4096], driver[256], lib[1024], dialect[32], settings[1024];
    int n, m = 0;
    text(in, inlen, given, sizeof given, "");
    n = parse(given, p, 0);
    int d = find(p, n, "DRIVER");
    if (d < 0) return fail(h, "IM002", "No DRIVER in the connection string");
    snprintf(driver, sizeof driver, "%s", p[d].val);
    SQLGetPrivateProfileString(driver, "ServedDriver", "", lib, sizeof lib, "ODBCINST.INI");
    SQLGetPrivateProfileString(driver, "Dialect", "", dialect, sizeof dialect, "ODBCINST.INI");
    SQLGetPrivateProfileString(driver, "ServedSettings", "", settings, sizeof settings, "ODBCINST.INI");
    if (!(h->lib = dlopen(lib, RTLD_NOW | RTLD_LOCAL))) return fail(h, "IM003", dlerror());
    h->dialect = !strcasecmp(dialect, "Hive") ? HIVE : !strcasecmp(dialect, "ParAccel") ? PARACCEL
               : !strcasecmp(dialect, "Greenplum") ? GREENPLUM : PLAIN;

    /* the string in the served driver's keys (plain), its entry's settings over them (s) */
    for (int i = 0; i < n; i++)
        if (i != d) m = put(q, m, served_key(dialect, p[i].key), p[i].val);
    join(q, m, plain, sizeof plain);
    m = parse(settings, q, m);
    join(q, m, s, sizeof s);

    SQLRETURN r = REAL(h, SQLAllocHandle)(SQL_HANDLE_ENV, SQL_NULL_HANDLE, &h->realenv);
    if (SQL_SUCCEEDED(r)) r = REAL(h, SQLSetEnvAttr)(h->realenv, SQL_ATTR_ODBC_VERSION, (SQLPOINTER)(SQLLEN)h->odbcver, 0);
    if (SQL_SUCCEEDED(r)) r = REAL(h, SQLAllocHandle)(SQL_HANDLE_DBC, h->realenv, &h->real);
    if (!SQL_SUCCEEDED(r)) return fail(h, "IM004", "The served driver's SQLAllocHandle failed");
    for (int i = 0; i < h->nattr; i++)
        REAL(h, SQLSetConnectAttr)(h->real, h->attr[i], (SQLPOINTER)h->attrval[i], 0);
    /* Greenplum: connected as the string says, then again with the settings where the server is Greenplum */
    r = REAL(h, SQLDriverConnect)(h->real, NULL, (SQLCHAR *)(h->dialect == GREENPLUM ? plain : s), SQL_NTS, NULL, 0, NULL, SQL_DRIVER_NOPROMPT);
    if (SQL_SUCCEEDED(r) && h->dialect == GREENPLUM && is_greenplum(h)) {
        REAL(h, SQLDisconnect)(h->real);
        r = REAL(h, SQLDriverConnect)(h->real, NULL, (SQLCHAR *)s, SQL_NTS, NULL, 0, NULL, SQL_DRIVER_NOPROMPT);
    }
    if (SQL_SUCCEEDED(r)) copy_out(given, out, outmax, outlen);
    return r;
}

SQLRETURN SQL_API SQLDisconnect(SQLHDBC dbc) { FWD(SQLDisconnect, dbc); }

SQLRETURN SQL_API SQLGetInfo(SQLHDBC dbc, SQLUSMALLINT type, SQLPOINTER value, SQLSMALLINT max, SQLSMALLINT *len)
{
    FWD(SQLGetInfo, dbc, type, value, max, len);
}

SQLRETURN SQL_API SQLEndTran(SQLSMALLINT type, SQLHANDLE handle, SQLSMALLINT completion)
{
    Handle *h = (Handle *)handle;
    if (type == SQL_HANDLE_ENV) return SQL_SUCCESS;
    if (!sym(h, "SQLEndTran")) return fail(h, "08003", "Connection not open");
    return REAL(h, SQLEndTran)(type, h->real, completion);
}

SQLRETURN SQL_API SQLNativeSql(SQLHDBC dbc, SQLCHAR *in, SQLINTEGER inlen, SQLCHAR *out, SQLINTEGER max, SQLINTEGER *len)
{
    FWD(SQLNativeSql, dbc, in, inlen, out, max, len);
}

/* ---- diagnostics: the stand-in's own, else the served driver's ---- */

SQLRETURN SQL_API SQLGetDiagRec(SQLSMALLINT type, SQLHANDLE handle, SQLSMALLINT rec, SQLCHAR *state,
    SQLINTEGER *native, SQLCHAR *msg, SQLSMALLINT max, SQLSMALLINT *len)
{
    Handle *h = (Handle *)handle;
    if (h->state[0]) {
        if (rec != 1) return SQL_NO_DATA;
        if (state) memcpy(state, h->state, 6);
        if (native) *native = 0;
        copy_out(h->msg, msg, max, len);
        return SQL_SUCCESS;
    }
    if (!h->lib || !h->real) return SQL_NO_DATA;
    return REAL(h, SQLGetDiagRec)(type, h->real, rec, state, native, msg, max, len);
}

SQLRETURN SQL_API SQLGetDiagField(SQLSMALLINT type, SQLHANDLE handle, SQLSMALLINT rec, SQLSMALLINT id,
    SQLPOINTER info, SQLSMALLINT max, SQLSMALLINT *len)
{
    Handle *h = (Handle *)handle;
    if (h->state[0]) {
        if (rec == 0 && id == SQL_DIAG_NUMBER) { *(SQLINTEGER *)info = 1; return SQL_SUCCESS; }
        if (rec != 1) return SQL_NO_DATA;
        if (id == SQL_DIAG_SQLSTATE) { copy_out(h->state, info, max, len); return SQL_SUCCESS; }
        if (id == SQL_DIAG_MESSAGE_TEXT) { copy_out(h->msg, info, max, len); return SQL_SUCCESS; }
        return SQL_NO_DATA;
    }
    if (!h->lib || !h->real) {
        if (rec == 0 && id == SQL_DIAG_NUMBER) { *(SQLINTEGER *)info = 0; return SQL_SUCCESS; }
        return SQL_NO_DATA;
    }
    return REAL(h, SQLGetDiagField)(type, h->real, rec, id, info, max, len);
}

/* ---- statements ---- */

SQLRETURN SQL_API SQLSetStmtAttr(SQLHSTMT s, SQLINTEGER attr, SQLPOINTER value, SQLINTEGER len)
{
    if ((attr == SQL_ATTR_APP_ROW_DESC || attr == SQL_ATTR_APP_PARAM_DESC) && value)
        value = ((Handle *)value)->real;
    FWD(SQLSetStmtAttr, s, attr, value, len);
}

SQLRETURN SQL_API SQLGetStmtAttr(SQLHSTMT stmt, SQLINTEGER attr, SQLPOINTER value, SQLINTEGER max, SQLINTEGER *len)
{
    Handle *s = (Handle *)stmt;
    int d = attr == SQL_ATTR_APP_ROW_DESC ? 0 : attr == SQL_ATTR_APP_PARAM_DESC ? 1
          : attr == SQL_ATTR_IMP_ROW_DESC ? 2 : attr == SQL_ATTR_IMP_PARAM_DESC ? 3 : -1;
    if (d < 0) FWD(SQLGetStmtAttr, stmt, attr, value, max, len);
    /* a descriptor handle of the served driver goes out in a handle of the stand-in */
    SQLHANDLE real = NULL;
    if (!sym(s, "SQLGetStmtAttr")) return fail(s, "IM001", "Driver does not support this function");
    SQLRETURN r = REAL(s, SQLGetStmtAttr)(s->real, attr, &real, max, len);
    if (!SQL_SUCCEEDED(r)) return r;
    if (!s->desc[d] || s->desc[d]->real != real) {
        free(s->desc[d]);
        s->desc[d] = wrap(SQL_HANDLE_DESC, s->dbc, real);
    }
    *(SQLHANDLE *)value = s->desc[d];
    return r;
}

SQLRETURN SQL_API SQLPrepare(SQLHSTMT s, SQLCHAR *sql, SQLINTEGER len) { FWD(SQLPrepare, s, sql, len); }
SQLRETURN SQL_API SQLExecute(SQLHSTMT s) { FWD(SQLExecute, s); }
SQLRETURN SQL_API SQLExecDirect(SQLHSTMT s, SQLCHAR *sql, SQLINTEGER len) { FWD(SQLExecDirect, s, sql, len); }

SQLRETURN SQL_API SQLBindParameter(SQLHSTMT s, SQLUSMALLINT n, SQLSMALLINT io, SQLSMALLINT ctype, SQLSMALLINT sqltype,
    SQLULEN size, SQLSMALLINT digits, SQLPOINTER value, SQLLEN max, SQLLEN *ind)
{
    FWD(SQLBindParameter, s, n, io, ctype, sqltype, size, digits, value, max, ind);
}

SQLRETURN SQL_API SQLNumParams(SQLHSTMT s, SQLSMALLINT *n) { FWD(SQLNumParams, s, n); }

SQLRETURN SQL_API SQLDescribeParam(SQLHSTMT s, SQLUSMALLINT n, SQLSMALLINT *type, SQLULEN *size, SQLSMALLINT *digits,
    SQLSMALLINT *nullable)
{
    FWD(SQLDescribeParam, s, n, type, size, digits, nullable);
}

SQLRETURN SQL_API SQLParamData(SQLHSTMT s, SQLPOINTER *value) { FWD(SQLParamData, s, value); }
SQLRETURN SQL_API SQLPutData(SQLHSTMT s, SQLPOINTER data, SQLLEN len) { FWD(SQLPutData, s, data, len); }
SQLRETURN SQL_API SQLNumResultCols(SQLHSTMT s, SQLSMALLINT *n) { FWD(SQLNumResultCols, s, n); }

SQLRETURN SQL_API SQLDescribeCol(SQLHSTMT s, SQLUSMALLINT n, SQLCHAR *name, SQLSMALLINT max, SQLSMALLINT *len,
    SQLSMALLINT *type, SQLULEN *size, SQLSMALLINT *digits, SQLSMALLINT *nullable)
{
    FWD(SQLDescribeCol, s, n, name, max, len, type, size, digits, nullable);
}

SQLRETURN SQL_API SQLColAttribute(SQLHSTMT s, SQLUSMALLINT n, SQLUSMALLINT field, SQLPOINTER chars, SQLSMALLINT max,
    SQLSMALLINT *len, SQLLEN *num)
{
    FWD(SQLColAttribute, s, n, field, chars, max, len, num);
}

SQLRETURN SQL_API SQLBindCol(SQLHSTMT s, SQLUSMALLINT n, SQLSMALLINT type, SQLPOINTER value, SQLLEN max, SQLLEN *ind)
{
    FWD(SQLBindCol, s, n, type, value, max, ind);
}

SQLRETURN SQL_API SQLFetch(SQLHSTMT s) { FWD(SQLFetch, s); }
SQLRETURN SQL_API SQLFetchScroll(SQLHSTMT s, SQLSMALLINT dir, SQLLEN offset) { FWD(SQLFetchScroll, s, dir, offset); }

SQLRETURN SQL_API SQLGetData(SQLHSTMT s, SQLUSMALLINT n, SQLSMALLINT type, SQLPOINTER value, SQLLEN max, SQLLEN *ind)
{
    FWD(SQLGetData, s, n, type, value, max, ind);
}

SQLRETURN SQL_API SQLMoreResults(SQLHSTMT s) { FWD(SQLMoreResults, s); }
SQLRETURN SQL_API SQLRowCount(SQLHSTMT s, SQLLEN *n) { FWD(SQLRowCount, s, n); }
SQLRETURN SQL_API SQLCloseCursor(SQLHSTMT s) { FWD(SQLCloseCursor, s); }
SQLRETURN SQL_API SQLCancel(SQLHSTMT s) { FWD(SQLCancel, s); }

/* ---- descriptors ---- */

SQLRETURN SQL_API SQLGetDescField(SQLHDESC d, SQLSMALLINT rec, SQLSMALLINT id, SQLPOINTER value, SQLINTEGER max,
    SQLINTEGER *len)
{
    FWD(SQLGetDescField, d, rec, id, value, max, len);
}

SQLRETURN SQL_API SQLSetDescField(SQLHDESC d, SQLSMALLINT rec, SQLSMALLINT id, SQLPOINTER value, SQLINTEGER len)
{
    FWD(SQLSetDescField, d, rec, id, value, len);
}

SQLRETURN SQL_API SQLGetDescRec(SQLHDESC d, SQLSMALLINT rec, SQLCHAR *name, SQLSMALLINT max, SQLSMALLINT *len,
    SQLSMALLINT *type, SQLSMALLINT *subtype, SQLLEN *size, SQLSMALLINT *precision, SQLSMALLINT *scale,
    SQLSMALLINT *nullable)
{
    FWD(SQLGetDescRec, d, rec, name, max, len, type, subtype, size, precision, scale, nullable);
}

/* ---- catalog ---- */

/* runs a query of the stand-in on the served statement, its values as parameters */
static SQLRETURN query(Handle *s, const char *sql, char **values, int n)
{
    static SQLLEN nts = SQL_NTS;
    s->state[0] = 0;
    SQLRETURN r = REAL(s, SQLPrepare)(s->real, (SQLCHAR *)sql, SQL_NTS);
    for (int i = 0; i < n && SQL_SUCCEEDED(r); i++)
        r = REAL(s, SQLBindParameter)(s->real, i + 1, SQL_PARAM_INPUT, SQL_C_CHAR, SQL_VARCHAR, 512, 0, values[i], 0, &nts);
    if (SQL_SUCCEEDED(r)) r = REAL(s, SQLExecute)(s->real);
    REAL(s, SQLFreeStmt)(s->real, SQL_RESET_PARAMS);
    return r;
}

static const char *HiveTables =
    "SELECT TABLE_CAT, TABLE_SCHEM, TABLE_NAME, TABLE_TYPE, REMARKS FROM ("
    "SELECT 'HIVE' AS TABLE_CAT, TABLE_SCHEMA AS TABLE_SCHEM, TABLE_NAME, "
    "CASE TABLE_TYPE WHEN 'BASE TABLE' THEN 'TABLE' WHEN 'SYSTEM VIEW' THEN 'SYSTEM TABLE' ELSE TABLE_TYPE END AS TABLE_TYPE, "
    "TABLE_COMMENT AS REMARKS FROM information_schema.TABLES) t "
    "WHERE TABLE_SCHEM LIKE ? AND TABLE_NAME LIKE ? AND (? = '' OR FIND_IN_SET(TABLE_TYPE, ?) > 0) "
    "ORDER BY TABLE_TYPE, TABLE_CAT, TABLE_SCHEM, TABLE_NAME";

#define HIVE_TYPE "CASE DATA_TYPE WHEN 'bit' THEN -7 WHEN 'tinyint' THEN -6 WHEN 'smallint' THEN 5 WHEN 'mediumint' THEN 4 " \
    "WHEN 'int' THEN 4 WHEN 'bigint' THEN -5 WHEN 'float' THEN 7 WHEN 'double' THEN 8 WHEN 'decimal' THEN 3 " \
    "WHEN 'date' THEN 91 WHEN 'time' THEN 92 WHEN 'datetime' THEN 93 WHEN 'timestamp' THEN 93 WHEN 'char' THEN 1 " \
    "WHEN 'varchar' THEN 12 WHEN 'binary' THEN -2 WHEN 'varbinary' THEN -3 ELSE -1 END"

static const char *HiveColumns =
    "SELECT 'HIVE' AS TABLE_CAT, TABLE_SCHEMA AS TABLE_SCHEM, TABLE_NAME, COLUMN_NAME, "
    "CAST(" HIVE_TYPE " AS SIGNED) AS DATA_TYPE, UPPER(DATA_TYPE) AS TYPE_NAME, "
    "CAST(COALESCE(CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, DATETIME_PRECISION) AS SIGNED) AS COLUMN_SIZE, "
    "CAST(CHARACTER_OCTET_LENGTH AS SIGNED) AS BUFFER_LENGTH, CAST(NUMERIC_SCALE AS SIGNED) AS DECIMAL_DIGITS, "
    "CASE WHEN NUMERIC_PRECISION IS NULL THEN NULL ELSE 10 END AS NUM_PREC_RADIX, "
    "CASE IS_NULLABLE WHEN 'YES' THEN 1 ELSE 0 END AS NULLABLE, COLUMN_COMMENT AS REMARKS, NULLIF(COLUMN_DEFAULT, 'NULL') AS COLUMN_DEF, "
    "CAST(" HIVE_TYPE " AS SIGNED) AS SQL_DATA_TYPE, NULL AS SQL_DATETIME_SUB, "
    "CAST(CHARACTER_OCTET_LENGTH AS SIGNED) AS CHAR_OCTET_LENGTH, CAST(ORDINAL_POSITION AS SIGNED) AS ORDINAL_POSITION, "
    "IS_NULLABLE FROM information_schema.COLUMNS "
    "WHERE TABLE_SCHEMA LIKE ? AND TABLE_NAME LIKE ? AND COLUMN_NAME LIKE ? "
    "ORDER BY TABLE_SCHEM, TABLE_NAME, ORDINAL_POSITION";

SQLRETURN SQL_API SQLTables(SQLHSTMT stmt, SQLCHAR *cat, SQLSMALLINT catlen, SQLCHAR *schem, SQLSMALLINT schemlen,
    SQLCHAR *table, SQLSMALLINT tablen, SQLCHAR *type, SQLSMALLINT typelen)
{
    Handle *s = (Handle *)stmt;
    if (!s->dbc || s->dbc->dialect != HIVE) FWD(SQLTables, stmt, cat, catlen, schem, schemlen, table, tablen, type, typelen);
    /* Hive: the one catalog HIVE, its schemas the databases; table types as a list without quotes */
    char sc[256], tb[256], ty[256], types[256];
    size_t k = 0;
    text(schem, schemlen, sc, sizeof sc, "%");
    text(table, tablen, tb, sizeof tb, "%");
    text(type, typelen, ty, sizeof ty, "");
    for (char *c = ty; *c; c++)
        if (*c != '\'' && !(*c == ' ' && (k == 0 || types[k - 1] == ',' || c[1] == ',' || !c[1]))) types[k++] = *c;
    types[k] = 0;
    if (!strcmp(types, "%")) types[0] = 0;
    char *values[] = { sc, tb, types, types };
    return query(s, HiveTables, values, 4);
}

SQLRETURN SQL_API SQLColumns(SQLHSTMT stmt, SQLCHAR *cat, SQLSMALLINT catlen, SQLCHAR *schem, SQLSMALLINT schemlen,
    SQLCHAR *table, SQLSMALLINT tablen, SQLCHAR *col, SQLSMALLINT collen)
{
    Handle *s = (Handle *)stmt;
    if (!s->dbc || s->dbc->dialect != HIVE) FWD(SQLColumns, stmt, cat, catlen, schem, schemlen, table, tablen, col, collen);
    char sc[256], tb[256], cn[256];
    text(schem, schemlen, sc, sizeof sc, "%");
    text(table, tablen, tb, sizeof tb, "%");
    text(col, collen, cn, sizeof cn, "%");
    char *values[] = { sc, tb, cn };
    return query(s, HiveColumns, values, 3);
}

SQLRETURN SQL_API SQLPrimaryKeys(SQLHSTMT s, SQLCHAR *cat, SQLSMALLINT catlen, SQLCHAR *schem, SQLSMALLINT schemlen,
    SQLCHAR *table, SQLSMALLINT tablen)
{
    FWD(SQLPrimaryKeys, s, cat, catlen, schem, schemlen, table, tablen);
}

SQLRETURN SQL_API SQLForeignKeys(SQLHSTMT s, SQLCHAR *pcat, SQLSMALLINT pcatlen, SQLCHAR *pschem, SQLSMALLINT pschemlen,
    SQLCHAR *ptable, SQLSMALLINT ptablen, SQLCHAR *fcat, SQLSMALLINT fcatlen, SQLCHAR *fschem, SQLSMALLINT fschemlen,
    SQLCHAR *ftable, SQLSMALLINT ftablen)
{
    FWD(SQLForeignKeys, s, pcat, pcatlen, pschem, pschemlen, ptable, ptablen, fcat, fcatlen, fschem, fschemlen, ftable, ftablen);
}

SQLRETURN SQL_API SQLStatistics(SQLHSTMT s, SQLCHAR *cat, SQLSMALLINT catlen, SQLCHAR *schem, SQLSMALLINT schemlen,
    SQLCHAR *table, SQLSMALLINT tablen, SQLUSMALLINT unique, SQLUSMALLINT reserved)
{
    FWD(SQLStatistics, s, cat, catlen, schem, schemlen, table, tablen, unique, reserved);
}

SQLRETURN SQL_API SQLProcedures(SQLHSTMT s, SQLCHAR *cat, SQLSMALLINT catlen, SQLCHAR *schem, SQLSMALLINT schemlen,
    SQLCHAR *proc, SQLSMALLINT proclen)
{
    FWD(SQLProcedures, s, cat, catlen, schem, schemlen, proc, proclen);
}

SQLRETURN SQL_API SQLProcedureColumns(SQLHSTMT s, SQLCHAR *cat, SQLSMALLINT catlen, SQLCHAR *schem, SQLSMALLINT schemlen,
    SQLCHAR *proc, SQLSMALLINT proclen, SQLCHAR *col, SQLSMALLINT collen)
{
    FWD(SQLProcedureColumns, s, cat, catlen, schem, schemlen, proc, proclen, col, collen);
}

SQLRETURN SQL_API SQLGetTypeInfo(SQLHSTMT s, SQLSMALLINT type) { FWD(SQLGetTypeInfo, s, type); }
