/*
 * Fills the object browser of the UDX editor with a reference to the C++ UDX programming
 * interface, limited to what fits the UDX being edited. PopulateObjects reads the first definition
 * row of UDX and works out an API version from it. It creates five top-level folders and fills
 * them through AddClass, AddNodes and AddObjectNode. Two choices shape the class list: version 1
 * against version 2 or later, and the function type, which also sets a scalar flag that decides
 * which shared base class comes afterwards. The Classes and Enumerations folders are sorted only
 * once everything is added. With no definition, tabControl1 is hidden and trvParams is moved
 * beside it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Nordemex.MPP.Net;
using Nordemex.MPP.UI;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.DatabaseUtils;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.Workbench
{
    public partial class frmEditUDX : Form
    {
        /// <summary>
        /// Returns nothing and reads only two values from UDX.Definition[0]: the stored version and
        /// FunctionType. Any further definition rows are ignored. For example, a scalar UDX stored
        /// with Version 2 gets CallInfo, FuncCallInfo, the value structures, UdxInit, the
        /// environment-aware UdxBase, Udf deriving from UdxScalarBase, and UdxScalarBase itself. It
        /// also gets the version-2 macros under Defines on top of the common ones. A version-1
        /// aggregate instead gets the flat FuncCallInfo, AggCallInfo, the all-in-one UdxBase and a
        /// Uda deriving from it.
        /// </summary>
        private void PopulateObjects()
        {
            // The && short-circuits, so Definition is only read when UDX is not null. A UDX whose
            // definition table has no rows takes the same else branch as a missing UDX, and
            // Definition[0] below is never reached in either case.
            if (UDX != null && UDX.Definition.Count > 0)
            {
                #region Populate objects
                // A row with no stored version counts as version 1. Example: IsVersionNull() true
                // gives 1, so each version < 2 test below picks the older layout: flat
                // FuncCallInfo, all-in-one UdxBase, no UdxInit. A stored 2 picks the split
                // CallInfo/FuncCallInfo, UdxScalarBase or UdxNonScalarBase, and the extra defines.
                // Any value of 3 or more takes exactly the same paths as 2, since every test
                // compares against 2.
                int version = UDX.Definition[0].IsVersionNull() ? 1 : UDX.Definition[0].Version;
                // The five folders are made with a null parent, not under another node, and kept
                // in locals because every later call names one of them as its parent. Classes
                // receives all AddClass results, including those made inside the FunctionType
                // switch.
                TreeNode nodeClass = AddObjectNode(null, "Classes / Structures", string.Empty, string.Empty, Folder);
                // Functions is filled through the alias nodeLogic with one list that is the same
                // for every version and function type.
                TreeNode nodeFunc = AddObjectNode(null, "Functions", string.Empty, string.Empty, Folder);
                // Defines is filled through the alias nodeFuncUtil: common macros first, then four
                // more only for version 2 or later.
                TreeNode nodeDef = AddObjectNode(null, "Defines", string.Empty, string.Empty, Folder);
                // Constants is filled through the alias nodeConstants, and its ERROR_MESSAGES[]
                // entry is what the ErrorIndex enumeration added at the end indexes into.
                TreeNode nodeConst = AddObjectNode(null, "Constants", string.Empty, string.Empty, Folder);
                // nodeEnum receives only ErrorIndex, near the end. DataType, LogValue and
                // AggregateType are not placed here; they travel with their classes through the
                // enums dictionary handed to AddClass.
                TreeNode nodeEnum = AddObjectNode(null, "Enumerations", string.Empty, string.Empty, Folder);
                // enumerations
                Dictionary<string, string[]> enums = new Dictionary<string, string[]>();
                // structures
                if (version < 2)
                {
                    // Version 1 has one FuncCallInfo carrying both the return slot (pReturnInfo,
                    // pReturnNull, returnType) and the argument arrays. Every argument array is
                    // declared with NZ_FUNC_MAX_ARGS entries, a macro that appears later under
                    // Defines for all versions.
                    AddClass(nodeClass, "FuncCallInfo" , string.Empty, string.Empty, null, new string[] {"FuncDatum pReturnInfo","bool* pReturnNull","int returnType","int numArgs","int argTypes[NZ_FUNC_MAX_ARGS]","FuncDatum\targs[NZ_FUNC_MAX_ARGS]","bool argNulls[NZ_FUNC_MAX_ARGS]","bool argConsts[NZ_FUNC_MAX_ARGS]"}, null, new string[] {"pReturnInfo","pReturnNull","returnType","numArgs","argTypes[]","args[]","argNulls[]","argConsts[]"}, null, null, null);
                }
                else
                {
                    // Version 2 moves the argument count and the four argument arrays into
                    // CallInfo. FuncCallInfo below names it as its base, and so does
                    // RowFuncCallInfo in the windowed-row case, so both kinds of call share the
                    // same argument layout.
                    AddClass(nodeClass, "CallInfo", string.Empty, string.Empty, null, new string[] {"int numArgs","int argTypes[NZ_FUNC_MAX_ARGS]","FuncDatum\targs[NZ_FUNC_MAX_ARGS]","bool argNulls[NZ_FUNC_MAX_ARGS]","bool argConsts[NZ_FUNC_MAX_ARGS]"}, null, 
                        new string[] {"numArgs","argTypes[]","args[]","argNulls[]","argConsts[]"}, null, null, null);
                    // The derived FuncCallInfo keeps only the three return-slot fields.
                    // AggCallInfo, added for aggregates, names FuncCallInfo as its base, so in
                    // version 2 an aggregate's call info is a chain of three levels: CallInfo,
                    // FuncCallInfo, AggCallInfo.
                    AddClass(nodeClass, "FuncCallInfo : public CallInfo", "FuncCallInfo", string.Empty, null, new string[] {"FuncDatum pReturnInfo","bool* pReturnNull","int returnType"}, null, 
                        new string[] {"pReturnInfo","pReturnNull","returnType"}, null, null, null);

                }
                // Interval is added for every version and function type, like the structures that
                // follow up to IntervalReturn. After its time and month fields come three arrays:
                // plain declarations, their inline forms, and a shorter text per entry. In that
                // last array all four constructors reduce to Interval() and the assignment
                // operator to " = ".
                AddClass(nodeClass, "Interval", "Interval", "struct Interval", null, new string[] {"int64\t\ttime","int32\t\tmonth"}, null, new string[] {"time","month"},
                    new string[] {"Interval(void)","Interval(int64 tm, int32 mn)","Interval(int64 tm)","Interval(int32 mn)","const Interval& operator=(int64 val)"},
                    new string[] {"inline explicit Interval(void)","inline explicit Interval(int64 tm, int32 mn)","inline explicit Interval(int64 tm)","inline explicit Interval(int32 mn)","inline const Interval& operator=(int64 val)"},
                    new string[] {"Interval()","Interval()","Interval()","Interval()"," = "});
                // TimeTzADT pairs a time value with a zone field and, like Interval, lists three
                // constructors plus an assignment operator. Here the operator takes int rather
                // than int64. timetzArg, timetzState and timetzReturnColumn hand out pointers to
                // this structure.
                AddClass(nodeClass, "TimeTzADT", string.Empty, "struct TimeTzADT", null, new string[] {"int64\t\ttime","int32   zone"}, null, new string[] {"time","zone"},
                     new string[] {"TimeTzADT(void)","TimeTzADT(int64 tm)","TimeTzADT(int64 tm, int32 zn)","const TimeTzADT& operator=(int val)"}, 
                     new string[] {"inline TimeTzADT(void)","inline TimeTzADT(int64 tm)","inline TimeTzADT(int64 tm, int32 zn)","inline const TimeTzADT& operator=(int val)"}, 
                     new string[] {"TimeTzADT()","TimeTzADT()","TimeTzADT()"," = "});
                // The three numeric wrappers differ only in the pointer type of value. Precision
                // and scale carry the same two descriptions in each, while value's description is
                // the empty string. numeric32Arg, numeric32State, numeric32ReturnInfo and
                // numeric32ReturnColumn all use this 32-bit form.
                AddClass(nodeClass, "Numeric32Val", string.Empty, "struct Numeric32Val", null, new string[] {"CNumeric32  *value","int precision","int scale"}, new string[] {string.Empty,
                    "Number of digits (both sides of decimal point)","Number of decimal digits"}, new string[] {"value","precision","scale"}, null, null, null);
                // Same layout as Numeric32Val with a CNumeric64 pointer; the 64-bit accessors on
                // the base classes return pointers to it.
                AddClass(nodeClass, "Numeric64Val", string.Empty, "struct Numeric64Val", null, new string[] {"CNumeric64  *value","int precision","int scale"}, new string[] {string.Empty,
                    "Number of digits (both sides of decimal point)","Number of decimal digits"}, new string[] {"value","precision","scale"}, null, null, null);
                // CNumeric128, pointed to here, is also the value and result type of several
                // convertNumeric overloads listed under Functions.
                AddClass(nodeClass, "Numeric128Val", string.Empty, "struct Numeric128Val", null, new string[] {"CNumeric128  *value","int precision","int scale"}, new string[] {string.Empty,
                    "Number of digits (both sides of decimal point)","Number of decimal digits"}, new string[] { "value", "precision", "scale" }, null, null, null);

                // StringReturn is what stringReturn takes and stringReturnInfo gives back. Its
                // size field is the one string field whose meaning differs before and after the
                // call, as its description states; data has no description.
                AddClass(nodeClass, "StringReturn", string.Empty, "struct StringReturn", null, new string[] {"char* data","int   size"}, new string[] {string.Empty,
                    "On enter it is the size (in bytes) allocated for string data.\r\nOn return it is the size (in bytes) actually used."}, new string[] {"data","size"}, null, null, null);
                // stringArg(n) and stringState(n) hand out StringArg. length counts bytes while
                // dec_length is the declared character length, so for national strings the two can
                // differ even for the same value.
                AddClass(nodeClass, "StringArg", string.Empty, "struct StringArg", null, new string[] {"char* data","int length","int dec_length"}, 
                    new string[] {string.Empty,"Bytes used by string data (not characters)","Character declared length ie NCHAR(20) = 20. Will also be set " +
                        " if VARCHAR or NVARCHAR"}, new string[] {"data","length","dec_length"}, null, null, null);
                // ReturnValue repeats StringArg's three fields and their descriptions. It then
                // lists a default constructor followed by seven constructor and
                // conversion-operator pairs, for void*, float, double, int32, int64, int16 and
                // int8: 1 + 7 × 2 = 15 entries. The 15 short texts match, with each conversion
                // shown as its cast, for example (float). The inline-form array is null here.
                AddClass(nodeClass, "ReturnValue", string.Empty, string.Empty, null, new string[] {"char* data","int length","int dec_length"}, new string[] {string.Empty,
                    "Bytes used by string data (not characters)","Character declared length ie NCHAR(20) = 20. Will also be set " +
                        " if VARCHAR or NVARCHAR"}, 
                    new string[] {"data","length","dec_length"},
                    new string[] {"ReturnValue()","ReturnValue(void* a)","operator void*() const","ReturnValue(float a)","operator float() const","ReturnValue(double a)","operator double() const","ReturnValue(int32 a)","operator int32() const",
                       "ReturnValue(int64 a)","operator int64() const","ReturnValue(int16 a)","operator int16() const","ReturnValue(int8 a)","operator int8() const"},
                    null,
                    new string[] {"ReturnValue()","ReturnValue()","(void*)","ReturnValue()","(float)","ReturnValue()","(double)","ReturnValue()","(int32)",
                       "ReturnValue()","(int64)","ReturnValue()","(int16)","ReturnValue()","(int8)"});
                // TimeTzReturn wraps one TimeTzADT pointer. It is the parameter of timetzReturn
                // and the result of timetzReturnInfo in version-1 UdxBase and version-2
                // UdxScalarBase.
                AddClass(nodeClass, "TimeTzReturn", string.Empty, "struct TimeTzReturn", null, new string[] { "TimeTzADT *value" }, null, new string[] { "value" }, null, null, null);
                // IntervalReturn plays the same role for intervalReturn and intervalReturnInfo,
                // holding a single Interval pointer.
                AddClass(nodeClass, "IntervalReturn", string.Empty, "struct IntervalReturn", null, new string[] { "Interval *value" }, null, new string[] { "value" }, null, null, null);
                // UdxInit appears only for version 2 or later. This matches the version-2
                // constructors UdxBase(UdxInit *pInit), UdxNonScalarBase(UdxInit *pInit),
                // Udf(UdxInit *pInit) and Uda(UdxInit *pInit) added below. Version-1 constructors
                // take no arguments.
                if (version >= 2)
                    AddClass(nodeClass, "UdxInit", string.Empty, string.Empty, null, new string[] { "UdxInit(UdxEnvironment *pEnviron, UdxParameter *pParam, int nLogMask, int nMemory)","int getLogMask()","int getMemory()",
                            "UdxEnvironment* getEnvironment()", "UdxParameter* getParameter()"}, null,
                        new string[] { "UdxInit()","getLogMask()","getMemory()","getEnvironment()","getParameter()" }, null, null, null);
                // The dictionary was created empty a few lines up, so after this Clear the
                // DataType and LogValue entries set next are its only contents when it reaches the
                // UdxBase call.
                enums.Clear();
                // DataType lists 21 names, from UDX_UNKNOWN to UDX_NUMERIC. The descriptions of
                // sizerReturnType and sizerArgType refer to these names, for example the argument
                // type being any of them except UDX_NUMERIC.
                enums["DataType"] = new string[] { "UDX_UNKNOWN", "UDX_FIXED", "UDX_VARIABLE", "UDX_NATIONAL_FIXED", "UDX_NATIONAL_VARIABLE", "UDX_BOOL", "UDX_DATE", 
                    "UDX_TIME", "UDX_TIMETZ", "UDX_NUMERIC32", "UDX_NUMERIC64", "UDX_NUMERIC128", "UDX_FLOAT", "UDX_DOUBLE", "UDX_INTERVAL", "UDX_INT8", "UDX_INT16", "UDX_INT32", "UDX_INT64",
                    "UDX_TIMESTAMP", "UDX_NUMERIC" };
                // LogValue goes to UdxBase together with DataType. setLogMask and logMsg, present
                // in both UdxBase layouts, take int8 values.
                enums["LogValue"] = new string[] { "LOG_NONE", "LOG_TRACE", "LOG_DEBUG" };
                // Version 1 UdxBase is one class holding everything through a FuncCallInfo
                // pointer: typed return builders, return info, argument accessors, logging and
                // memory. The version-2 branch keeps the argument accessors, logging and memory
                // and points at CallInfo. It adds environment, parameter and UdxInit pointers plus
                // the optimizer and shape hooks. Return handling moves into UdxScalarBase or
                // UdxNonScalarBase, added after the switch.
                if (version < 2)
                    AddClass(nodeClass, "UdxBase", string.Empty, string.Empty, enums, new string[] {"FuncCallInfo *m_pInfo"}, null, new string[] {"m_pInfo"}, new string[] { "UdxBase()", "ReturnValue numeric32Return(Numeric32Val* ret) const","ReturnValue numeric64Return(Numeric64Val* ret) const","ReturnValue numeric128Return(Numeric128Val* ret) const","ReturnValue stringReturn(StringReturn* ret) const","ReturnValue timetzReturn(TimeTzReturn* ret) const","ReturnValue intervalReturn(IntervalReturn* ret) const","ReturnValue boolReturn(bool ret) const","ReturnValue dateReturn(int32 ret) const","ReturnValue timeReturn(int64 ret) const","ReturnValue timestampReturn(int64 ret) const","ReturnValue int8Return(int8 ret) const","ReturnValue int16Return(int16 ret) const","ReturnValue int32Return(int32 ret) const","ReturnValue int64Return(int64 ret) const","ReturnValue floatReturn(float ret) const","ReturnValue doubleReturn(double ret) const","void setReturnNull(bool val) const","int returnType() const","Numeric32Val* numeric32ReturnInfo() const","Numeric64Val* numeric64ReturnInfo() const","Numeric128Val* numeric128ReturnInfo() const","StringReturn* stringReturnInfo() const","TimeTzReturn* timetzReturnInfo() const","IntervalReturn* intervalReturnInfo() const","int numArgs() const","bool isArgConst(int n) const","int argType(int n) const","bool isArgNull(int n) const","Numeric32Val* numeric32Arg(int n) const","Numeric64Val* numeric64Arg(int n) const","Numeric128Val* numeric128Arg(int n) const","StringArg* stringArg(int n) const","TimeTzADT* timetzArg(int n) const","struct Interval* intervalArg(int n) const","bool boolArg(int n) const","int32 dateArg(int n) const","int64 timeArg(int n) const","int64 timestampArg(int n) const","int8 int8Arg(int n) const","int16 int16Arg(int n) const","int32 int32Arg(int n) const","int64 int64Arg(int n) const","float floatArg(int n) const","double doubleArg(int n) const","void setLogMask(int8 val)","void logMsg(int8 flags, const char* fmt, ...) const","void setMemory(int memory)","int getMemory() const" },
                        null,
                        new string[] { "UdxBase()", "numeric32Return()", "numeric64Return()", "numeric128Return()", "stringReturn()", "timetzReturn()", "intervalReturn()",
                            "boolReturn()", "dateReturn()", "timeReturn()", "timestampReturn()", "int8Return()", "int16Return()", "int32Return()", "int64Return()",
                            "floatReturn()", "doubleReturn()", "setReturnNull()", "returnType()", "numeric32ReturnInfo()", "numeric64ReturnInfo()", "numeric128ReturnInfo()",
                            "stringReturnInfo()", "timetzReturnInfo()", "intervalReturnInfo()", "numArgs()","isArgConst()","argType()","isArgNull()",
                            "numeric32Arg()","numeric64Arg()","numeric128Arg()","stringArg()","timetzArg()","intervalArg()","boolArg()","dateArg()",
                            "timeArg()","timestampArg()","int8Arg()","int16Arg()","int32Arg()","int64Arg()","floatArg()","doubleArg()",
                            "setLogMask()","logMsg()", "setMemory()","getMemory()"});
                else
                    AddClass(nodeClass, "UdxBase", string.Empty, string.Empty, enums, new string[] {"CallInfo *m_pInfo","UdxEnvironment *m_pEnviron", "UdxParameter *m_pParameter",
                        "UdxInit *m_pInit" }, null, new string[] {"m_pInfo", "m_pEnviron", "m_pParameter", "m_pInit"}, new string[] { "UdxBase(UdxInit *pInit)", "bool isLoggingEnabled(int8 val)",
                        "UdxEnvironment* getEnvironment()", "UdxParameter* getParameter()", "virtual bool provideOptimizerInfo(UdxOptimizerInfo *info)", "virtual void calculateShape(UdxOutputShaper *shaper)",
                        "int numArgs() const","bool isArgConst(int n) const","int argType(int n) const","bool isArgNull(int n) const",
                        "Numeric32Val* numeric32Arg(int n) const","Numeric64Val* numeric64Arg(int n) const","Numeric128Val* numeric128Arg(int n) const","StringArg* stringArg(int n) const","TimeTzADT* timetzArg(int n) const",
                        "struct Interval* intervalArg(int n) const","bool boolArg(int n) const","int32 dateArg(int n) const","int64 timeArg(int n) const","int64 timestampArg(int n) const","int8 int8Arg(int n) const","int16 int16Arg(int n) const",
                        "int32 int32Arg(int n) const","int64 int64Arg(int n) const","float floatArg(int n) const","double doubleArg(int n) const","void setLogMask(int8 val)","void logMsg(int8 flags, const char* fmt, ...) const",
                        "void setMemory(int memory)","int getMemory() const"},
                        null,
                        new string[] { "UdxBase()", "isLoggingEnabled()", "getEnvironment()", "getParameter()", "provideOptimizerInfo()", "calculateShape()", "numArgs()","isArgConst()","argType()","isArgNull()",
                            "numeric32Arg()","numeric64Arg()","numeric128Arg()","stringArg()","timetzArg()","intervalArg()","boolArg()","dateArg()",
                            "timeArg()","timestampArg()","int8Arg()","int16Arg()","int32Arg()","int64Arg()","floatArg()","doubleArg()",
                            "setLogMask()","logMsg()", "setMemory()","getMemory()"});

                // Starts false, so any FunctionType with no matching case counts as non-scalar.
                // After the switch, true leads to UdxScalarBase and false to UdxNonScalarBase and
                // the column-info classes. Both of those branches add nothing for version 1.
                bool scalar = false;
                // Each case adds the classes specific to one kind of UDX. Cases without a version
                // test, namely Table, RowAggregate and WindowedRowFunction, add the same entry
                // whatever the version.
                switch (UDX.Definition[0].FunctionType)
                {
                    // Scalar functions get a Udf class whose shape depends on the version.
                    case UDXType.Scalar:
                        {
                            scalar = true;
                            // Version 1 Udf derives from UdxBase and carries its own sizer
                            // methods, because that UdxBase has none. Version 2 Udf derives from
                            // UdxScalarBase, where most sizer methods now live, so Udf keeps only
                            // the constructor, destructor, evaluate, instantiate and
                            // performEvaluate.
                            if (version < 2)
                                AddClass(nodeClass, "Udf : public UdxBase", "Udf", string.Empty, null, null, null, null, new string[] {"Udf()","virtual ~Udf()","virtual ReturnValue evaluate()","static Udf* instantiate()",
                                    "ReturnValue performEvaluate(FuncCallInfo *pFcInfo)","int sizerReturnType() const","int numSizerArgs() const","int sizerArgType(int n) const","int sizerStringArgSize(int n) const", 
                                    "int sizerNumericArgPrecision(int n) const","int sizerNumericArgScale(int n) const","uint64 sizerStringSizeValue(int len) const","uint64 sizerNumericSizeValue(int prec, int scale) const",
									"bool isSizerArgConstant(int n) const","int32 sizerGetConstantArg(int n) const","virtual uint64 calculateSize() const" },
                                    new string[] { string.Empty, string.Empty, string.Empty, "The derived class must have a static method like this" ,
                                        "Called from engine", "Can return UDX_NUMERIC, UDX_FIXED, UDX_VARIABLE, UDX_NATIONAL_FIXED or UDX_NATIONAL_VARIABLE", 
										"Number of arguments the function is called with",
                                        "The type of the specified argument. (Can be any of the DataType enums\r\n(Except UDX_NUMERIC). Will throw an exception if n is out of range",
                                        "Returns the size of the specified argument. Will throw\r\nexceptions if the n is out of range, if the specified\r\nargument is not a string type or the specified argument\r\n" +
                                            "does not have a size. (shouldn't happen) This size is in characters,\r\nnot bytes. (this matters for the national strings)",
										"Returns the precision of the specified argument. Will throw\r\nexceptions if the n is out of range, if the specified\r\nargument is not a numeric type or the specified argument\r\n" +
                                            "does not have a size. (shouldn't happen)",
										"Returns the scale of the specified argument. Will throw\r\nexceptions if the n is out of range, if the specified\r\nargument is not a numeric type or the specified argument\r\n" +
                                            "does not have a size. (shouldn't happen)",
										"Builds a return value for calculateSize given the\r\nstring length desired. Will throw an exception if\r\nthe return type is not a string. This length is in characters,\r\nnot bytes. (this matters for the national strings)",
										"Builds a return value for calculateSize given the\r\nprecision and scale desired. Will throw an exception\r\nif the return type is not a numeric",
										"In order to support certain methods like round(val, scale)\r\nwe have a mechanism for passing constant arguments to the\r\nsizer so long as they are of int32 type.\r\nThis method will return true if the specified argument is\r\na constant integer. Will throw and exception if the n is\r\nout of range or if the specified argument is not an int32\r\nIf the constant specified is -1, isSizerArgConstants\r\nwill return false",
										"This method will return the specified constant int32 argument\r\nWill throw and exception if the n is out of range, the specified\r\nargument is not an int32 or the specified argument is\r\nnot constant",
										"This method must be overriden to provide sizing\r\ncapabilities for numerics and strings. This must\r\nbe done in conjunction with the DDL"},
									new string[] { "Udf()","Udf()","evaluate()","instantiate()", "performEvaluate()","sizerReturnType()","numSizerArgs()","sizerArgType()","sizerStringArgSize()",
                                        "sizerNumericArgPrecision()","sizerNumericArgScale()","sizerStringSizeValue()","sizerNumericSizeValue()","isSizerArgConstant()","sizerGetConstantArg()",
                                         "calculateSize()" });
                            else
                                AddClass(nodeClass, "Udf : public UdxScalarBase", "Udf", string.Empty, null, null, null, null, new string[] { "Udf(UdxInit *pInit)", "virtual ~Udf()", "virtual ReturnValue evaluate()",
                                    "static Udf* instantiate()", "ReturnValue performEvaluate(FuncCallInfo *pFcInfo)"},
                                       new string[] { string.Empty, string.Empty, string.Empty, "The derived class must have a static method like this" ,
                                        "Called from engine"}, 
                                        new string[] { "Udf()", "Udf()", "evaluate()", "instantiate()", "performEvaluate()" });
                            // Without this break the Scalar case would fall into Aggregate; C#
                            // rejects such fall-through, so every case here ends with break.
                            break;
                        }
                    case UDXType.Aggregate:
                        {
                            // Aggregates are counted as scalar: finalResult returns a single
                            // ReturnValue, and in version 2 Uda derives from UdxScalarBase, the
                            // class the scalar branch below adds.
                            scalar = true;
                            // AggCallInfo extends FuncCallInfo with four state-variable fields,
                            // each array sized by NZ_FUNC_MAX_ARGS. pStateVarNulls holds pointers
                            // to bool rather than bool values. It is added for both versions; in
                            // version 2 its base FuncCallInfo itself derives from CallInfo.
                            AddClass(nodeClass, "AggCallInfo : public FuncCallInfo", "AggCallInfo", string.Empty, null, new string[] { "int numStateVars","int stateVarTypes[NZ_FUNC_MAX_ARGS]","FuncDatum stateVars[NZ_FUNC_MAX_ARGS]",
                                "bool* pStateVarNulls[NZ_FUNC_MAX_ARGS]"}, null, new string[] { "numStateVars","stateVarTypes[]","stateVars[]","pStateVarNulls[]"}, null, null, null);
                            // Both Uda variants list the same lifecycle and state accessors.
                            // Version 2 changes the base to UdxScalarBase, takes UdxInit in the
                            // constructor, and adds aggregateType and setAggregateType.
                            if (version < 2)
                            {
                                // State accessors come one per value type, each indexed by state
                                // variable n. Where argument accessors return values (int32Arg
                                // returns int32), the state accessors return pointers (int32State
                                // returns int32*). init and the three perform methods, which take
                                // AggCallInfo, sit at the end of the list. The enums argument is
                                // null, so version-1 Uda gets no enumeration.
                                AddClass(nodeClass, "Uda : public UdxBase", "Uda", string.Empty, null, null, null, null, new string[] { "Uda()","~Uda()",
                                "virtual void initializeState()","virtual void accumulate()","virtual void merge()","virtual ReturnValue finalResult()","static Uda* instantiate()","int numStateVars() const","int stateType(int n) const", 
                                "void setStateNull(int n, bool val) const","bool isStateNull(int n) const","StringArg* stringState(int n) const","Numeric32Val* numeric32State(int n) const","Numeric64Val* numeric64State(int n) const",
                                "Numeric128Val* numeric128State(int n) const","TimeTzADT* timetzState(int n) const","struct Interval* intervalState(int n) const","float* floatState(int n) const",
                                "double* doubleState(int n) const","int8* int8State(int n) const","int16* int16State(int n) const","int32* int32State(int n) const","int64* int64State(int n) const",
                                "bool* boolState(int n) const","int32* dateState(int n) const","int64* timeState(int n) const","int64* timestampState(int n) const",
                                "void init()", "void performAccumulate(AggCallInfo *pAcInfo)", "void performMerge(AggCallInfo *pAcInfo)", "ReturnValue performFinalResult(AggCallInfo *pAcInfo)"},
                                new string[] { string.Empty, string.Empty, "Must initialize all state variables and state null indicators in this method",
                                "Called once per each row (called by the  engine)\r\nCalled with state values. which will be updated when method returns",
                                "Merge serialized state of another aggregate with this one","Finish up and return result. \r\nWill not cleanup memory, destructor should do this.", "The derived class must have a static method like this" },
                                new string[] { "Uda()", "Uda()","initializeState()","accumulate()","merge()","finalResult()","instantiate()","numStateVars()","stateType()", 
                                "setStateNull()","isStateNull()","stringState()","numeric32State()","numeric64State()",
                                "numeric128State()","timetzState()","intervalState()","floatState()",
                                "doubleState()","int8State()","int16State()","int32State()","int64State()",
                                "boolState()","dateState()","timeState()","timestampState()",
                                "init()", "performAccumulate()", "performMerge()", "performFinalResult()"});
                            }
                            else
                            {
                                // This empties the same dictionary instance that the UdxBase call
                                // received, so from here it holds only AggregateType. Version-2
                                // Uda is therefore given that one enumeration, not DataType or
                                // LogValue.
                                enums.Clear();                                
                                // AggregateType has three names: an unknown value plus Grouped and
                                // Analytic, which setAggregateType and aggregateType below read
                                // and write.
                                enums["AggregateType"] = new string[] { "UnknownAggregateType","Grouped","Analytic"};
                                // The version-2 list is the version-1 list with the constructor
                                // now taking UdxInit and with aggregateType and setAggregateType
                                // appended. Both the declaration array and the short-name array
                                // grow by those two entries at the end.
                                AddClass(nodeClass, "Uda : public UdxScalarBase", "Uda", string.Empty, enums, null, null, null, new string[] { "Uda(UdxInit *pInit)", "~Uda()",
                                "virtual void initializeState()","virtual void accumulate()","virtual void merge()","virtual ReturnValue finalResult()","static Uda* instantiate()","int numStateVars() const","int stateType(int n) const", 
                                "void setStateNull(int n, bool val) const","bool isStateNull(int n) const","StringArg* stringState(int n) const","Numeric32Val* numeric32State(int n) const","Numeric64Val* numeric64State(int n) const",
                                "Numeric128Val* numeric128State(int n) const","TimeTzADT* timetzState(int n) const","struct Interval* intervalState(int n) const","float* floatState(int n) const",
                                "double* doubleState(int n) const","int8* int8State(int n) const","int16* int16State(int n) const","int32* int32State(int n) const","int64* int64State(int n) const",
                                "bool* boolState(int n) const","int32* dateState(int n) const","int64* timeState(int n) const","int64* timestampState(int n) const",
                                "void init()", "void performAccumulate(AggCallInfo *pAcInfo)", "void performMerge(AggCallInfo *pAcInfo)", "ReturnValue performFinalResult(AggCallInfo *pAcInfo)",
                                "AggregateType aggregateType() const", "void setAggregateType(AggregateType type)"},
                                new string[] { string.Empty, string.Empty, "Must initialize all state variables and state null indicators in this method",
                                "Called once per each row (called by the  engine)\r\nCalled with state values. which will be updated when method returns",
                                "Merge serialized state of another aggregate with this one","Finish up and return result. \r\nWill not cleanup memory, destructor should do this.", "The derived class must have a static method like this" },
                                new string[] { "Uda()", "Uda()","initializeState()","accumulate()","merge()","finalResult()","instantiate()","numStateVars()","stateType()", 
                                "setStateNull()","isStateNull()","stringState()","numeric32State()","numeric64State()",
                                "numeric128State()","timetzState()","intervalState()","floatState()",
                                "doubleState()","int8State()","int16State()","int32State()","int64State()",
                                "boolState()","dateState()","timeState()","timestampState()",
                                "init()", "performAccumulate()", "performMerge()", "performFinalResult()",
                                "aggregateType()","setAggregateType()"});
                            }                           
                            // scalar is true at this point, so the aggregate also receives
                            // UdxScalarBase for version 2.
                            break;
                        }
                    case UDXType.Table:
                        {
                            // Table functions add only TableFuncCallInfo, named with
                            // RowFuncCallInfo as its base but given no fields, methods or
                            // enumerations (every later argument is null). RowFuncCallInfo itself
                            // is added only in the WindowedRowFunction case, and scalar stays
                            // false.
                            AddClass(nodeClass, "TableFuncCallInfo : public RowFuncCallInfo", "TableFuncCallInfo", string.Empty, null, null, null, null, null, null, null);
                            // Falls through to the non-scalar branch, which for version 2 adds
                            // UdxNonScalarBase and the column-info classes.
                            break;
                        }
                    case UDXType.RowAggregate :
                        {
                            // RowAggCallInfo repeats AggCallInfo's four state-variable fields, but
                            // sits on RowFuncCallInfo rather than FuncCallInfo, pairing aggregate
                            // state with multi-column returns.
                            AddClass(nodeClass, "RowAggCallInfo : public RowFuncCallInfo", "RowAggCallInfo", string.Empty, null, new string[] { "int numStateVars","int stateVarTypes[NZ_FUNC_MAX_ARGS]","FuncDatum stateVars[NZ_FUNC_MAX_ARGS]",
                                "bool* pStateVarNulls[NZ_FUNC_MAX_ARGS]"}, null, new string[] { "numStateVars","stateVarTypes[]","stateVars[]","pStateVarNulls[]"}, null, null, null);
                            break;
                        }
                    case UDXType.WindowedRowFunction:
                        {
                            // RowFuncCallInfo replaces FuncCallInfo's single return slot with
                            // arrays of return columns, each sized by
                            // NZ_TABLE_FUNC_MAX_RETURN_COLUMNS. That define is listed under
                            // Defines only for version 2 or later.
                            AddClass(nodeClass, "RowFuncCallInfo : public CallInfo", "RowFuncCallInfo", string.Empty, null, new string[] { "int numReturnColumns","int returnColumnTypes[NZ_TABLE_FUNC_MAX_RETURN_COLUMNS]",
                            "FuncDatum returnColumns[NZ_TABLE_FUNC_MAX_RETURN_COLUMNS]","bool returnColumnNulls[NZ_TABLE_FUNC_MAX_RETURN_COLUMNS]"}, null, 
                            new string[] { "numReturnColumns","returnColumnTypes[]","returnColumns[]","returnColumnNulls[]"}, null, null, null);
                            // As with Table and RowAggregate, scalar remains false here.
                            break;
                        }
                }
                // For non-scalar kinds the version-1 layout adds no base class at all: everything
                // inside is gated on version >= 2.
                if (!scalar)
                {
                    // Non-scalars
                    if (version >= 2)
                    {
                        // UdxNonScalarBase is the multi-column counterpart of UdxScalarBase.
                        // Instead of building one ReturnValue, it gives a typed pointer per return
                        // column n plus a per-column null flag and type, matching
                        // RowFuncCallInfo's numReturnColumns, returnColumnTypes, returnColumns and
                        // returnColumnNulls.
                        AddClass(nodeClass, "UdxNonScalarBase : public UdxBase", "UdxNonScalarBase", string.Empty, null, null, null, null,
                            new string[] { "UdxNonScalarBase(UdxInit *pInit)", "int numReturnColumns() const", "int returnTypeColumn(int n) const", "void setReturnColumnNull(int n, bool val) const",
                            "bool isReturnColumnNull(int n) const", "StringReturn* stringReturnColumn(int n) const","Numeric32Val* numeric32ReturnColumn(int n) const",
                            "Numeric64Val* numeric64ReturnColumn(int n) const","Numeric128Val* numeric128ReturnColumn(int n) const",
                            "TimeTzADT* timetzReturnColumn(int n) const","struct Interval* intervalReturnColumn(int n) const", "float* floatReturnColumn(int n) const",
                            "double* doubleReturnColumn(int n) const","int8* int8ReturnColumn(int n) const","int16* int16ReturnColumn(int n) const",
                            "int32* int32ReturnColumn(int n) const","int64* int64ReturnColumn(int n) const", "bool* boolReturnColumn(int n) const","int32* dateReturnColumn(int n) const",
                            "int64* timeReturnColumn(int n) const","int64* timestampReturnColumn(int n) const" },
                            null,
                            new string[] { "UdxNonScalarBase()", "numReturnColumns()",  "int returnTypeColumn()","setReturnColumnNull()","isReturnColumnNull()",
                                "stringReturnColumn()","numeric32ReturnColumn()", "numeric64ReturnColumn()","numeric128ReturnColumn()",
                                "timetzReturnColumn()","intervalReturnColumn()","floatReturnColumn()",
                                "doubleReturnColumn()","int8ReturnColumn()","int16ReturnColumn()","int32ReturnColumn()",
                                "int64ReturnColumn()","boolReturnColumn()","dateReturnColumn()","timeReturnColumn()",
                                 "timestampReturnColumn()"});

                        // UdxColumnInfo describes a column by type, an optional name and two ints
                        // whose meaning depends on the type, as its single description explains.
                        // Both constructors default first and second to -1, so callers may leave
                        // them out.
                        AddClass(nodeClass, "UdxColumnInfo","UdxColumnInfo", string.Empty, null, null, null, null,
                            new string[] {"UdxColumnInfo(int nType, const char* strName, int first=-1, int second=-1)","UdxColumnInfo(int nType, int first=-1, int second=-1)","~UdxColumnInfo()","int getType() const","int getSize() const","int getPrecision() const","int getScale() const",
                            "const char* getName() const"},
                            new string[] { "For strings, first will be size.\r\nFor numerics first will be precision, second will be scale."},
                            new string[] { "UdxColumnInfo()", "UdxColumnInfo()","UdxColumnInfo()","getType()","getSize()","getPrecision()","getScale()",
                                "getName()"});
                        // UdxColumnInfoList collects such entries. Its two addEntry overloads take
                        // the same arguments as the two UdxColumnInfo constructors, but without
                        // defaults. getEntry works by index and returns a const pointer, while
                        // findEntry looks an entry up by name and returns an int.
                        AddClass(nodeClass, "UdxColumnInfoList", "UdxColumnInfoList", string.Empty, null, null, null, null,
                            new string[] {"UdxColumnInfoList()","~UdxColumnInfoList()","int numColumns() const","const UdxColumnInfo * getEntry(int idx) const",
                                "int findEntry(const char* strName) const","void addEntry(int nType, const char* strName, int first, int second)","void addEntry(int nType, int first, int second)"},null, 
                            new string[] { "UdxColumnInfoList()"
                            , "UdxColumnInfoList()", "numColumns()", "getEntry()", "findEntry()","addEntry()","addEntry()"});
                    }
                }
                else
                {
                    // scalars                    
                    if (version >= 2)
                    {
                        // UdxScalarBase holds what version 1 kept in UdxBase for single-value
                        // results: the typed return builders, setReturnNull, returnType and the
                        // return-info accessors. It also holds most of the sizer methods that
                        // version-1 Udf carried. Version-2 Udf and Uda both name it as their base,
                        // which is why Aggregate sets scalar.
                        AddClass(nodeClass, "UdxScalarBase : public UdxBase", "UdxScalarBase", string.Empty, null, null, null, null,
                            new string[] {"ReturnValue numeric32Return(Numeric32Val* ret) const","ReturnValue numeric64Return(Numeric64Val* ret) const","ReturnValue numeric128Return(Numeric128Val* ret) const",
                                "ReturnValue stringReturn(StringReturn* ret) const", "ReturnValue timetzReturn(TimeTzReturn* ret) const","ReturnValue intervalReturn(IntervalReturn* ret) const", 
                                "ReturnValue boolReturn(bool ret) const","ReturnValue dateReturn(int32 ret) const", "ReturnValue timeReturn(int64 ret) const","ReturnValue timestampReturn(int64 ret) const",
                                "ReturnValue int8Return(int8 ret) const", "ReturnValue int16Return(int16 ret) const","ReturnValue int32Return(int32 ret) const","ReturnValue int64Return(int64 ret) const",
                                "ReturnValue floatReturn(float ret) const", "ReturnValue doubleReturn(double ret) const","void setReturnNull(bool val) const","int returnType() const",
                                "Numeric32Val* numeric32ReturnInfo() const","Numeric64Val* numeric64ReturnInfo() const","Numeric128Val* numeric128ReturnInfo() const","StringReturn* stringReturnInfo() const",
                                "TimeTzReturn* timetzReturnInfo() const","IntervalReturn* intervalReturnInfo() const",
                                "int sizerReturnType() const","int numSizerArgs() const","int sizerStringArgSize(int n) const", 
                                "int sizerNumericArgPrecision(int n) const","uint64 sizerStringSizeValue(int len) const","uint64 sizerNumericSizeValue(int prec, int scale) const",
                                    "bool isSizerArgConstant(int n) const","int32 sizerGetConstantArg(int n) const","virtual uint64 calculateSize() const"},
                            new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                                string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                                string.Empty, string.Empty, string.Empty, string.Empty,
                                "Can return UDX_NUMERIC, UDX_FIXED, UDX_VARIABLE, \r\n\tUDX_NATIONAL_FIXED or UDX_NATIONAL_VARIABLE",
                                "The type of the specified argument. (Can be any of the DataType enums (Except UDX_NUMERIC). \r\n\tWill throw an exception if n is out of range",
                                "Returns the size of the specified argument. Will throw\r\n\t" +
                                "exceptions if the n is out of range, if the specified\r\n\targument is not a string type or the specified argument\r\n\tdoes "+
                                "not have a size. (shouldn't happen) This size is in characters,\r\n\tnot bytes. (this matters for the national strings)",
								"Returns the scale of the specified argument. Will throw\r\n\t" +
                                "exceptions if the n is out of range, if the specified\r\n\targument is not a numeric type or the specified argument\r\n\tdoes "+
                                "not have a size. (shouldn't happen)",
								"Builds a return value for calculateSize given the\r\n\tstring length desired. Will throw an exception if\r\n\t" +
                                "the return type is not a string. This length is in characters,\r\n\tnot bytes. (this matters for the national strings)",
								"Builds a return value for calculateSize given the\r\n\tprecision and scale desired. Will throw an exception\r\n\t" +
                                "if the return type is not a numeric.","In order to support certain methods like round(val, scale)\r\n\t" +
                                "we have a mechanism for passing constant arguments to the\r\n\tsizer so long as they are of int32 type.\r\n\tThis method will return true if the specified argument is\r\n\t" +
                                "a constant integer. Will throw and exception if the n is\r\n\tout of range or if the specified argument is not an int32\r\n\tIf the constant "+
                                "specified is -1, isSizerArgConstants\r\n\twill return false.","This method will return the specified constant int32 argument\r\n\t" +
                                "Will throw and exception if the n is out of range, the specified\r\n\targument is not an int32 or the specified argument is\r\n\tnot "+
                                "constant.","This method must be overriden to provide sizing\r\n\tcapabilities for numerics and strings. This must\r\n\tbe done in conjunction with the DDL."},
                                new string[] { "numeric32Return()", "numeric64Return()","numeric128Return()", "stringReturn()", "timetzReturn()","intervalReturn()", 
                                "boolReturn()","dateReturn()", "timeReturn()","timestampReturn()",
                                "int8Return()", "int16Return()","int32Return()","int64Return()",
                                "floatReturn()", "doubleReturn()","setReturnNull()","returnType()",
                                "numeric32ReturnInfo()","numeric64ReturnInfo()","numeric128ReturnInfo()","stringReturnInfo()", 
                                "timetzReturnInfo()","intervalReturnInfo()", 
                                "sizerReturnType()","numSizerArgs()","sizerStringArgSize()", 
                                "sizerNumericArgPrecision()","sizerStringSizeValue()","sizerNumericSizeValue()",
                                "isSizerArgConstant()","sizerGetConstantArg()","calculateSize()"});
                    }
                }




                // functions
                TreeNode nodeFuncUtil = nodeDef;
                // These aliases only rename folders. Macros go under Defines, the free-function
                // list under Functions and the constants under Constants. The free-function and
                // constant lists after the Defines calls are added for every version and function
                // type.
                TreeNode nodeLogic = nodeFunc;
                // Constants added through this alias include ENC_TIME_MAX = 86,399,999,999, which
                // is MICROS_PER_DAY (86,400 × 1,000,000) minus 1. Another is
                // EPOCH_START_AS_TIMESTAMP = −946,684,800,000,000, which is EPOCH_START_AS_DATE
                // −10,957 × 86,400 × 1,000,000.
                TreeNode nodeConstants = nodeConst;

                // Added for every version: the NZ_UDX_RETURN_* macros, one per return type, the
                // range and info checks, utf8len, NZ_FUNC_MAX_ARGS and the three UDX_LOCUS values.
                // Descriptions are null. The second name array drops argument lists and any "= n"
                // suffix, so "UDX_LOCUS_SPU = 2" becomes UDX_LOCUS_SPU.
                AddNodes(nodeFuncUtil, new string[] { "CHECK_AGG_RANGE(n)","NZ_FUNC_MAX_ARGS","NZ_UDX_RETURN_STRING(x)","NZ_UDX_RETURN_BOOL(x)","NZ_UDX_RETURN_DATE(x)",
                    "NZ_UDX_RETURN_TIME(x)","NZ_UDX_RETURN_TIMETZ(x)","NZ_UDX_RETURN_NUMERIC32(x)","NZ_UDX_RETURN_NUMERIC64(x)","NZ_UDX_RETURN_NUMERIC128(x)","NZ_UDX_RETURN_FLOAT(x)",
                    "NZ_UDX_RETURN_DOUBLE(x)","NZ_UDX_RETURN_INTERVAL(x)","NZ_UDX_RETURN_INT64(x)","NZ_UDX_RETURN_INT32(x)","NZ_UDX_RETURN_INT16(x)",
                    "NZ_UDX_RETURN_INT8(x)","NZ_UDX_RETURN_TIMESTAMP(x)","CHECK_INFO_AVAILABLE()","CHECK_FUNC_RANGE(n)", "utf8len(s)","UDX_LOCUS_POSTGRES = 0","UDX_LOCUS_DBOS = 1","UDX_LOCUS_SPU = 2"}, 
                    null, 60, true,
                    new string[] { "CHECK_AGG_RANGE()","NZ_FUNC_MAX_ARGS","NZ_UDX_RETURN_STRING()","NZ_UDX_RETURN_BOOL()","NZ_UDX_RETURN_DATE()",
                    "NZ_UDX_RETURN_TIME()","NZ_UDX_RETURN_TIMETZ()","NZ_UDX_RETURN_NUMERIC32()","NZ_UDX_RETURN_NUMERIC64()","NZ_UDX_RETURN_NUMERIC128()","NZ_UDX_RETURN_FLOAT()",
                    "NZ_UDX_RETURN_DOUBLE()","NZ_UDX_RETURN_INTERVAL()","NZ_UDX_RETURN_INT64()","NZ_UDX_RETURN_INT32()","NZ_UDX_RETURN_INT16()",
                    "NZ_UDX_RETURN_INT8()","NZ_UDX_RETURN_TIMESTAMP()","CHECK_INFO_AVAILABLE()","CHECK_FUNC_RANGE()","utf8len()","UDX_LOCUS_POSTGRES","UDX_LOCUS_DBOS","UDX_LOCUS_SPU"}, 
                    false, false);                
                // Version 2 adds the row-range and sizer-typmod checks and the table column
                // limits. The description array gives "4000" for MAX_TABLE_COLUMNS and
                // "MAX_TABLE_COLUMNS" for NZ_TABLE_FUNC_MAX_RETURN_COLUMNS, the bound on
                // RowFuncCallInfo's arrays.
                if (version >= 2)
                    AddNodes(nodeFuncUtil, new string[] { "CHECK_ROW_RANGE(n)","CHECK_SIZER_TYPMOD(n, typmod)","MAX_TABLE_COLUMNS","NZ_TABLE_FUNC_MAX_RETURN_COLUMNS" }, 
                        new string[] { string.Empty, string.Empty, "4000", "MAX_TABLE_COLUMNS" }, 60, true,
                        new string[] { "CHECK_ROW_RANGE()","CHECK_SIZER_TYPMOD()","MAX_TABLE_COLUMNS","NZ_TABLE_FUNC_MAX_RETURN_COLUMNS"}, false, false);
                // non- member functions in nps namespace
                AddNodes(nodeLogic, new string[] { "bool isValidUtf8 (const uchar* bytes, int length, int* charLength =NULL)","int UTF8CharCount(const char* bytes, int length)",
                    "bool isLeapYear(uint32)","bool isAnyNull(const void*)","bool isAnyNull(const void*,const void*)",
                    "bool isAnyNull(const void*,const void*,const void*)","bool isAnyNull(const void*,const void*,const void*,const void*)","bool errorCheck(bool,ErrorIndex,bool* =NULL)",
                    "uint8 numDaysInMonth(uint32,uint32,bool* =NULL)","uint32 getYearDay(uint32,uint32,uint32,bool* =NULL)","bool isValidDate(uint32,uint32,uint32)","bool isValidEpochDate(int32)",
                    "bool isValidTime(int64)","bool isValidTimeTzOffset(int32)","bool isValidTimeTz(int64,int32)","bool isValidTimestamp(int64)","bool isValidEpochTimestamp(int64)",
                    "bool isValidInterval(int32,int64)","bool isValidDate(uint32,uint32,uint32)","bool isValidTime(uint32,uint32,uint32,uint32)",
                    "bool isValidTimeTz(uint32,uint32,uint32,uint32,int32)","bool isValidTimestamp(uint32,uint32,uint32,uint32,uint32,uint32,uint32)",
                    "bool isValidEpoch(int32)","bool isValidTimeValUsecs(int32 usecs)","bool isValidTimeVal(const struct timeval&)","bool isValidTimeStruct(const struct tm&)",
                    "bool isValidSqlMonth(uint32)","bool isValidSqlYear(uint32)","bool isValidSqlOffset(int32)","int64 offsetTimestamp(int64,int32,bool* =NULL)",
                    "int64 offsetTime(int64,int32,bool* =NULL)","int32 offsetEpoch(int32,int32,bool* =NULL)","struct ::tm offsetTimeStruct(const struct tm&,int32,bool* =NULL)","void decodeDate(int32, uint8*, uint8*, uint16*, bool* =NULL)",
                    "void decodeDate(int32,int32*,bool* =NULL)","void decodeDate(int32,struct tm*,bool* =NULL)","void decodeTime(int64,uint8*,uint8*,uint8*,uint32*, bool* =NULL)",
                    "void decodeTimeTz(int64,int32,uint8*,uint8*,uint8*,uint32*,int16*,bool* =NULL)","void decodeTimestamp(int64,uint8*,uint8*,uint16*,uint8*,uint8*,uint8*,uint32*,bool* =NULL)",
                    "void decodeTimestamp(int64,int32*,bool* =NULL)","void decodeTimestamp(int64,struct tm*,bool* =NULL)","void decodeTimestamp(int64,struct timeval*,bool* =NULL)",
                    "void encodeDate(uint32,uint32,uint32,int32*,bool* =NULL)","void encodeDate(int32,int32*,bool* =NULL)",
                    "void encodeDate(const struct tm&,int32*,bool* =NULL)","void encodeTime(uint32,uint32,uint32,uint32,int64*,bool* =NULL)",
                    "void encodeTimeTz(uint32,uint32,uint32,uint32,int32,int64*,int32*,bool* =NULL)","void encodeTimestamp(uint32,uint32,uint32,uint32,uint32,uint32,uint32,int64*,bool* =NULL)",
                    "void encodeTimestamp(int32,int64*,bool* =NULL)","void encodeTimestamp(const struct timeval&,int64*,bool* =NULL)","void encodeTimestamp(const struct tm&,int64*,bool* =NULL)",
                    "void throwUdxException(const char *msg)","int throwError(int code, const char* buf, int num)","const char* getCurrentUsername()","int getCurrentSessionId()","int getCurrentDatasliceId()",
                    "int64 getCurrentTransaction()","int getCurrentHardwareId()","int getCurrentLocus()", "int getNumberDataslices()","int getNumberSpus()",
                    "int32 convertNumeric32( int32 value, int curPrec, int curScale, int desiredPrec, int desiredScale)",
                    "int64 convertNumeric64( int32 value, int curPrec, int curScale, int desiredPrec, int desiredScale)",
                    "CNumeric128 convertNumeric128( int32 value, int curPrec, int curScale, int desiredPrec, int desiredScale)",
                    "int32 convertNumeric32( int64 value, int curPrec, int curScale, int desiredPrec, int desiredScale)",
                    "int64 convertNumeric64( int64 value, int curPrec, int curScale, int desiredPrec, int desiredScale)",
                    "CNumeric128 convertNumeric128( int64 value, int curPrec, int curScale, int desiredPrec, int desiredScale)",
                    "int32 convertNumeric32( CNumeric128 value, int curPrec, int curScale, int desiredPrec, int desiredScale)",
                    "int64 convertNumeric64( CNumeric128 value, int curPrec, int curScale, int desiredPrec, int desiredScale)",
                    "CNumeric128 convertNumeric128( CNumeric128 value, int curPrec, int curScale, int desiredPrec, int desiredScale)",
                    "char* udxLibraryName(const char* name, bool caseSensitive)"},
                    new string[] { "Checks if a given string represents valid UTF8 characters. \r\n" +
                        "Returns number of characters if needed.\r\n"+
                        "argument bytes: the string to check, not null-terminated\r\n"+
                        "argument length: the number of chars in bytes to look at\r\n" + 
                        "argument charLength: optional. If present and bytes is valid, charLength \r\n  is set to number of UTF8characters in bytes. If present and bytes is \r\n  not valid, charLength is set to -1\r\n" +
                        "returns: true if length is 0 or bytes[0...length-1] is a valid UTF8 string. \r\n         false otherwise\r\n" +
                        "throws: error (opaque exception object) if bytes is NULL or if length < 0",
                                         "Returns the quick UTF8 character count of a string.\r\n" +
                        "This routine will return a value for an invalid utf8 string.\r\n" +
                        "argument bytes: the string, not null-terminated\r\n" +
                        "argument length: the number of bytes to look at\r\n" +
                        "returns: number of utf8 characters. Indeterminate value if bytes is not a valid utf8 string.\r\n" +
                        "throws: error (opaque exception object) if length <0 or if bytes is NULL\r\n" +
                        "NOTE: This is a replica of internal utf8CharCount",
                        string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,
                        string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,
                        string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,
                        string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,
                        string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,
                        string.Empty,string.Empty, "return sessionid" , "return datasliceid on spu, 0 elsewhere" ,
                        "return current NPS transaction id, if it exists", "return current hardware id on spu, 0 otherwise", 
                        "return UDX_LOCUS_POSTGRES, UDX_LOCUS_DBOS or UDX_LOCUS_SPU depending on locus","return number of dataslices (may be more than spus)","return number of spus",
                        string.Empty, string.Empty,string.Empty, string.Empty,string.Empty, string.Empty,string.Empty, string.Empty, string.Empty,
                        "Shared library helper function"}, 
                    PublicMethod, true,
                    new string[] { "isValidUtf8()","UTF8CharCount()", "isLeapYear()","isAnyNull()",
                        "isAnyNull()","isAnyNull()","isAnyNull()","errorCheck()","numDaysInMonth()",
                        "getYearDay()","isValidDate()","isValidEpochDate()","isValidTime()","isValidTimeTzOffset()","isValidTimeTz()",
                        "isValidTimestamp()","isValidEpochTimestamp()","isValidInterval()", "isValidDate()","isValidTime()",
                        "isValidTimeTz()","isValidTimestamp()","isValidEpoch()","isValidTimeValUsecs()","isValidTimeVal()",
                        "isValidTimeStruct()","isValidSqlMonth()","isValidSqlYear()","isValidSqlOffset()","offsetTimestamp()",
                        "offsetTime()","offsetEpoch()","offsetTimeStruct()","decodeDate()","decodeDate()","decodeDate()",
                        "decodeTime()","decodeTimeTz()","decodeTimestamp()","decodeTimestamp()","decodeTimestamp()","decodeTimestamp()",
                        "encodeDate()","encodeDate()","encodeDate()","encodeTime()","encodeTimeTz()","encodeTimestamp()",
                        "encodeTimestamp()","encodeTimestamp()","encodeTimestamp()","throwUdxException()","throwError()",
                        "getCurrentUsername()", "getCurrentSessionId()", "getCurrentDatasliceId()","getCurrentTransaction()","getCurrentHardwareId()",
                        "getCurrentLocus()","getNumberDataslices()","getNumberSpus()",
                        "convertNumeric32()", "convertNumeric64()", "convertNumeric128()",
                        "convertNumeric32()", "convertNumeric64()", "convertNumeric128()",
                        "convertNumeric32()", "convertNumeric64()", "convertNumeric128()","udxLibraryName()"}, true, false);

                // other constants
                AddNodes(nodeConstants, new string[] { "int32 ENC_DATE_MIN=-730119", "int32 ENC_DATE_MAX=2921939","int64 ENC_TIME_MIN=_INT64(0)","int64 ENC_TIME_MAX=_INT64(86399999999)",
                    "int32 ENC_TIMETZ_OFFSET_MIN=-46800","int32 ENC_TIMETZ_OFFSET_MAX=46740","int64 ENC_TIMESTAMP_MIN=_INT64(-63082281600000000)","int64 ENC_TIMESTAMP_MAX=_INT64(252455615999999999)",
                    "int32 ENC_INTERVAL_MONTH_MIN=-3000000","int32 ENC_INTERVAL_MONTH_MAX=3000000","uint16 SQL_YEAR_MIN=1","uint16 SQL_YEAR_MAX=9999","int16 SQL_OFFSET_MIN=-779","int16 SQL_OFFSET_MAX=780",
                    "int32 EPOCH_START_AS_DATE=-10957","int32 EPOCH_END_AS_DATE=13898","int64 EPOCH_START_AS_TIMESTAMP=_INT64(-946684800000000)","int64 EPOCH_END_AS_TIMESTAMP=_INT64(1200798847999999)",
                    "int32 SECONDS_PER_DAY=86400","int64 MICROS_PER_SECOND=1000000","int64 MICROS_PER_DAY=(int64)SECONDS_PER_DAY * MICROS_PER_SECOND","int64 MICROS_PER_MINUTE=60* MICROS_PER_SECOND",
                    "int32 SQL_FLIEGEL_CORRECTION=2451545", "char* ERROR_MESSAGES[]"}, 
                    new string[] { "The minimum value that the Netezza Encoded Date can have","The maximum value that the Netezza Encoded Date can have",
                    "The minimum value that the Netezza Encoded Time can have","The maximum value that the Netezza Encoded Time can have",
                    "The minimum value that the Netezza Encoded TimeTZ Offset part can have","The maximum value that the Netezza Encoded TimeTZ Offset part can have",
                    "The minimum value that the Netezza Encoded Timestamp can have","The maximum value that the Netezza Encoded Timestamp can have",
                    "The minimum value that the Netezza Encoded Interval Month part can have", "The maximum value that the Netezza Encoded Interval Month part can have", 
                    "The minimum value that the Decoded Year can have. \r\nNOTE: Does not apply to the 'years' value of Interval.", "The maximum value that the Decoded Year can have. \r\n"+
                      "NOTE: Does not apply to the 'years' value of Interval.","The minimum value that the Decoded Time Zone Offset part can have","The maximum value that the Decoded Time Zone Offset part can have",
                    "The start of the time_t Epoch (1/1/1970) represented as an NZ Date","The end of the time_t Epoch (1/19/2038) represented as an NZ Date","The start of the time_t Epoch (00:00:00.000000, 1/19/1970)" +
                      " represented as an NZ Timestamp.", "The end of the time_t Epoch (03:14:07.999999, 1/19/2038) represented as an NZ Timestamp. Note the additional 999,999 microseconds.",
                     string.Empty,string.Empty,
                    string.Empty,string.Empty,"Correction to the Fliegel and van Flandern algorithm. This correction is\r\n"+
                      "necessary because the Fliegel and van Flandern algorithm is centered \r\naround some ~4000 BC, but NPS dates are centered around 1/1/2000. ","Commonly used error messages" },
                    PublicMethod, true,
                    new string[] { "ENC_DATE_MIN","ENC_DATE_MAX","ENC_TIME_MIN","ENC_TIME_MAX","ENC_TIMETZ_OFFSET_MIN","ENC_TIMETZ_OFFSET_MAX",
                    "ENC_TIMESTAMP_MIN","ENC_TIMESTAMP_MAX","ENC_INTERVAL_MONTH_MIN","ENC_INTERVAL_MONTH_MAX", "SQL_YEAR_MIN","SQL_YEAR_MAX","SQL_OFFSET_MIN","SQL_OFFSET_MAX",
                    "EPOCH_START_AS_DATE","EPOCH_END_AS_DATE","EPOCH_START_AS_TIMESTAMP","EPOCH_END_AS_TIMESTAMP",
                    "SECONDS_PER_DAY","MICROS_PER_SECOND","MICROS_PER_DAY","MICROS_PER_MINUTE", "SQL_FLIEGEL_CORRECTION", "ERROR_MESSAGES[]"}, false, true);

                // EPOCH_END_AS_TIMESTAMP in the list above is consistent with its date: 13,898 ×
                // 86,400 = 1,200,787,200 s, plus 03:14:07 (11,647 s), is 1,200,798,847 s. Times
                // 1,000,000 plus 999,999 gives 1,200,798,847,999,999. ErrorIndex is created as its
                // own node under Enumerations so the next call can attach its items as children;
                // its description ties it to ERROR_MESSAGES[].
                TreeNode nodeErrorIndex = AddObjectNode(nodeEnum, "ErrorIndex", string.Empty, "Used as an index for commonly used error messages (ERROR_MESSAGES[])", PublicEnumeration);
                // Each of the three items shows its index value (0, 1, 2) in its text, has an
                // empty description, and keeps only the bare name in the last name array.
                AddNodes(nodeErrorIndex, new string[] { "DT_ERROR_NULL_POINTER = 0", "DT_ERROR_INVALID_DATA = 1","DT_ERROR_GENERIC = 2"}, 
                    new string[] { string.Empty,string.Empty,string.Empty }, EnumerationItem, false,
                    new string[] { "DT_ERROR_NULL_POINTER", "DT_ERROR_INVALID_DATA", "DT_ERROR_GENERIC" }, false, false);
                #endregion
                // Must stay after the last AddClass. Classes are added in an order that depends on
                // version and function type, for example UdxBase after the value structures and
                // UdxScalarBase last. Only Enumerations and Classes go through Tree_SortChildren
                // here, addressed by the native handles of trvObjects and the folder node.
                Utilities.Tree_SortChildren(trvObjects.Handle, nodeEnum.Handle, false, null);
                // Runs on the Classes folder after every branch, including the scalar and
                // non-scalar ones, has added its entries.
                Utilities.Tree_SortChildren(trvObjects.Handle, nodeClass.Handle, false, null);
            }
            else
            {
                // Reached when UDX is null or has no definition rows. Making trvParams a child of
                // tabControl1's parent puts it beside the tab control, so hiding tabControl1 on
                // the next line does not hide it.
                trvParams.Parent = tabControl1.Parent;
                // With no definition, no folders or entries are created, so the tab control is
                // hidden rather than showing an empty object browser.
                tabControl1.Visible = false;
            }
        }
    }
}
