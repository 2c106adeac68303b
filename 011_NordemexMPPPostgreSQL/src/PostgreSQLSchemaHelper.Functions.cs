/*
 * Reads function-like objects and roles from a PostgreSQL server's pg_catalog and turns them into
 * schema info objects. Plain, aggregate and window functions all go through GetFuncDefinitions,
 * which runs one pg_proc query and builds each signature text from argument modes, names and type
 * oids looked up in a type-name map, keyed by oid. The list overloads copy those dictionaries and
 * the single-object overloads pick one entry. Aggregates run GetFuncDefinitions first and then a
 * pg_aggregate query whose rows are matched to it by oid. Operators and role memberships come from
 * standalone queries, while table functions, libraries and synonyms return null or empty results.
 */
namespace Nordemex.MPP.PostgreSQL
{
  using System;
  using System.Collections.Generic;
  using Nordemex.MPP.Common;
  using static Nordemex.MPP.Common.SchemaEntities;
  using System.Text;
  using System.Data;

  public partial class PostgreSQLSchemaHelper : ISchemaHelper, IDisposable
  {
    #region ISchemaHelperImplementation
    #region UDFs

    /// <summary>
    /// Returns null here, so table functions come back as null unless a subclass overrides this.
    /// </summary>
    public virtual List<ProcedureInfo> GetTableFunctions(
        bool includeBody, ref List<ProcedureInfo> spsGreater64k)
    {
      return null;
    }

