/*
 * Turns a UDX definition held in a UDXDataSet into a C++ source skeleton and into nzudxcompile
 * command lines. GenerateUDX picks a generator by the function type of the first Definition row,
 * and each generator selects that definition's argument, state and return-column rows by ParentID,
 * ordered by Sequence, then fills one large String.Format template. Argument and state accessor
 * methods come from GenerateAccessors, which maps each row's data type through UDXDataTypeInfo to
 * C++ type names and helper calls. GetCompilerCommandLine returns one compile-and-register command
 * for functions and aggregates, or four compile and link steps for a library, describing the
 * definition with the signature, state and return-schema helpers. The static
 * SupportClassInSharedLib flag is shared by every caller and switches the library template.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Netezza
{
    /// <summary>
    /// Every method here is static and reads only ds.Definition[0]; a data set whose Definition
    /// table is empty fails on that index before any text is produced.
    /// </summary>
    public class UdxTemplateGenerator
    {
        /// <summary>
        /// Carries the GenerateOptions flags into the generators; the same instance is passed down
        /// unchanged to GenerateAccessors.
        /// </summary>
        public class CodeGenerationOptions
        {
            public GenerateOptions Options { get; set; }

            public CodeGenerationOptions()
            {
                // By default both argument and state accessors are generated and both are written
                // inline inside the class body, so no out-of-class accessor definitions and no
                // second region pair appear in the output.
                Options = GenerateOptions.GenerateArgAccessors | GenerateOptions.ArgAccessorsInline |
                          GenerateOptions.GenerateStateAccessors | GenerateOptions.StateAccessorsInline;
            }
        }

        /// <summary>
        /// The argument flags sit in the low word and the state flags in the high word, so the two
        /// groups can be tested independently with a mask; each Inline flag only matters when its
        /// matching Generate flag is also set.
        /// </summary>
        [Flags]
        public enum GenerateOptions
        {
            None = 0x00,

            GenerateArgAccessors = 0x01,

            /// <summary>
            /// When set, each accessor's body is written inside the class as an inline method; when
            /// clear, the class gets only a declaration ending in ";" and the definition is emitted
            /// after the class, qualified with the class name.
            /// </summary>
            ArgAccessorsInline = 0x02,

            GenerateStateAccessors = 0x00010000,

            StateAccessorsInline = 0x00020000,
        }

        /// <summary>
        /// Only CPP is handled: every UDXDataTypeInfo method throws ApplicationException for any
        /// other value before looking at the type.
        /// </summary>
        public enum UDXLanguage
        {
            CPP = 0,
            Java = 1,
            Python = 2,
            R = 3,
            C = 4,
        }

       #region UdxDataTypeInfo
        /// <summary>
        /// Wraps one resolved data type plus its precision and scale and answers, for the C++ UDX
        /// API, which C++ type, null-check helper, getter helper and return macro belong to it.
        /// </summary>
        public class UDXDataTypeInfo
        {
            /// <summary>
            /// Resolved type descriptor; its Index is compared against DataTypesHelper.FieldType
            /// values in every switch below.
            /// </summary>
            private DataTypesHelper.DataTypeInfo Info { get; set; }

            /// <summary>
            /// Only consulted for Numeric and Decimal, where it selects the 32-, 64- or 128-bit
            /// numeric form; a precision of 0 means unknown and picks the widest.
            /// </summary>
            public int Precision { get; set; }

            public int Scale { get; set; }

            private UDXDataTypeInfo(DataTypesHelper.DataTypeInfo info, int precision, int scale)
            {
                Info = info;
                Precision = precision;
                Scale = scale;
            }

            /// <summary>
            /// Resolves the type id against the NetezzaODBC provider's type table, the same
            /// provider used by GetVariableList, so generated code and compile signatures agree on
            /// the type.
            /// </summary>
            public UDXDataTypeInfo(int dataTypeID, int precision, int scale)
            {
                //get by ID
                Info = DataTypesHelper.GetDataType(dataTypeID, DatabaseUtils.DataProviderType.NetezzaODBC);
                Precision = precision;
                Scale = scale;
            }

            /// <summary>
            /// Returns the C++ type a generated getter returns. Plain scalar types gain a "*" only
            /// for state variables, e.g. Int16 gives "int16" for an argument and "int16*" for
            /// state, while string, numeric, interval and time-with-zone types always come back as
            /// pointer types whatever isState is.
            /// </summary>
            public string GetDataTypeString(bool isState, UDXLanguage language)
            {
                if (language != UDXLanguage.CPP)
                    throw new ApplicationException("Unsupported UDX language.");

                switch (Info.Index)
                {
                    case (int)DataTypesHelper.FieldType.NzByteInt:
                    case (int)DataTypesHelper.FieldType.Time:
                    case (int)DataTypesHelper.FieldType.Timestamp:
                        return "int64" + (isState ? "*" : string.Empty);
                    case (int)DataTypesHelper.FieldType.Boolean:
                        return "bool" + (isState ? "*" : string.Empty);
                    case (int)DataTypesHelper.FieldType.Char:
                    case (int)DataTypesHelper.FieldType.NChar:
                    case (int)DataTypesHelper.FieldType.VarChar:
                    case (int)DataTypesHelper.FieldType.NVarChar:
                    case (int)DataTypesHelper.FieldType.Varbinary:
                        return "StringArg*";
                    case (int)DataTypesHelper.FieldType.ByteInt:
                        return "int8" + (isState ? "*" : string.Empty);
                    case (int)DataTypesHelper.FieldType.Date:
                    case (int)DataTypesHelper.FieldType.Int32:
                        return "int32" + (isState ? "*" : string.Empty);
                    case (int)DataTypesHelper.FieldType.Numeric:
                    case (int)DataTypesHelper.FieldType.Decimal:
                        // Precision 0 or above 18 gives the 128-bit form, 10 to 18 the 64-bit form
                        // and anything else the 32-bit form; for example precision 15 gives
                        // "Numeric64Val*" and 25 gives "Numeric128Val*". GetDataGetterFunction and
                        // GetReturnFunction use the same thresholds, so a column's getter, type
                        // and return macro always match.
                        if (Precision == 0 || Precision > 18)
                            return "Numeric128Val*";
                        else if (Precision > 9)
                            return "Numeric64Val*";
                        else
                            return "Numeric32Val*";
                    case (int)DataTypesHelper.FieldType.Double:
                        return "double" + (isState ? "*" : string.Empty);
                    case (int)DataTypesHelper.FieldType.Float:
                    case (int)DataTypesHelper.FieldType.Real:
                        return "float" + (isState ? "*" : string.Empty);
                    case (int)DataTypesHelper.FieldType.YearInterval:
                    case (int)DataTypesHelper.FieldType.MonthInterval:
                    case (int)DataTypesHelper.FieldType.DayInterval:
                    case (int)DataTypesHelper.FieldType.HourInterval:
                    case (int)DataTypesHelper.FieldType.MinuteInterval:
                    case (int)DataTypesHelper.FieldType.SecondInterval:
                    case (int)DataTypesHelper.FieldType.YearToMonthInterval:
                    case (int)DataTypesHelper.FieldType.DayToHourInterval:
                    case (int)DataTypesHelper.FieldType.DayToMinuteInterval:
                    case (int)DataTypesHelper.FieldType.DayToSecondInterval:
                    case (int)DataTypesHelper.FieldType.HourToMinuteInterval:
                    case (int)DataTypesHelper.FieldType.HourToSecondInterval:
                    case (int)DataTypesHelper.FieldType.MinuteToSecondInterval:
                        return "struct Interval*";
                    case (int)DataTypesHelper.FieldType.Int16:
                        return "int16" + (isState ? "*" : string.Empty);
                    case (int)DataTypesHelper.FieldType.Timetz:
                        return "TimeTzADT*";
                    // Any type not listed yields an empty string rather than an exception, so
                    // callers receive text even for unmapped types.
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// The null check does not depend on the data type, only on whether the value is state:
            /// "isStateNull" or "isArgNull"; GenerateAccessors passes the row index to it.
            /// </summary>
            public string GetIsNullFunction(bool isState, UDXLanguage language)
            {
                if (language != UDXLanguage.CPP)
                    throw new ApplicationException("Unsupported UDX language.");
                return string.Format("is{0}Null", isState ? "State" : "Arg");
            }

            /// <summary>
            /// Builds the helper name from a type prefix plus "State" or "Arg", e.g. Date as state
            /// gives "dateState" and Int32 as an argument gives "int32Arg"; unlike
            /// GetDataTypeString, Date and Int32 get different prefixes here, and Time and
            /// Timestamp differ from NzByteInt.
            /// </summary>
            public string GetDataGetterFunction(bool isState, UDXLanguage language)
            {
                if (language != UDXLanguage.CPP)
                    throw new ApplicationException("Unsupported UDX language.");

                switch (Info.Index)
                {
                    case (int)DataTypesHelper.FieldType.NzByteInt:
                        return "int64" + (isState ? "State" : "Arg");
                    case (int)DataTypesHelper.FieldType.Time:
                        return "time" + (isState ? "State" : "Arg");
                    case (int)DataTypesHelper.FieldType.Timestamp:
                        return "timestamp" + (isState ? "State" : "Arg");
                    case (int)DataTypesHelper.FieldType.Boolean:
                        return "bool" + (isState ? "State" : "Arg");
                    case (int)DataTypesHelper.FieldType.Char:
                    case (int)DataTypesHelper.FieldType.NChar:
                    case (int)DataTypesHelper.FieldType.VarChar:
                    case (int)DataTypesHelper.FieldType.NVarChar:
                    case (int)DataTypesHelper.FieldType.Varbinary:
                        return "string" + (isState ? "State" : "Arg");
                    case (int)DataTypesHelper.FieldType.ByteInt:
                        return "int8" + (isState ? "State" : "Arg");
                    case (int)DataTypesHelper.FieldType.Date:
                        return "date" + (isState ? "State" : "Arg");
                    case (int)DataTypesHelper.FieldType.Int32:
                        return "int32" + (isState ? "State" : "Arg");
                    case (int)DataTypesHelper.FieldType.Numeric:
                    case (int)DataTypesHelper.FieldType.Decimal:
                        if (Precision == 0 || Precision > 18)
                            return "numeric128" + (isState ? "State" : "Arg");
                        else if (Precision > 9)
                            return "numeric64" + (isState ? "State" : "Arg");
                        else
                            return "numeric32" + (isState ? "State" : "Arg");
                    case (int)DataTypesHelper.FieldType.Double:
                        return "double" + (isState ? "State" : "Arg");
                    case (int)DataTypesHelper.FieldType.Float:
                    case (int)DataTypesHelper.FieldType.Real:
                        return "float" + (isState ? "State" : "Arg");
                    case (int)DataTypesHelper.FieldType.YearInterval:
                    case (int)DataTypesHelper.FieldType.MonthInterval:
                    case (int)DataTypesHelper.FieldType.DayInterval:
                    case (int)DataTypesHelper.FieldType.HourInterval:
                    case (int)DataTypesHelper.FieldType.MinuteInterval:
                    case (int)DataTypesHelper.FieldType.SecondInterval:
                    case (int)DataTypesHelper.FieldType.YearToMonthInterval:
                    case (int)DataTypesHelper.FieldType.DayToHourInterval:
                    case (int)DataTypesHelper.FieldType.DayToMinuteInterval:
                    case (int)DataTypesHelper.FieldType.DayToSecondInterval:
                    case (int)DataTypesHelper.FieldType.HourToMinuteInterval:
                    case (int)DataTypesHelper.FieldType.HourToSecondInterval:
                    case (int)DataTypesHelper.FieldType.MinuteToSecondInterval:
                        return "interval" + (isState ? "State" : "Arg");
                    case (int)DataTypesHelper.FieldType.Int16:
                        return "int16" + (isState ? "State" : "Arg");
                    case (int)DataTypesHelper.FieldType.Timetz:
                        return "timetz" + (isState ? "State" : "Arg");
                    default:
                        return string.Empty;
                }
            }

            public string GetReturnFunction(UDXLanguage language)
            {
                if (language != UDXLanguage.CPP)
                    throw new ApplicationException("Unsupported UDX language.");

                switch (Info.Index)
                {
                    case (int)DataTypesHelper.FieldType.NzByteInt:
                        return "NZ_UDX_RETURN_INT64";
                    case (int)DataTypesHelper.FieldType.Time:
                        return "NZ_UDX_RETURN_TIME";
                    case (int)DataTypesHelper.FieldType.Timestamp:
                        return "NZ_UDX_RETURN_TIMESTAMP";
                    case (int)DataTypesHelper.FieldType.Boolean:
                        return "NZ_UDX_RETURN_BOOL";
                    case (int)DataTypesHelper.FieldType.Char:
                    case (int)DataTypesHelper.FieldType.NChar:
                    case (int)DataTypesHelper.FieldType.VarChar:
                    case (int)DataTypesHelper.FieldType.NVarChar:
                    case (int)DataTypesHelper.FieldType.Varbinary:
                        return "NZ_UDX_RETURN_STRING";
                    case (int)DataTypesHelper.FieldType.ByteInt:
                        return "NZ_UDX_RETURN_INT8";
                    case (int)DataTypesHelper.FieldType.Date:
                        return "NZ_UDX_RETURN_DATE";
                    case (int)DataTypesHelper.FieldType.Int32:
                        return "NZ_UDX_RETURN_INT32";
                    case (int)DataTypesHelper.FieldType.Numeric:
                    case (int)DataTypesHelper.FieldType.Decimal:
                        if (Precision == 0 || Precision > 18)
                            return "NZ_UDX_RETURN_NUMERIC128";
                        else if (Precision > 9)
                            return "NZ_UDX_RETURN_NUMERIC64";
                        else
                            return "NZ_UDX_RETURN_NUMERIC32";
                    case (int)DataTypesHelper.FieldType.Double:
                        return "NZ_UDX_RETURN_DOUBLE";
                    case (int)DataTypesHelper.FieldType.Float:
                    case (int)DataTypesHelper.FieldType.Real:
                        return "NZ_UDX_RETURN_FLOAT";
                    case (int)DataTypesHelper.FieldType.YearInterval:
                    case (int)DataTypesHelper.FieldType.MonthInterval:
                    case (int)DataTypesHelper.FieldType.DayInterval:
                    case (int)DataTypesHelper.FieldType.HourInterval:
                    case (int)DataTypesHelper.FieldType.MinuteInterval:
                    case (int)DataTypesHelper.FieldType.SecondInterval:
                    case (int)DataTypesHelper.FieldType.YearToMonthInterval:
                    case (int)DataTypesHelper.FieldType.DayToHourInterval:
                    case (int)DataTypesHelper.FieldType.DayToMinuteInterval:
                    case (int)DataTypesHelper.FieldType.DayToSecondInterval:
                    case (int)DataTypesHelper.FieldType.HourToMinuteInterval:
                    case (int)DataTypesHelper.FieldType.HourToSecondInterval:
                    case (int)DataTypesHelper.FieldType.MinuteToSecondInterval:
                        return "NZ_UDX_RETURN_INTERVAL";
                    case (int)DataTypesHelper.FieldType.Int16:
                        return "NZ_UDX_RETURN_INT16";
                    case (int)DataTypesHelper.FieldType.Timetz:
                        return "NZ_UDX_RETURN_TIMETZ";
                    default:
                        return string.Empty;
                }
            }
        }
        #endregion
        
        #region CompilingCommand
        /// <summary>
        /// One step of a build: the full shell command line plus a short label such as "Compile for
        /// HOST" for display; both are fixed at construction.
        /// </summary>
        public class CompilingCommand
        {
            public string CommandDescription { get; private set; }

            public string CommandLine { get; private set; }

            public CompilingCommand(string cmdLine, string description)
            {
                CommandDescription = description;
                CommandLine        = cmdLine;
            }
        }
        #endregion

        #region FunctionGenerateCalculateSize
        /// <summary>
        /// Produces a calculateSize declaration and out-of-class stub only when the definition
        /// reports a generic return type at index 0; otherwise both outputs stay empty so the
        /// templates' {0} and {1} slots vanish. Only the function and aggregate generators call it.
        /// </summary>
        private static void GenerateCalculateSize(UDXDataSet ds, out string declaration, out string body)
        {
            declaration = String.Empty;
            body = String.Empty;

            if (ds.Definition.IsGenericReturnType(0))
            {
                declaration = @"
	virtual uint64 calculateSize() const;"; // returns uint64

                body = String.Format(@"
//****************************************************************************
// Calculates the size of the return value for generic parameter style (ANY)
uint64 {0}::calculateSize() const
{{
	// TODO: replace zero with an actual return value size
	return 0;
}}", ds.Definition[0].ClassName);
            }
        }
        #endregion
        
        #region FunctionGenerateAccessors
        /// <summary>
        /// Builds the accessor code for one list of argument or state rows: for each named row a
        /// null-check method and a typed getter, each calling a helper with the row's position.
        /// Declarations collect in declaration and out-of-class definitions in body; inline mode
        /// leaves body empty.
        /// </summary>
        private static void GenerateAccessors(UDXDataSet.DefinitionRow definition,
            DataRow[] rows, bool isState, CodeGenerationOptions options, out string declaration, out string body)
        {
            bool inline;

            // The inline choice is read from the flag of the group being generated, so arguments
            // and state can differ, e.g. inline argument accessors with out-of-class state
            // accessors.
            if (isState)
                inline = (options.Options & GenerateOptions.StateAccessorsInline) == GenerateOptions.StateAccessorsInline;
            else
                inline = (options.Options & GenerateOptions.ArgAccessorsInline) == GenerateOptions.ArgAccessorsInline;

            StringBuilder declBody = new StringBuilder();
            StringBuilder bodyBody = new StringBuilder();

            // Row position passed to the helpers; it counts every row, not only named ones, so the
            // index stays aligned with Sequence order.
            int i = 0;
            // Inline bodies sit inside the class and are indented one extra tab; out-of-class
            // bodies start at column zero.
            string padding = inline ? "\t" : string.Empty;

            foreach (DataRow row in rows)
            {
                // Rows with a null or empty Name are skipped entirely, producing no accessor,
                // though they still advance the index.
                string name = Convert.ToString(StringUtils.Coalesce(row["Name"], string.Empty));
                if (name.Length > 0)
                {
                    // The name becomes part of C++ method names such as is_arg_null_{name}, so it
                    // is stripped before use.
                    name = SqlUtils.RemoveNonIdentifierChars(name);

                    int typeID = (int)row["DataTypeID"];
                    // Precision and Scale may be DBNull; they are coalesced to an empty string and
                    // parsed with 0 passed as the default, which for numerics selects the widest
                    // form.
                    int precision = StringUtils.StrToInt(Convert.ToString(StringUtils.Coalesce(row["Precision"], string.Empty)), 0);
                    int scale = StringUtils.StrToInt(Convert.ToString(StringUtils.Coalesce(row["Scale"], string.Empty)), 0);

                    UDXDataTypeInfo typeInfo = new UDXDataTypeInfo(typeID, precision, scale);

                    // get the data type
                    string type = typeInfo.GetDataTypeString(isState, UDXLanguage.CPP);
                    // get the null check function
                    string isNullFunc = typeInfo.GetIsNullFunction(isState, UDXLanguage.CPP);
                    // get the data getter function
                    string getterFunc = typeInfo.GetDataGetterFunction(isState, UDXLanguage.CPP);

                    // generate the Null Check accessor
                    if (inline)
                    {
                        // Inline mode writes the whole method inside the class; the verbatim
                        // literal starts with a line break so each accessor begins on its own
                        // indented line.
                        declBody.Append(@"
	inline ");
                    }
                    else
                    {
                        // Out-of-class mode writes only a declaration in the class and opens the
                        // definition in bodyBody with the class-qualified name, preceded by a
                        // blank line.
                        declBody.Append(@"
	");
                        bodyBody.AppendFormat(@"

bool {0}::is_{1}_null_{2}() const", definition.ClassName, isState ? "state" : "arg", name);

                    }

                    // The trailing ";" is added only for a declaration; in inline mode the body
                    // follows directly. For a row named price this gives "bool is_arg_null_price()
                    // const".
                    declBody.AppendFormat("bool is_{0}_null_{1}() const{2}", isState ? "state" : "arg", name, inline ? string.Empty : ";");

                    // The body out-variable is reused here as scratch text and overwritten again
                    // at the end. For index 2 of an argument row in inline mode it becomes a
                    // tab-indented block containing "return isArgNull(2);".
                    body = String.Format(@"
{2}{{
{2}	return {0}({1});
{2}}}", isNullFunc, i, padding);

                    // Inline bodies are appended to the declaration text and closed with ";",
                    // while out-of-class bodies complete the signature already placed in bodyBody.
                    if (inline)
                    {
                        declBody.Append(body + ";");
                    }
                    else
                    {
                        bodyBody.Append(body);
                    }

                    // generate the Data Getter accessor
                    if (inline)
                    {
                        declBody.Append(@"
	inline ");
                    }
                    else
                    {
                        declBody.Append(@"
	");
                        bodyBody.AppendFormat(@"

{0} {1}::get_{2}_{3}() const", type, definition.ClassName, isState ? "state" : "arg", name);
                    }
                    // Same pattern for the getter: return type from GetDataTypeString, method
                    // get_arg_{name} or get_state_{name}, body calling the getter helper with the
                    // same index, e.g. "return int32Arg(2);".
                    declBody.AppendFormat("{0} get_{1}_{2}() const{3}", type, isState ? "state" : "arg", name, inline ? string.Empty : ";");

                    body = String.Format(@"
{2}{{
{2}	return {0}({1});
{2}}}", getterFunc, i, padding);

                    if (inline)
                    {
                        declBody.Append(body + ";");
                    }
                    else
                    {
                        bodyBody.Append(body);
                    }
                }
                // Incremented outside the name check so that, for rows [a, unnamed, c], c still
                // reads position 2.
                i++;
            }

            // Final assignment replaces the scratch value left in body; with no named rows both
            // outputs are empty strings.
            declaration = declBody.ToString();
            body = bodyBody.ToString();
        }
        #endregion

        #region FunctionGenerateUDF
        private static string GenerateUDF(UDXDataSet ds, CodeGenerationOptions options)
        {
            StringBuilder sb = new StringBuilder();
            
            string decl, body;
            GenerateCalculateSize(ds, out decl, out body);
            
            // A missing Version is treated as 1; only version 2 changes the template, through
            // slots 13 to 15.
            int udxVersion = ds.Definition[0].IsVersionNull() ? 1 : ds.Definition[0].Version;
            // Filter and sort strings for DataTable.Select: rows belonging to this definition,
            // ordered by their Sequence column, which sets the accessor indexes.
            string parentID = "ParentID=" + ds.Definition[0].ID;
            string sequence = "Sequence";

            string decl1 = string.Empty;
            string body1 = string.Empty;

            bool wantArgsAccessors = (options.Options & GenerateOptions.GenerateArgAccessors) == GenerateOptions.GenerateArgAccessors;
            // True only when accessors are wanted and are not inline, i.e. when out-of-class
            // definitions will appear after the class and need their own region markers.
            bool argAccessorsSeparateBODY = wantArgsAccessors && (options.Options & GenerateOptions.ArgAccessorsInline) == 0;

            if (wantArgsAccessors)
            {
                // get the arg accessors
                GenerateAccessors(ds.Definition[0], ds.Args.Select(parentID, sequence), false, options, out decl1, out body1);
            }

            // Region markers are tied to whether any accessor declaration was produced, so a
            // definition with no named arguments gets no empty region.
            bool wantAccessorsRegions = decl1.Length > 0;
            string accessorRegionStart = wantAccessorsRegions ? @"
// region Property Accessors" : string.Empty;

            string accessorRegionEnd =  wantAccessorsRegions ? @"
// end region" : string.Empty;

            // The second marker pair wraps the out-of-class bodies and is emitted only when those
            // bodies exist; with the default inline options it stays empty.
            string accessorRegionStart1 = argAccessorsSeparateBODY ? accessorRegionStart : string.Empty;
            string accessorRegionEnd1 = accessorRegionStart1.Length > 0 ? accessorRegionEnd : string.Empty;

            // Null return precision and scale are passed as 0, so a Numeric return without
            // precision selects the 128-bit macro.
            UDXDataTypeInfo retType = new UDXDataTypeInfo(
                ds.Definition[0].ReturnDataTypeID,
                ds.Definition[0].IsReturnPrecisionNull() ? 0 : ds.Definition[0].ReturnPrecision,
                ds.Definition[0].IsReturnScaleNull() ? 0 : ds.Definition[0].ReturnScale);

            string returnWhat = string.Format("// TODO: use {0}() to return actual value instead of NULL",
                retType.GetReturnFunction(UDXLanguage.CPP));

            // Placeholders: 0/1 calculateSize declaration and body, 2/3 accessor declarations
            // inside the class, 4/5 out-of-class accessor bodies, 6 class name, 7–10 region
            // markers, 11 return hint, 13 namespace suffix, 14 constructor parameter, 15
            // base-class argument. Version 2 gives "nz::udx_ver2", "UdxInit* pInit" and "pInit";
            // any other version gives "nz::udx" and empty parameter lists. Literal braces are
            // doubled for String.Format.
            sb.AppendFormat(
@"#include ""udxinc.h""
#include ""udxhelpers.h""

using namespace nz::udx::dthelpers;
using namespace nz::udx{13};

//****************************************************************************
// This is the main Function class implementation
//****************************************************************************
class {6}: public Udf
{{
public:
	static Udf *instantiate({14});

	{6}({14}): Udf({15}) 
	{{ }}

	virtual ReturnValue evaluate();{0}
private:{7}{2}{3}{8}
}};
{9}{4}{5}{10}
//****************************************************************************
// This static function creates a new instance of the class.
Udf *{6}::instantiate({14}) 
{{
	return new {6}({15});
}}

//****************************************************************************
// Calculates and returns the function result.
ReturnValue {6}::evaluate() 
{{
	{11}
	NZ_UDX_RETURN_NULL();
}}
{1}
",
            decl, // 0
            body, // 1
            decl1, // 2
            string.Empty, // 3
            body1, // 4
            string.Empty, // 5
            ds.Definition[0].ClassName, // 6
            accessorRegionStart, // 7
            accessorRegionEnd, // 8
            accessorRegionStart1, // 9
            accessorRegionEnd1, // 10
            returnWhat, // 11
            string.Empty, // 12
            udxVersion == 2 ? "_ver2" : string.Empty, // 13
            udxVersion == 2 ? "UdxInit* pInit" : string.Empty, // 14
            udxVersion == 2 ? "pInit" : string.Empty);// 15

            return  sb.ToString();
        }
        #endregion
        
        #region FunctionGenerateUDRF
        /// <summary>
        /// Builds a row-returning function class deriving from Udrf whose evaluate marks each
        /// return column as not null; it has no return macro hint and no calculateSize.
        /// </summary>
        private static string GenerateUDRF(UDXDataSet ds, CodeGenerationOptions options)
        {
            StringBuilder sb = new StringBuilder();

            int udxVersion = ds.Definition[0].IsVersionNull() ? 1 : ds.Definition[0].Version;
            string parentID = "ParentID=" + ds.Definition[0].ID;
            string sequence = "Sequence";

            string decl1 = string.Empty;
            string body1 = string.Empty;

            bool wantArgsAccessors = (options.Options & GenerateOptions.GenerateArgAccessors) == GenerateOptions.GenerateArgAccessors;
            bool argAccessorsSeparateBODY = wantArgsAccessors && (options.Options & GenerateOptions.ArgAccessorsInline) == 0;

            if (wantArgsAccessors)
            {
                // get the arg accessors
                GenerateAccessors(ds.Definition[0], ds.Args.Select(parentID, sequence), false, options, out decl1, out body1);
            }

            bool wantAccessorsRegions = decl1.Length > 0;
            string accessorRegionStart = wantAccessorsRegions ? @"
// region Property Accessors" : string.Empty;

            string accessorRegionEnd = wantAccessorsRegions ? @"
// end region" : string.Empty;

            string accessorRegionStart1 = argAccessorsSeparateBODY ? accessorRegionStart : string.Empty;
            string accessorRegionEnd1 = accessorRegionStart1.Length > 0 ? accessorRegionEnd : string.Empty;

            // One "setReturnColumnNull(i, false);" line per return column, numbered by position in
            // Sequence order; three columns give indexes 0, 1 and 2.
            StringBuilder returnCols = new StringBuilder();
            DataRow[] rows = ds.ReturnColumns.Select(parentID, sequence);
            if (rows != null)
            {
                for (int iCol = 0; iCol < rows.Length; iCol++)
                {
                    returnCols.AppendFormat("	setReturnColumnNull({0}, false);", iCol).AppendLine();
                }
            }
            // Uses the same slot layout as GenerateUDF, except slot 11 holds the return-column
            // lines and the version slots shift to 12 to 14.
            sb.AppendFormat(
@"#include ""udxinc.h""
#include ""udxhelpers.h""

using namespace nz::udx::dthelpers;
using namespace nz::udx{12};

//****************************************************************************
// This is the main Function class implementation
//****************************************************************************
class {6}: public Udrf
{{
public:
	static Udrf *instantiate({13});

	{6}({13}): Udrf({14}) 
	{{ }}

	virtual void evaluate();{0}
private:{7}{2}{3}{8}
}};
{9}{4}{5}{10}
//****************************************************************************
// This static function creates a new instance of the class.
Udrf *{6}::instantiate({13}) 
{{
	return new {6}({14});
}}

//****************************************************************************
// Calculates and initializes the function result data row
void {6}::evaluate() 
{{
{11}
}}
{1}
",
            string.Empty, // 0
            string.Empty, // 1
            decl1, // 2
            string.Empty, // 3
            body1, // 4
            string.Empty, // 5
            ds.Definition[0].ClassName, // 6
            accessorRegionStart, // 7
            accessorRegionEnd, // 8
            accessorRegionStart1, // 9
            accessorRegionEnd1, // 10
            returnCols.ToString(), // 11
            udxVersion == 2 ? "_ver2" : string.Empty, // 12
            udxVersion == 2 ? "UdxInit* pInit" : string.Empty, // 13
            udxVersion == 2 ? "pInit" : string.Empty);// 14

            return sb.ToString();
        }
        #endregion
        
        #region FunctionGenerateUDTF
        /// <summary>
        /// Builds a table function class deriving from Udtf with stubs for row, end-of-input and
        /// partition callbacks; the return-column lines go into nextEoiOutputRow through slot 0.
        /// </summary>
        private static string GenerateUDTF(UDXDataSet ds, CodeGenerationOptions options)
        {
            StringBuilder sb = new StringBuilder();

            string parentID = "ParentID=" + ds.Definition[0].ID;

            int udxVersion = ds.Definition[0].IsVersionNull() ? 1 : ds.Definition[0].Version;
            string sequence = "Sequence";

            string decl1 = string.Empty;
            string body1 = string.Empty;

            bool wantArgsAccessors = (options.Options & GenerateOptions.GenerateArgAccessors) == GenerateOptions.GenerateArgAccessors;
            bool argAccessorsSeparateBODY = wantArgsAccessors && (options.Options & GenerateOptions.ArgAccessorsInline) == 0;

            if (wantArgsAccessors)
            {
                // get the arg accessors
                GenerateAccessors(ds.Definition[0], ds.Args.Select(parentID, sequence), false, options, out decl1, out body1);
            }

            bool wantAccessorsRegions = decl1.Length > 0;
            string accessorRegionStart = wantAccessorsRegions ? @"
// region Property Accessors" : string.Empty;

            string accessorRegionEnd = wantAccessorsRegions ? @"
// end region" : string.Empty;

            string accessorRegionStart1 = argAccessorsSeparateBODY ? accessorRegionStart : string.Empty;
            string accessorRegionEnd1 = accessorRegionStart1.Length > 0 ? accessorRegionEnd : string.Empty;


            StringBuilder returnCols = new StringBuilder();
            DataRow[] rows = ds.ReturnColumns.Select(parentID, sequence);
            if (rows != null)
            {
                for (int iCol = 0; iCol < rows.Length; iCol++)
                {
                    returnCols.AppendFormat("	setReturnColumnNull({0}, false);", iCol).AppendLine();
                }
            }

            string decl = string.Empty;
            string body = string.Empty;

            // Versions above 1 add a calculateShape declaration (slot 16) and an empty definition
            // (slot 17); the namespace and constructor slots still only react to exactly version
            // 2.
            if (udxVersion > 1)
            {
                decl = @"
	virtual void calculateShape(UdxOutputShaper *shaper);";

                body = String.Format(@"

//****************************************************************************
// This is an optional method
void {0}::calculateShape(UdxOutputShaper *shaper) 
{{
}}
", ds.Definition[0].ClassName);
            }

            // The instantiate definition takes the same parameter as the class declaration, so
            // version 1 has none.
            sb.AppendFormat(
@"#include ""udxinc.h""
#include ""udxhelpers.h""
#include <map>
#include <list>

using namespace std;
using namespace nz::udx::dthelpers;
using namespace nz::udx{13};

//****************************************************************************
// This is the main Function class implementation
//****************************************************************************
class {6}: public Udtf
{{
public:
	static Udtf *instantiate({14});

	{6}({14}): Udtf({15}) 
	{{
	}}

	virtual Udtf::DataAvailable nextOutputRow();
	virtual Udtf::DataAvailable nextEoiOutputRow();
	virtual void newInputRow();{16}

	virtual void newInputPartition();
	virtual Udtf::DataAvailable nextEopOutputRow();
private:{7}{2}{8}

}};
{9}{4}{5}{10}
//****************************************************************************
// This static function creates a new instance of the class.
Udtf *{6}::instantiate({14}) 
{{
	return new {6}({15});
}}

//****************************************************************************
Udtf::DataAvailable {6}::nextOutputRow() 
{{
	return Done;
}}

//****************************************************************************
// Called until returns Done. Return MoreData if there are pending output rows
Udtf::DataAvailable {6}::nextEoiOutputRow() 
{{
{0}
	return Done;
}}

//****************************************************************************
// Consumes a row of input data and stores it in member variables
void {6}::newInputRow()
{{
	// store an input row in a member variable
}}
{17}

//****************************************************************************
// Called once at the begining of a partition if invoked with over()
void {6}::newInputPartition()
{{

}}

//****************************************************************************
// Called at the end of a patition if invoked with over() until returns Done.
// Return MoreData if there are pending output rows
Udtf::DataAvailable {6}::nextEopOutputRow()
{{
	return Done;
}}
",
            returnCols.ToString(), // 0
            string.Empty, // 1
            decl1, // 2
            string.Empty, // 3
            body1, // 4
            string.Empty, // 5
            ds.Definition[0].ClassName, // 6
            accessorRegionStart, // 7
            accessorRegionEnd, // 8
            accessorRegionStart1, // 9
            accessorRegionEnd1, // 10
            string.Empty, // 11
            string.Empty, // 12
            udxVersion == 2 ? "_ver2" : string.Empty, // 13
            udxVersion == 2 ? "UdxInit* pInit" : string.Empty, // 14
            udxVersion == 2 ? "pInit" : string.Empty, // 15
            decl, // 16
            body); // 17

            return sb.ToString();
        }
        #endregion
        
        #region FunctionGenerateUDA
        /// <summary>
        /// Builds an aggregate class deriving from Uda with initializeState, accumulate, merge and
        /// finalResult stubs. It is the only scalar template that uses both accessor groups:
        /// argument accessors in slots 2 and 4, state accessors in slots 3 and 5.
        /// </summary>
        private static string GenerateUDA(UDXDataSet ds, CodeGenerationOptions options)
        {
            StringBuilder sb = new StringBuilder();

            string decl, body;
            GenerateCalculateSize(ds, out decl, out body);

            int udxVersion = ds.Definition[0].IsVersionNull() ? 1 : ds.Definition[0].Version;
            string parentID = "ParentID=" + ds.Definition[0].ID;
            string sequence = "Sequence";

            string decl1 = string.Empty;
            string body1 = string.Empty;

            bool wantArgsAccessors = (options.Options & GenerateOptions.GenerateArgAccessors) == GenerateOptions.GenerateArgAccessors;
            bool argAccessorsSeparateBODY = wantArgsAccessors && (options.Options & GenerateOptions.ArgAccessorsInline) == 0;

            if (wantArgsAccessors)
            {
                // get the arg accessors
                GenerateAccessors(ds.Definition[0], ds.Args.Select(parentID, sequence), false, options, out decl1, out body1);
            }



            string decl2 = string.Empty;
            string body2 = string.Empty;

            // State accessors pass isState true, so scalar getters return pointers and use the
            // "State" helpers.
            bool wantStateAccessors = (options.Options & GenerateOptions.GenerateStateAccessors) == GenerateOptions.GenerateStateAccessors;
            bool stateAccessorsSeparateBODY = wantStateAccessors && (options.Options & GenerateOptions.StateAccessorsInline) == 0;

            if (wantStateAccessors)
            {
                // get the state variables accessors
                GenerateAccessors(ds.Definition[0], ds.State.Select(parentID, sequence), true, options, out decl2, out body2);
            }



            // Either group producing declarations opens the region inside the class, so both
            // groups share one marker pair there.
            bool wantAccessorsRegions = decl1.Length > 0 || decl2.Length > 0;
            string accessorRegionStart = wantAccessorsRegions ? @"
// region Property Accessors" : string.Empty;

            string accessorRegionEnd = wantAccessorsRegions ? @"
// end region" : string.Empty;

            // The out-of-class marker pair appears if either group writes separate bodies, e.g.
            // inline arguments with out-of-class state still gets it.
            string accessorRegionStart1 = argAccessorsSeparateBODY || stateAccessorsSeparateBODY ? accessorRegionStart : string.Empty;
            string accessorRegionEnd1   = accessorRegionStart1.Length > 0 ? accessorRegionEnd : string.Empty;
           



            UDXDataTypeInfo retType = new UDXDataTypeInfo(
                ds.Definition[0].ReturnDataTypeID,
                ds.Definition[0].IsReturnPrecisionNull() ? 0 : ds.Definition[0].ReturnPrecision,
                ds.Definition[0].IsReturnScaleNull() ? 0 : ds.Definition[0].ReturnScale);

            string returnWhat = string.Format("// TODO: use {0}() to return actual value instead of NULL",
                retType.GetReturnFunction(UDXLanguage.CPP));

            StringBuilder stateInit = new StringBuilder();
            // The count comes from GetStateRows on the definition row rather than the ParentID
            // select used for the accessors.
            int numOfStats = ds.Definition[0].GetStateRows().Length;
            for (int i = 0; i < numOfStats; i++)
            {
                if (i== 0)
                {
                    stateInit.AppendLine("// set all state variables to NULL");
                }
                stateInit.AppendFormat("	setStateNull({0}, true);", i).AppendLine();

                if (i == numOfStats - 1)
                {
                    stateInit.AppendLine().Append("	");
                }
            }

            sb.AppendFormat(
@"#include ""udxinc.h""
#include ""udxhelpers.h""

using namespace nz::udx::dthelpers;
using namespace nz::udx{13};

//****************************************************************************
// This is the main Aggregate class implementation
//****************************************************************************
class {6}: public Uda 
{{
public:
	static Uda *instantiate({14});

	{6}({14}): Uda({15}) 
	{{ }}

	virtual void initializeState();
	virtual void accumulate();
	virtual void merge();
	virtual ReturnValue finalResult();{0}
private:{7}{2}{3}{8}
}};
{9}{4}{5}{10}
//****************************************************************************
// This static function creates a new instance of the class.
Uda *{6}::instantiate({14}) 
{{
	return new {6}({15});
}}

//****************************************************************************
// Initialize state variables if necessary.
// This is called on each processing unit.
void {6}::initializeState() 
{{
	{12}// TODO: add state initialization code as required
}}

//****************************************************************************
// Performs a required action on single input row. Uses state for aggregation.
// This is called on each processing unit.
void {6}::accumulate() 
{{
	// TODO: implement accumulating code
}}

//****************************************************************************
// Merges aggregates produced on individual processing units.
// This is called on the central box.
// NOTE: there is no need to implemente this function if your input data
// set is grouped by a distribution column
void {6}::merge() 
{{
	// TODO: implement merging code
}}

//****************************************************************************
// Generates and returns the aggregate result.
// This is called on the central box.
ReturnValue {6}::finalResult() 
{{
	{11}
	NZ_UDX_RETURN_NULL();
}}
{1}
",
            decl, // 0
            body, // 1
            decl1, // 2
            decl2, // 3
            body1, // 4
            body2, // 5
            ds.Definition[0].ClassName, // 6
            accessorRegionStart, // 7
            accessorRegionEnd, // 8 
            accessorRegionStart1, // 9 
            accessorRegionEnd1, // 10
            returnWhat, // 11
            stateInit.ToString(), // 12
            udxVersion == 2 ? "_ver2" : string.Empty, // 13
            udxVersion == 2 ? "UdxInit* pInit" : string.Empty, // 14
            udxVersion == 2 ? "pInit" : string.Empty);// 15

            return sb.ToString();
        }
        #endregion
        
        #region FunctionGenerateUDRA
        /// <summary>
        /// Row-returning aggregate deriving from Udra: same accessor and state handling as
        /// GenerateUDA, but finalResult is void and fills return columns instead of returning a
        /// value, and no calculateSize is generated.
        /// </summary>
        private static string GenerateUDRA(UDXDataSet ds, CodeGenerationOptions options)
        {
            StringBuilder sb = new StringBuilder();

            int udxVersion = ds.Definition[0].IsVersionNull() ? 1 : ds.Definition[0].Version;
            string parentID = "ParentID=" + ds.Definition[0].ID;
            string sequence = "Sequence";

            string decl1 = string.Empty;
            string body1 = string.Empty;

            bool wantArgsAccessors = (options.Options & GenerateOptions.GenerateArgAccessors) == GenerateOptions.GenerateArgAccessors;
            bool argAccessorsSeparateBODY = wantArgsAccessors && (options.Options & GenerateOptions.ArgAccessorsInline) == 0;

            if (wantArgsAccessors)
            {
                // get the arg accessors
                GenerateAccessors(ds.Definition[0], ds.Args.Select(parentID, sequence), false, options, out decl1, out body1);
            }



            string decl2 = string.Empty;
            string body2 = string.Empty;

            bool wantStateAccessors = (options.Options & GenerateOptions.GenerateStateAccessors) == GenerateOptions.GenerateStateAccessors;
            bool stateAccessorsSeparateBODY = wantStateAccessors && (options.Options & GenerateOptions.StateAccessorsInline) == 0;

            if (wantStateAccessors)
            {
                // get the state variables accessors
                GenerateAccessors(ds.Definition[0], ds.State.Select(parentID, sequence), true, options, out decl2, out body2);
            }



            bool wantAccessorsRegions = decl1.Length > 0 || decl2.Length > 0;
            string accessorRegionStart = wantAccessorsRegions ? @"
// region Property Accessors" : string.Empty;

            string accessorRegionEnd = wantAccessorsRegions ? @"
// end region" : string.Empty;

            string accessorRegionStart1 = argAccessorsSeparateBODY || stateAccessorsSeparateBODY ? accessorRegionStart : string.Empty;
            string accessorRegionEnd1 = accessorRegionStart1.Length > 0 ? accessorRegionEnd : string.Empty;



            StringBuilder returnCols = new StringBuilder();
            DataRow[] rows = ds.ReturnColumns.Select(parentID, sequence);
            if (rows != null)
            {
                for (int iCol = 0; iCol < rows.Length; iCol++)
                {
                    returnCols.AppendFormat("	setReturnColumnNull({0}, false);", iCol).AppendLine();
                }
            }



            StringBuilder stateInit = new StringBuilder();
            // Identical to the loop in GenerateUDA; the two must stay in step if the generated
            // initialization format changes.
            int numOfStats = ds.Definition[0].GetStateRows().Length;
            for (int i = 0; i < numOfStats; i++)
            {
                if (i == 0)
                {
                    stateInit.AppendLine("// set all state variables to NULL");
                }
                stateInit.AppendFormat("	setStateNull({0}, true);", i).AppendLine();

                if (i == numOfStats - 1)
                {
                    stateInit.AppendLine().Append("	");
                }
            }



            // Slot 11 now carries the setReturnColumnNull lines for finalResult, and slots 0 and 1
            // are empty.
            sb.AppendFormat(
@"#include ""udxinc.h""
#include ""udxhelpers.h""

using namespace nz::udx::dthelpers;
using namespace nz::udx{13};

//****************************************************************************
// This is the main Aggregate class implementation
//****************************************************************************
class {6}: public Udra 
{{
public:
	static Udra *instantiate({14});

	{6}({14}): Udra({15}) 
	{{ }}

	virtual void initializeState();
	virtual void accumulate();
	virtual void merge();
	virtual void finalResult();{0}
private:{7}{2}{3}{8}
}};
{9}{4}{5}{10}
//****************************************************************************
// This static function creates a new instance of the class.
Udra *{6}::instantiate({14}) 
{{
	return new {6}({15});
}}

//****************************************************************************
// Initialize state variables if necessary.
// This is called on each processing unit.
void {6}::initializeState() 
{{
	{12}// TODO: add state initialization code as required
}}

//****************************************************************************
// Performs a required action on single input row. Uses state for aggregation.
// This is called on each processing unit.
void {6}::accumulate() 
{{
	// TODO: implement accumulating code
}}

//****************************************************************************
// Merges aggregates produced on individual processing units.
// This is called on the central box.
// NOTE: there is no need to implemente this function if your input data
// set is grouped by a distribution column
void {6}::merge() 
{{
	// TODO: implement merging code
}}

//****************************************************************************
// Generates the aggregate result row.
// This is called on the central box.
void {6}::finalResult() 
{{
{11}
}}
{1}
",
            string.Empty, // 0
            string.Empty, // 1
            decl1, // 2
            decl2, // 3
            body1, // 4
            body2, // 5
            ds.Definition[0].ClassName, // 6
            accessorRegionStart, // 7
            accessorRegionEnd, // 8
            accessorRegionStart1, // 9
            accessorRegionEnd1, // 10
            returnCols.ToString(), // 11
            stateInit.ToString(), // 12
            udxVersion == 2 ? "_ver2" : string.Empty, // 13
            udxVersion == 2 ? "UdxInit* pInit" : string.Empty, // 14
            udxVersion == 2 ? "pInit" : string.Empty);// 15

            return sb.ToString();
        }
        #endregion
        
        #region FunctionGenerateLibrary
        /// <summary>
        /// Produces a shared-library source skeleton named after ClassName rather than a UDX class;
        /// options is not consulted.
        /// </summary>
        private static string GenerateLibrary(UDXDataSet ds, CodeGenerationOptions options)
        {
            StringBuilder sb = new StringBuilder();

            int udxVersion = ds.Definition[0].IsVersionNull() ? 1 : ds.Definition[0].Version;
            
            // The static SupportClassInSharedLib flag chooses between an empty C++ class and an
            // extern "C" function returning int; changing it affects every later call in the
            // process.
            if (SupportClassInSharedLib)
            {
                sb.AppendFormat(
@"#include <stdlib.h>
#include <stdio.h>
#include <errno.h>
#include <unistd.h>
#include <sys/stat.h>

using namespace std;

//****************************************************************************
// This is the {0} class implementation
//****************************************************************************
extern ""C++"" class {0}
{{
public:

private:

}};

",
                ds.Definition[0].ClassName);
            }
            else
            {
                sb.AppendFormat(
@"#include <stdlib.h>
#include <stdio.h>
#include <errno.h>
#include <unistd.h>
#include <sys/stat.h>

//****************************************************************************
// This is the {0}() implementation
//****************************************************************************
// TODO: Revise the function type and adjust the code below accordingly
extern ""C"" int {0}()
{{
	return 0;
}};

",
                ds.Definition[0].ClassName);
            }
            return sb.ToString();
        }
        #endregion

        /// <summary>
        /// Single public entry for source generation: dispatches on the first definition's
        /// FunctionType and returns the complete C++ text.
        /// </summary>
        public static string GenerateUDX(UDXDataSet ds, CodeGenerationOptions options)
        {
            switch (ds.Definition[0].FunctionType)
            {
                case DatabaseUtils.UDXType.Uda:
                    return GenerateUDA(ds, options);
                case DatabaseUtils.UDXType.Udra:
                    return GenerateUDRA(ds, options);
                case DatabaseUtils.UDXType.Udf:
                    return GenerateUDF(ds, options);
                case DatabaseUtils.UDXType.Udrf:
                    return GenerateUDRF(ds, options);
                case DatabaseUtils.UDXType.Udtf:
                    return GenerateUDTF(ds, options);
                case DatabaseUtils.UDXType.Library:
                    return GenerateLibrary(ds, options);
                // Any other FunctionType throws ApplicationException, so callers get either a full
                // skeleton or an exception, never partial text.
                default:
                    throw new ApplicationException("Unable to generate a UDX body (unsopported UDX type.)");
            }
        }

        /// <summary>
        /// Joins rows into a comma-separated list of types formatted for the NetezzaODBC provider,
        /// optionally each prefixed by the row's Name and a space. An empty array gives an empty
        /// string, and DBNull precision or scale is passed as 0.
        /// </summary>
        public static string GetVariableList(DataRow[] variableRows, bool appendName)
        {
            StringBuilder sb = new StringBuilder();

            foreach (DataRow row in variableRows)
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                if (appendName)
                {
                    sb.AppendFormat("{0} ", row["Name"]);
                }
                // Precision and Scale are cast straight to int when present, so the columns must
                // hold boxed ints; DataTypeID must never be DBNull.
                sb.Append(DataTypesHelper.FormatDataType((int)row["DataTypeID"],
                    Convert.IsDBNull(row["Precision"]) ? 0 : (int)row["Precision"],
                    Convert.IsDBNull(row["Scale"]) ? 0 : (int)row["Scale"],
                    true, DatabaseUtils.DataProviderType.NetezzaODBC));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns "Name(type, type, ...)" using the definition's Name (not ClassName) and its
        /// argument rows in Sequence order; no arguments gives "Name()".
        /// </summary>
        public static string GetSignature(UDXDataSet ds)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("{0}(", ds.Definition[0].Name);

            string parentID = "ParentID=" + ds.Definition[0].ID;
            string sequence = "Sequence";

            DataRow[] variableRows = ds.Args.Select(parentID, sequence);

            sb.Append(GetVariableList(variableRows, false));

            sb.Append(")");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the state types in parentheses, e.g. two state rows give "(typeA, typeB)"; used
        /// for the --state option.
        /// </summary>
        public static string GetState(UDXDataSet ds)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("(");

            string parentID = "ParentID=" + ds.Definition[0].ID;
            string sequence = "Sequence";

            DataRow[] variableRows = ds.State.Select(parentID, sequence);

            sb.Append(GetVariableList(variableRows, false));

            sb.Append(")");
            return sb.ToString();
        }

        /// <summary>
        /// Unlike the signature and state lists, return columns include their names, as in "(total
        /// type, count type)"; brackets are optional so the caller can prefix TABLE or TUPLE.
        /// </summary>
        public static string GetReturnTableSchema(UDXDataSet ds, bool addBrackets)
        {
            StringBuilder sb = new StringBuilder();

            if (addBrackets) sb.Append("(");

            string parentID = "ParentID=" + ds.Definition[0].ID;
            string sequence = "Sequence";

            DataRow[] variableRows = ds.ReturnColumns.Select(parentID, sequence);

            sb.Append(GetVariableList(variableRows, true));

            if (addBrackets) sb.Append(")");
            return sb.ToString();
        }

        /// <summary>
        /// Fixed path of the compiler tool; every generated command line starts with it.
        /// </summary>
        public const string NZUdxCompile = "/nz/kit/bin/adm/nzudxcompile";

        /// <summary>
        /// Builds the single command that compiles and registers a function or aggregate. Option
        /// order follows the code below; values in double quotes have embedded quotes doubled, so a
        /// path a"b becomes "a""b". The data set for the helper calls is taken from
        /// definition.Table.DataSet, so definition must belong to a UDXDataSet.
        /// </summary>
        public static string GetCompilerCommandLineUDX(
            string srcFile,
            string objFileName,
            string user,
            string password,
            string dbName,
            bool isDebug,
            string additionalCompilerArgs,
            VersionInfo version,
            UDXDataSet.DefinitionRow definition)
        {
            StringBuilder sb = new StringBuilder();
            
            // Starts as: tool path, quoted source file, -o and quoted object file, each followed
            // by a space that later options rely on.
            sb.AppendFormat(@"{2} ""{0}"" -o ""{1}"" ",
                srcFile.Replace("\"", "\"\""),
                objFileName.Replace("\"", "\"\""),
                NZUdxCompile);

            // Debug adds -g and a -DDEBUG define; extra arguments share the same quoted --args
            // value, e.g. debug with "-O2" gives -g --args "-DDEBUG -O2".
            if (isDebug || !String.IsNullOrEmpty(additionalCompilerArgs))
            {
                if (isDebug)
                    sb.Append("-g ");

                // Both -DDEBUG and the extra arguments go inside one quoted --args value. A null
                // additionalCompilerArgs is treated as empty.
                sb.AppendFormat(@"--args ""{0}{1}"" ", isDebug ? "-DDEBUG " : string.Empty, (additionalCompilerArgs ?? string.Empty).Replace("\"", "\"\""));
            }

            // The signature and the other schema strings are not quote-escaped, unlike the file
            // names and credentials.
            sb.AppendFormat(@"--sig ""{0}"" ", GetSignature(definition.Table.DataSet as UDXDataSet));

            // State is declared only for definitions that report HasState; the same check later
            // adds --type.
            if (definition.HasState)
            {
                string stateDecl = GetState(definition.Table.DataSet as UDXDataSet);
                sb.AppendFormat(@"--state ""{0}"" ", stateDecl);
            }

            // Row-returning definitions describe their columns as TABLE(...) when table-valued and
            // TUPLE(...) otherwise, and skip the scalar return type and the --nondet check below.
            if (definition.ReturnsDataRow)
            {
                sb.AppendFormat(@"--return ""{0}{1}"" ",
                    definition.IsTableValued ? "TABLE" : "TUPLE",
                    GetReturnTableSchema(definition.Table.DataSet as UDXDataSet, true));

                if (definition.IsTableValued)
                {
                    // A null LastCall is treated as Both, and Both adds no option; only Table and
                    // TableFinal emit --lastcall with a single-quoted value.
                    UDXDataSet.LastCallType lastCall = UDXDataSet.LastCallType.Both;

                    if (!definition.IsLastCallNull())
                        lastCall = (UDXDataSet.LastCallType)definition.LastCall;

                    switch (lastCall)
                    {
                        case UDXDataSet.LastCallType.Table:
                            sb.Append("--lastcall 'TABLE' ");
                            break;
                        case UDXDataSet.LastCallType.TableFinal:
                            sb.Append("--lastcall 'TABLE FINAL' ");
                            break;
                    }
                }

                // --noparallel is only considered for row-returning definitions.
                if (!definition.IsNoParallelNull() && definition.NoParallel)
                    sb.Append("--noparallel ");
            }
            else
            {
                // Scalar returns pass one formatted type; null return precision or scale become 0.
                sb.AppendFormat(@"--return ""{0}"" ", 
                    DataTypesHelper.FormatDataType(definition.ReturnDataTypeID,
                    definition.IsReturnPrecisionNull() ? 0 : definition.ReturnPrecision,
                    definition.IsReturnScaleNull() ? 0 : definition.ReturnScale,
                    true, DatabaseUtils.DataProviderType.NetezzaODBC));
            }

            int udxVersion = definition.IsVersionNull() ? 1 : definition.Version;

            // --version and the fenced mode are emitted only when the target version reports UDX2
            // support; otherwise the compiler falls back to its own defaults.
            if (version.SupportsUDX2)
            {
                sb.AppendFormat("--version {0} ", udxVersion);

                // A null Fenced value counts as false, so the default written is --unfenced.
                bool fenced = !definition.IsFencedNull() && definition.Fenced;

                sb.AppendFormat("--{0} ", fenced ? "fenced" : "unfenced");
            }

            sb.AppendFormat(@"--class ""{0}"" ", definition.ClassName);

            sb.AppendFormat(@"--user ""{0}"" ", user.Replace("\"", "\"\""));
            sb.AppendFormat(@"--pw ""{0}"" ", password.Replace("\"", "\"\""));
            sb.AppendFormat(@"--db ""{0}"" ", dbName.Replace("\"", "\"\""));

            // Null Deterministic counts as false, so scalar definitions get --nondet unless
            // explicitly marked deterministic.
            bool isDet = false;
            if (!definition.IsDeterministicNull())
                isDet = definition.Deterministic;

            if (!isDet && !definition.ReturnsDataRow)
                sb.Append("--nondet ");

            // Null ReturnsNullOnNullInput counts as false, which adds --nullcall.
            bool isNonNull = false;
            if (!definition.IsReturnsNullOnNullInputNull())
                isNonNull = definition.ReturnsNullOnNullInput;

            if (!isNonNull)
                sb.Append("--nullcall ");

            // The mask is a bit set: a value with both bits gives "--mask TRACE --mask DEBUG", and
            // a value at or below None adds nothing.
            if (!definition.IsLogMaskNull() && definition.LogMask > (int)UDXDataSet.LoggingMask.None)
            {
                if ((definition.LogMask & (int)UDXDataSet.LoggingMask.Trace) != 0)
                    sb.Append("--mask TRACE ");
                if ((definition.LogMask & (int)UDXDataSet.LoggingMask.Debug) != 0)
                    sb.Append("--mask DEBUG ");
            }

            // MemoryUsage is copied verbatim and unquoted after --mem.
            if (!definition.IsMemoryUsageNull() && !string.IsNullOrEmpty(definition.MemoryUsage))
                sb.AppendFormat("--mem {0} ", definition.MemoryUsage);

            // Stateful definitions always get a --type, defaulting to ANY when AggregateType is
            // null or is neither Analytic nor Grouped.
            if (definition.HasState)
            {
                string matchType = "ANY";

                if (!definition.IsAggregateTypeNull())
                {
                    switch (definition.AggregateType)
                    {
                        case (int)UDXDataSet.UDXAggregateType.Analytic:
                            matchType = "ANALYTIC";
                            break;
                        case (int)UDXDataSet.UDXAggregateType.Grouped:
                            matchType = "GROUPED";
                            break;
                    }
                }
                sb.AppendFormat("--type {0} ", matchType);
            }

            // --deps is emitted only for versions that support shared libraries; it is the last
            // option and has no trailing space.
            if (version.SupportsSharedLibraries &&
                !definition.IsDependenciesNull() &&
                !string.IsNullOrEmpty(definition.Dependencies))
            {
                sb.AppendFormat(@"--deps ""{0}""", definition.Dependencies);
            }

            return sb.ToString();
        }

        #region CompilerCommandLine
        /// <summary>
        /// Read by GenerateLibrary; being static, it applies process-wide.
        /// </summary>
        public static bool SupportClassInSharedLib = false;

        /// <summary>
        /// Compiling reads the source itself; linking reads the object the compile step wrote.
        /// Example: "dir/foo.cpp" for the host link gives "dir/foo.o_x86", and for the SPU link
        /// "dir/foo.o_spu10".
        /// </summary>
        public static string GetInFileName(string srcFile, bool compile, bool forHost)
        {
            if (compile)
                return srcFile;

            // Backslashes become forward slashes because the path is used in a command for the
            // compiler tool.
            string inFile = System.IO.Path.ChangeExtension(srcFile, "o").Replace("\\", "/") +
                (forHost ? "_x86" : "_spu10");
            
            return inFile;
        }

        /// <summary>
        /// Compile output goes next to the source, as foo.o_x86 or foo.o_spu10, matching what
        /// GetInFileName returns for the link; link output goes to a host or spu subfolder as
        /// foo.so.
        /// </summary>
        public static string GetOutFileName(string srcFile, bool compile, bool forHost)
        {
            string outDir = System.IO.Path.GetDirectoryName(srcFile);
            if (!compile)
            {
                // Host and SPU links both produce foo.so, so separate subfolders keep the two
                // results apart.
                outDir = System.IO.Path.Combine(outDir, forHost ? "host" : "spu");
            }

            string nameOnly = System.IO.Path.GetFileName(srcFile);
            // ChangeExtension is given "o_x86" or "o_spu10", so "foo.cpp" becomes "foo.o_x86"; the
            // link case gives "foo.so".
            nameOnly = System.IO.Path.ChangeExtension(nameOnly,
                                                          compile
                                                              ? "o" + (forHost ? "_x86" : "_spu10")
                                                              : "so");

            string outFile = System.IO.Path.Combine(outDir, nameOnly).Replace("\\", "/");
            return outFile;
        }

        /// <summary>
        /// Builds one compile or link step for a library. Compile gives "tool "src" --host -o
        /// "out""; linking adds --objs before the input, and the SPU link also adds --dynamic.
        /// Debug and extra arguments are handled as in GetCompilerCommandLineUDX.
        /// </summary>
        private static string GetCompilerCommandLineLib(
            string srcFile,
            bool isDebug,
            string additionalCompilerArgs,
            VersionInfo version,
            bool compile, bool forHost,
            UDXDataSet.DefinitionRow definition)
        {
            StringBuilder sb = new StringBuilder();

            string inFile = GetInFileName(srcFile, compile, forHost);
            string outFile = GetOutFileName(srcFile, compile, forHost);
            
            // Slot 3 is empty for every compile and for the host link, so --dynamic appears only
            // on the SPU link.
            sb.AppendFormat(@"{0} {1}""{2}"" {3}{4} -o ""{5}"" ", 
                NZUdxCompile,
                compile ? String.Empty : "--objs ",
                inFile.Replace("\"", "\"\""),
                compile || forHost ? String.Empty : "--dynamic ",
                forHost ? "--host" : "--spu",
                outFile.Replace("\"", "\"\""));

            if (isDebug || !String.IsNullOrEmpty(additionalCompilerArgs))
            {
                if (isDebug)
                    sb.Append("-g ");

                sb.AppendFormat(@"--args ""{0}{1}"" ", isDebug ? "-DDEBUG " : string.Empty, (additionalCompilerArgs ?? string.Empty).Replace("\"", "\"\""));
            }

            int udxVersion = definition.IsVersionNull() ? 1 : definition.Version;

            if (version.SupportsUDX2)
            {
                sb.AppendFormat("--version {0} ", udxVersion);
            }

            // Unlike the UDX command, library steps add --deps without checking
            // SupportsSharedLibraries.
            if (!definition.IsDependenciesNull() &&
                !string.IsNullOrEmpty(definition.Dependencies))
            {
                sb.AppendFormat(@"--deps ""{0}""", definition.Dependencies);
            }

            return sb.ToString();
        }
        #endregion

        #region GetCompilerCommandLine
        /// <summary>
        /// Returns the ordered build steps for the first definition. Libraries get four steps and
        /// no registration; every other type gets one compile-and-register step using objFileName
        /// and the credentials, which library steps ignore.
        /// </summary>
        public static List<CompilingCommand> GetCompilerCommandLine(UDXDataSet ds, string srcFile, string objFileName,
            string user, string password, string dbName, bool isDebug, string additionalCompilerArgs, VersionInfo version)
        {
            UDXDataSet.DefinitionRow definition = ds.Definition[0];

            string cmdLine = string.Empty;
            List<CompilingCommand> commands = new List<CompilingCommand>();

            // The order matters: each link reads the object written by the compile just before it,
            // and host steps come before SPU steps.
            if (ds.Definition[0].FunctionType == DatabaseUtils.UDXType.Library)
            {
                cmdLine = GetCompilerCommandLineLib(srcFile, isDebug, additionalCompilerArgs,
                    version, true/*compile */, true/*forHOST*/, definition);

                CompilingCommand command  = new CompilingCommand(cmdLine, "Compile for HOST");
                commands.Add(command);

                // Link step for the host, reading the host object produced by the previous
                // command.
                cmdLine = GetCompilerCommandLineLib(srcFile, isDebug, additionalCompilerArgs,
                    version, false/*link */, true/*forHOST*/, definition);

                command = new CompilingCommand(cmdLine, "Link for HOST");
                commands.Add(command);

                //compile for SPU now
                cmdLine = GetCompilerCommandLineLib(srcFile, isDebug, additionalCompilerArgs,
                    version, true/*compile */, false/*forSPU*/, definition);

                command = new CompilingCommand(cmdLine, "Compile for SPU");
                commands.Add(command);

                cmdLine = GetCompilerCommandLineLib(srcFile, isDebug, additionalCompilerArgs,
                    version, false/*link */, false/*forSPU*/, definition);

                command = new CompilingCommand(cmdLine, "Link for SPU");
                commands.Add(command);
            }
            else
            {
                // Every non-library type, including ones GenerateUDX would reject, is sent through
                // the single compile-and-register builder.
                cmdLine = GetCompilerCommandLineUDX(srcFile, objFileName, user, password, dbName,
                    isDebug, additionalCompilerArgs, version, definition);

                CompilingCommand command = new CompilingCommand(cmdLine, "Compile and Register");
                commands.Add(command);
            }

            return commands;
        }
        #endregion
    }
}