    public virtual ProcedureInfo GetTableFunction(
        long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
    {
      greater64kSPInfo = null;
      return null;
    }

    public virtual Dictionary<long, ProcedureInfo> GetSystemTableFunctions(
        long objectID, bool includeBody,
        ref Dictionary<long, ProcedureInfo> spsGreater64k)
    {
      return null;
    }

    public virtual List<ProcedureInfo> GetSystemTableFunctions(
        bool includeBody,
        ref List<ProcedureInfo> spsGreater64k)
    {
      return null;
    }

    public virtual ProcedureInfo GetSystemTableFunction(
        long objectID, long databaseID,
        out ProcedureInfo greater64kSPInfo)
    {
      greater64kSPInfo = null;
      return null;
    }

    /// <summary>
    /// The library overloads also return null, with no query run.
    /// </summary>
    public virtual Dictionary<long, LibraryInfo> GetLibrariesDefinitions(
        long objectID, bool includeBody, VersionInfo version)
    {
      return null;
    }

    public virtual List<LibraryInfo> GetLibrariesDefinitions(
        bool includeBody, VersionInfo version)
    {
      return null;
    }

    public virtual LibraryInfo GetLibraryDefinition(
        long objectID,
        long databaseID,
        bool includeBody,
        VersionInfo version)
    {
      return null;
    }

    /// <summary>
    /// Maps a pg_proc argument-mode letter to its keyword: "i" gives IN, or an empty string when
    /// emptyForInput is set, "o" gives OUT and "b" gives INOUT. The match ignores case, and any
    /// other letter is returned unchanged.
    /// </summary>
    protected string GetArgumentMode(
        string argMode, bool emptyForInput)
    {
      switch (argMode.ToLower())
      {
        case "i":
          if (!emptyForInput)
            return "IN";
          return string.Empty;
        case "o":
          return "OUT";
        case "b":
          return "INOUT";
      }
      return argMode;
    }

    /// <summary>
    /// Builds a map from every pg_type oid to its format_type display name, such as "integer"
    /// rather than "int4". A row with a null oid is stored under -1, and a repeated oid keeps the
    /// last name read.
    /// </summary>
    protected Dictionary<long, string> GetDataTypeNames()
    {
      Dictionary<long, string> resValue = new Dictionary<long, string>();
      string getDataTypeNames =
@"
select oid, format_type(oid, NULL::integer)
  from pg_catalog.pg_type";
      using (IDataReader reader = DataProvider.ExecuteReader(getDataTypeNames, CommandType.Text))
      {
        while (reader.Read())
        {
          long oid = reader.GetLong(0, -1);
          string name = reader.GetString(1, string.Empty);
          resValue[oid] = name;
        }
      }
      return resValue;
    }

    /// <summary>
    /// Turns the provolatile code into its keyword, ignoring case; an unknown code is passed
    /// through unchanged.
    /// </summary>
    protected string DecodeVolatile(string s)
    {
      switch (s.ToLower())
      {
        case "i":
          return "IMMUTABLE";
        case "s":
          return "STABLE";
        case "v":
          return "VOLATILE";
      }
      return s;
    }

    /// <summary>
    /// Virtual so a subclass can name a different pg_proc column for the window-function flag; the
    /// name is pasted into the where clause unquoted.
    /// </summary>
    protected virtual string GetWindowFunctionFieldName(VersionInfo version)
    {
      return "proiswindow";
    }

    /// <summary>
    /// The filter is chosen by priority: includeFunctions selects plain functions, otherwise
    /// includeWindow selects window functions, and otherwise aggregates are selected. An objectID
    /// above -1 narrows the query to that oid. The method returns a new dictionary keyed by oid, or
    /// lets an exception from the query propagate.
    /// </summary>
    protected virtual Dictionary<long, UDFInfo> GetFuncDefinitions(
        long objectID, bool includeBody, VersionInfo version,
        bool includeFunctions, bool includeAggregats, bool includeWindow)
    {
      Dictionary<long, UDFInfo> resUDFs = null;
      Dictionary<long, string> typeNames = GetDataTypeNames();
      StringBuilder sb = new StringBuilder();
      // Column 14 is prosrc only when includeBody is set, otherwise NULL::text, so bodies are not
      // transferred when unused. The description join with objsubid = 0 picks the comment on the
      // function itself.
      sb.AppendFormat(
@"
select p.oid as id,                   -- 0
       u.nspname as schema,           -- 1
       p.proname as name,             -- 2
       uo.rolname as owner,           -- 3
       l.lanname as language,         -- 4
       p.proisstrict as null_on_null, -- 5
       p.proretset as returns_set,    -- 6
       p.provolatile,                 -- 7
       p.pronargs as arg_count,       -- 8
       p.prorettype,                  -- 9
       format_type(t.oid, NULL::integer), -- 10
       p.proallargtypes,              -- 11
       p.proargmodes,                 -- 12
       p.proargnames,                 -- 13
       {0},                      -- 14
       d.description,                 -- 15
       p.proargtypes,                 -- 16
       p.probin                       -- 17
  from pg_catalog.pg_proc p
  join pg_catalog.pg_namespace u on u.oid = p.pronamespace
  join pg_catalog.pg_roles uo on uo.oid = p.proowner
  join pg_catalog.pg_language l on l.oid = p.prolang
  join pg_catalog.pg_type t on t.oid = p.prorettype
  left join pg_catalog.pg_description d on d.objoid = p.oid and d.objsubid = 0
where ", includeBody ? "p.prosrc" : "NULL::text")
        .AppendLine();
      string winFieldName = GetWindowFunctionFieldName(version);
      if (includeFunctions)
      {
        sb.AppendFormat(
          "not p.proisagg and not p.{0}", winFieldName);
      }
      else if (includeWindow)
      {
        sb.AppendFormat("p.{0}", winFieldName);
      }
      else
      {
        sb.AppendFormat(
          "p.proisagg and not p.{0}", winFieldName);
      }
      if (objectID > -1)
        sb.AppendFormat(" AND p.oid = {0}", objectID);
      // Ordering by name and then oid keeps overloads of one name together.
      sb.Append(" order by p.proname, p.oid");
      using (IDataReader reader = DataProvider.ExecuteReader(sb.ToString(), CommandType.Text, null))
      {
        resUDFs = new Dictionary<long, UDFInfo>();
        while (reader.Read())
        {
          long id = reader.GetLong(0, -1);
          string schema = reader.GetString(1);
          string name = reader.GetString(2);
          string owner = reader.GetString(3);
          string language = reader.GetString(4, string.Empty);
          // A null proisstrict is read as true and a null proretset as false.
          bool nullOnNull = reader.GetBool(5, true);
          bool returnSet = reader.GetBool(6, false);
          string volatilitiy = reader.GetString(7, string.Empty);
          int argCount = reader.GetInt(8, 0);
          string result = reader.GetString(10, string.Empty);
          List<long> argTypesExt = reader.GetLongArray(11, null);
          // Npgsql 4 and later return oid[] and oidvector as uint[], older drivers as long[] and text.
          if (reader.GetValue(11) is uint[])
            argTypesExt = new List<long>(Array.ConvertAll((uint[])reader.GetValue(11), t => (long)t));
          List<string> argModes = reader.GetStringArray(12, null);
          List<string> argNames = reader.GetStringArray(13, null);
          // Without includeBody the body is an empty string, never the null column value.
          string body = includeBody ? reader.GetString(14, null) : string.Empty;
          string description = reader.GetString(15, string.Empty);

          // For C-language functions probin holds the object file name, read as bytes and decoded
          // as UTF-8. A failing cast or decode leaves externalName empty and reading goes on with
          // the next columns.
          string externalName = string.Empty;
          const string CLanguageName = "c";
          if ((language.ToLower() == CLanguageName) && (!reader.IsDBNull(17)))
          {
            try
            {
              byte[] data = (byte[])reader.GetValue(17);
              if ((data != null) && (data.Length > 0))
              {
                externalName = Encoding.UTF8.GetString(data);
              }
            }
            catch (Exception e)
            {
              if (!version.IsPostgreSQL)
                Nordemex.MPP.Common.Utilities.Log.error(e);
            }
          }

          // proargtypes arrives as uint[] or as space-separated text; the array is joined into the
          // same text form, so oids 23 and 25 give "23 25".
          object argTypesValue = reader.GetValue(16);
          string argTypesStr = argTypesValue is uint[] ? string.Join(" ", (uint[])argTypesValue) : reader.GetString(16, string.Empty);
          // This fallback runs only when proallargtypes was null. Each token is parsed, so "23 25"
          // gives [23, 25], but any token that is not a number drops the whole list. The types
          // then print as "<unknown type>".
          if ((argTypesExt == null) && (!string.IsNullOrEmpty(argTypesStr)))
          {
            string[] types = argTypesStr.Split(' ');
            argTypesExt = new List<long>();
            foreach (string type in types)
            {
              long argType = 0;
              if (long.TryParse(type, out argType))
              {
                argTypesExt.Add(argType);
              }
              else
              {
                argTypesExt = null;
                break;
              }
            }
          }

          // The builder is reused for the signature; the query text is no longer needed once the
          // reader is open.
          sb.Remove(0, sb.Length);
          sb.Append('(');
          // pronargs counts input arguments only, while proallargtypes lists every argument. For
          // f(IN a integer, OUT b text), pronargs is 1 but the list is [23, 25], so argCount
          // becomes 2 and the OUT argument is printed.
          if ((argTypesExt != null) && (argTypesExt.Count > argCount))
            argCount = argTypesExt.Count;
          // If every mode is "i" or empty, input arguments print with no mode, so modes {i,i} give
          // "(a integer, b integer)". Any other mode makes every input print IN, so {i,o} gives
          // "(IN a integer, OUT b text)".
          bool emptyForInput = true;
          if (argModes != null)
          {
            foreach (string argMode in argModes)
              if (!string.IsNullOrEmpty(argMode) && argMode.ToLower() != "i")
              {
                emptyForInput = false;
                break;
              }
          }
          // Each argument is written as mode, name and type, with a space after mode and name only
          // when they are non-empty. Missing modes or names for an index are left blank.
          for (int i = 0; i < argCount; i++)
          {
            if (i > 0)
              sb.Append(", ");
            string argMode = (argModes == null) || (argModes.Count <= i) ?
              string.Empty : GetArgumentMode(argModes[i], emptyForInput);
            string argName = (argNames == null) || (argNames.Count <= i) ?
              string.Empty : argNames[i];
            string argType = "<unknown type>";
            if ((argTypesExt != null) && (argTypesExt.Count > i))
              typeNames.TryGetValue(argTypesExt[i], out argType);
            sb.AppendFormat("{0}{1}{2}",
              argMode + (argMode.Length > 0 ? " " : string.Empty),
              argName + (argName.Length > 0 ? " " : string.Empty),
              argType);
          }
          sb.Append(')');

          string suffix = sb.ToString();
          // The name goes through SqlUtils.GetQualifiedName with an empty schema, using the
          // server's case settings, and the signature is appended to it.
          string fullName = SqlUtils.GetQualifiedName(string.Empty, name, false, this.IsLowerCaseServer(), this.IsCaseSensitiveServer()) + suffix;

          UDFInfo info = new UDFInfo(
            id,
            owner, schema, name, description, result, argCount,
            suffix, fullName, nullOnNull, false, false,
            externalName, string.Empty);
          info.Language = language;
          info.ReturnsSet = returnSet;
          info.Volatile = DecodeVolatile(volatilitiy);
          // A function counts as system when its schema is a system schema or its language is
          // "internal".
          info.IsSystem = IsSystemSchema(schema) ||
              language == "internal";
          info.Body = body;
          resUDFs[id] = info;
        }
      }
      return resUDFs;
    }

    /// <summary>
    /// Plain functions only: the includeFunctions flag is set.
    /// </summary>
    public virtual Dictionary<long, UDFInfo> GetUDFsDefinitions(
        long objectID, bool includeBody, VersionInfo version)
    {
      return GetFuncDefinitions(objectID, includeBody, version, true, false, false);
    }

    /// <summary>
    /// Passing -1 reads every plain function; the result is never null, only possibly empty.
    /// </summary>
    public virtual List<UDFInfo> GetUDFsDefinitions(
       bool includeBody, VersionInfo version)
    {
      Dictionary<long, UDFInfo> udfs = GetUDFsDefinitions(-1, includeBody, version);
      List<UDFInfo> resUDFs = new List<UDFInfo>();
      if (udfs != null)
      {
        foreach (UDFInfo udf in udfs.Values)
          resUDFs.Add(udf);
      }
      return resUDFs;
    }

    /// <summary>
    /// Returns null when no plain function has that oid.
    /// </summary>
    public virtual UDFInfo GetUDFDefinition(
        long objectID, long databaseID, bool includeBody, VersionInfo version)
    {
      Dictionary<long, UDFInfo> udfs = GetUDFsDefinitions(objectID,
          includeBody, version);
      if ((udfs == null) || (!udfs.ContainsKey(objectID)))
        return null;
      return udfs[objectID];
    }

    #endregion UDFs
    #region UDAs

    protected virtual string GetGetAggregatesSQL(
        long objectID, bool includeBody, VersionInfo version)
    {
      // With objectID 0 or below no where clause is added and every aggregate is read. The
      // preliminary function is always selected as an empty string. The functions are read as
      // text, their names, which the driver gives for no regproc column.
      return string.Format(
@"
select p.oid,
       a.aggtransfn::text as sfunc,
       format_type(t.oid, NULL::integer) as stype,
       '' as prefunc,
       a.aggfinalfn::text as finalfunc,
       a.agginitval as initcond,
       o.oprname as sortop
  from pg_catalog.pg_aggregate a
  join pg_catalog.pg_proc p on p.oid = a.aggfnoid
  left join pg_catalog.pg_operator o on o.oid = a.aggsortop
  left join pg_catalog.pg_type t on t.oid = a.aggtranstype
 {0}
 order by p.proname, p.oid",
 (objectID > 0) ? string.Format("where p.oid = {0}", objectID) : string.Empty);
    }

    /// <summary>
    /// Aggregate signatures and descriptions come from GetFuncDefinitions with the aggregate
    /// filter. If it finds none, the pg_aggregate query is skipped and an empty dictionary is
    /// returned. Rows of the second query whose oid is not in the first result are ignored.
    /// </summary>
    public virtual Dictionary<long, AggregateInfo> GetAggregatesDefinitions(
        long objectID, bool includeBody, VersionInfo version)
    {
      Dictionary<long, AggregateInfo> resUDAs =
          new Dictionary<long, AggregateInfo>();
      Dictionary<long, UDFInfo> aggregats =
          GetFuncDefinitions(objectID, includeBody, version, false, true, false);
      if ((aggregats != null) && (aggregats.Count > 0))
      {
        string getAggregates = GetGetAggregatesSQL(
            objectID, includeBody, version);
        using (IDataReader reader = DataProvider.ExecuteReader(getAggregates, CommandType.Text))
        {
          while (reader.Read())
          {
            long id = reader.GetLong(0, -1);
            UDFInfo udfInfo = null;
            if (aggregats.TryGetValue(id, out udfInfo))
            {
              string sFunc = reader.GetString(1, string.Empty);
              string sType = reader.GetString(2, string.Empty);
              string preFunc = reader.GetString(3, string.Empty);
              string finalFunc = reader.GetString(4, string.Empty);
              // A regproc of oid 0 prints as "-", so a lone dash means no function and becomes an
              // empty string.
              if ((preFunc.Length == 1) && (preFunc[0] == '-'))
                preFunc = string.Empty;
              if ((finalFunc.Length == 1) && (finalFunc[0] == '-'))
                finalFunc = string.Empty;
              // A null agginitval stays null, so "no initial value" stays distinct from an empty
              // initial value.
              string initCond = reader.IsDBNull(5)
                                  ? null
                                  : reader.GetString(5, string.Empty);
              string sortOp = reader.GetString(6, string.Empty);
              // sType fills all six type slots of the constructor, and the properties below then
              // set each field explicitly.
              AggregateInfo info = new AggregateInfo(
                udfInfo.ID, udfInfo.Owner, udfInfo.Schema, udfInfo.Name, udfInfo.Description,
                udfInfo.Result, udfInfo.Arguments, udfInfo.Signature, udfInfo.VarArgs, udfInfo.ExternalName,
                sType, sType, sType, sType, sType, sType, udfInfo.Dependencies);
              info.SFunc = sFunc;
              info.SType = sType;
              info.PreFunc = preFunc;
              info.FinalFunc = finalFunc;
              info.InitCond = initCond;
              info.SortOp = sortOp;
              // IsSystem is copied from the pg_proc-based info, so the schema and language rule
              // applies to aggregates too.
              info.IsSystem = udfInfo.IsSystem;

              resUDAs[id] = info;
            }
          }
        }
      }
      return resUDAs;
    }

    /// <summary>
    /// Passing -1 reads every aggregate, because neither query filters by oid for that value.
    /// </summary>
    public virtual List<AggregateInfo> GetAggregatesDefinitions(
       bool includeBody, VersionInfo version)
    {
      Dictionary<long, AggregateInfo> aggregates =
          GetAggregatesDefinitions(-1, includeBody, version);
      List<AggregateInfo> resAggregates = new List<AggregateInfo>();
      if (aggregates != null)
      {
        foreach (AggregateInfo aggregate in aggregates.Values)
          resAggregates.Add(aggregate);
      }
      return resAggregates;
    }

    /// <summary>
    /// Returns null when no aggregate has that oid.
    /// </summary>
    public virtual AggregateInfo GetAggregateDefinition(
        long objectID, long databaseID, bool includeBody, VersionInfo version)
    {
      Dictionary<long, AggregateInfo> aggregates = GetAggregatesDefinitions(objectID,
          includeBody, version);
      if ((aggregates == null) || (!aggregates.ContainsKey(objectID)))
        return null;
      return aggregates[objectID];
    }

    #endregion Aggregats
    #region Windows functions

    /// <summary>
    /// Window functions only: includeFunctions is false and includeWindow is true.
    /// </summary>
    public virtual Dictionary<long, UDFInfo> GetWindowFunctionsDefinitions(
        long objectID, bool includeBody, VersionInfo version)
    {
      return GetFuncDefinitions(objectID, includeBody, version, false, false, true);
    }

    /// <summary>
    /// Passing -1 reads every window function; the result is never null.
    /// </summary>
    public virtual List<UDFInfo> GetWindowFunctionsDefinitions(
       bool includeBody, VersionInfo version)
    {
      Dictionary<long, UDFInfo> udfs = GetWindowFunctionsDefinitions(-1, includeBody, version);
      List<UDFInfo> resUDFs = new List<UDFInfo>();
      if (udfs != null)
      {
        foreach (UDFInfo udf in udfs.Values)
          resUDFs.Add(udf);
      }
      return resUDFs;
    }

    /// <summary>
    /// Returns null when no window function has that oid.
    /// </summary>
    public virtual UDFInfo GetWindowFunctionDefinition(
        long objectID, long databaseID, bool includeBody, VersionInfo version)
    {
      Dictionary<long, UDFInfo> udfs = GetWindowFunctionsDefinitions(objectID,
          includeBody, version);
      if ((udfs == null) || (!udfs.ContainsKey(objectID)))
        return null;
      return udfs[objectID];
    }

    #endregion Window functions

    /// <summary>
    /// Synonyms: the collection overloads return empty collections and the single lookup returns
    /// null, with no query run.
    /// </summary>
    public virtual Dictionary<long, SynonymInfo> GetSynonyms(long objectID, VersionInfo version)
    {
      return new Dictionary<long, SynonymInfo>();
    }

    public virtual List<SynonymInfo> GetSynonyms(VersionInfo version)
    {
      return new List<SynonymInfo>();
    }

    public virtual SynonymInfo GetSynonym(long objectID, long databaseID, VersionInfo version)
    {
      return null;
    }

    #region Operators
    /// <summary>
    /// Reads all operators in one query, ordered by name and then left and right operand types.
    /// Operand types are left-joined, so an operator with no left operand gets an empty left type.
    /// NumArgs is 2 for binary kind "b" and 1 otherwise, and oprcode::text gives the implementing
    /// function's name.
    /// </summary>
    public virtual List<OperatorInfo> GetOperators()
    {
      List<OperatorInfo> resOperators = null;

      string getOperators =
@"
select o.oprname,      -- 0
       n.nspname,      -- 1
       u.rolname,      -- 2
       format_type(tl.oid, NULL::integer) as OpLeft,     -- 3
       format_type(tr.oid, NULL::integer) as OpRight,    -- 4
       format_type(tres.oid, NULL::integer) as OpResult, -- 5
       o.oprcode::text, -- 6 (the function's name)
       o.oprkind,      -- 7
       c.description,  -- 8
       case o.oprkind when 'b' then 2 else 1 end::integer as NumArgs, -- 9
       o.oid           -- 10
  from pg_catalog.pg_operator o
  join pg_catalog.pg_namespace n on n.oid = o.oprnamespace
  join pg_catalog.pg_roles u on u.oid = o.oprowner
  left join pg_catalog.pg_description c on c.objoid = o.oid
  left join pg_catalog.pg_type tl on tl.oid = o.oprleft
  left join pg_catalog.pg_type tr on tr.oid = o.oprright
  join pg_catalog.pg_type tres on tres.oid = o.oprresult
 order by o.oprname, format_type(tl.oid, NULL::integer), format_type(tr.oid, NULL::integer)";

      using (IDataReader reader = DataProvider.ExecuteReader(getOperators, CommandType.Text, null))
      {
        // The list is created only after the query succeeds, and it is empty when no rows come
        // back.
        resOperators = new List<OperatorInfo>();
        while (reader.Read())
        {
          string name = reader.GetString(0);
          string schema = reader.GetString(1, string.Empty);
          string owner = reader.GetString(2, string.Empty);
          string respLeft = reader.GetString(3, string.Empty);
          string respRight = reader.GetString(4, string.Empty);
          string respResult = reader.GetString(5, string.Empty);
          string funcCode = reader.GetString(6, string.Empty);
          string kind = reader.GetString(7, string.Empty);
          string description = reader.GetString(8, string.Empty);
          int numArgs = reader.GetInt(9, 0);
          long objectid = reader.GetLong(10, 0);
          OperatorInfo info = new
            OperatorInfo(objectid, owner, schema, name, respLeft, respRight,
              respResult, funcCode, kind, description, numArgs);
          resOperators.Add(info);
        }
      }
      return resOperators;
    }

    #endregion Operators
    #region Users and Groups

    /// <summary>
    /// Linear search that returns the first entry whose group has that ID. Entries without a group
    /// are skipped, and null is returned when nothing matches.
    /// </summary>
    public virtual UserGroupInfo LookupUserGroup(List<UserGroupInfo> list, long groupID)
    {
      UserGroupInfo resUserGroup = null;
      foreach (UserGroupInfo item in list)
      {
        if ((item.Group != null) &&
            (item.Group.ID == groupID))
        {
          resUserGroup = item;
          break;
        }
      }
      return resUserGroup;
    }

    /// <summary>
    /// One row of pg_auth_members: the role, the member granted it, the grantor and whether admin
    /// option was given.
    /// </summary>
    protected class AuthMember
    {
      public long roleID;
      public long memberID;
      public long grantor;
      public bool withAdminOption;
    };

    /// <summary>
    /// Returns every role membership ordered by role oid; null columns become 0 or false.
    /// </summary>
    protected List<AuthMember> GetAuthMembers()
    {
      List<AuthMember> resValue = new List<AuthMember>();
      string getAuthMembers =
@"
SELECT am.roleid, 
       am.member, 
       am.grantor, 
       am.admin_option
  FROM pg_catalog.pg_auth_members am
  order by am.roleid;";
      using (IDataReader reader = DataProvider.ExecuteReader(
          getAuthMembers, CommandType.Text, null))
      {
        while (reader.Read())
        {
          AuthMember authMember = new AuthMember
          {
            roleID = reader.GetLong(0, 0),
            memberID = reader.GetLong(1, 0),
            grantor = reader.GetLong(2, 0),
            withAdminOption = reader.GetBool(3, false)
          };
          resValue.Add(authMember);
        }
      }
      return resValue;
    }

    /// <summary>
    /// Virtual query text for roles whose column order, 0 to 11, fixes the reader indexes. Columns
    /// 9 and 11 are constant NULLs so the row keeps twelve columns, and subclasses can override the
    /// text.
    /// </summary>
    protected virtual string UsersAndGroupsSQL =>
@"
SELECT a.oid,						-- 0
       a.rolname,				-- 1
       a.rolsuper,			-- 2
       a.rolinherit,		-- 3
       a.rolcreaterole, -- 4
       a.rolcreatedb,		-- 5
       a.rolcatupdate,	-- 6
       a.rolcanlogin,		-- 7
       a.rolconnlimit,	-- 8
			 NULL as rolcreaterextgpfd,	-- 9
			 a.rolvaliduntil,	-- 10
       NULL as rsqname				-- 11
  FROM pg_catalog.pg_authid a
 order by a.rolname;";

    #endregion Users and groups

    #endregion ISchemaHelperImplementation
  }
}
