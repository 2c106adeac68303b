// Stand-in for the Netezza host's UDX API header (udxinc.h, in /nz/kit/sys/include on the test host): the classes,
// accessors and return macros the workbench's UDX templates (008 UdxTemplateGenerator) use, declared so that the
// nzudxcompile stand-in compiles a UDX source for real with the host's g++. Nothing runs or links against it here.
#ifndef NZ_UDXINC_H
#define NZ_UDXINC_H
#include <stdint.h>

typedef int8_t int8;
typedef int16_t int16;
typedef int32_t int32;
typedef int64_t int64;
typedef uint64_t uint64;

struct Interval { int64 time; int32 month; };
struct TimeTzADT { int64 time; int32 zone; };

namespace nz {
namespace udx {

struct StringArg { char *data; int length; int dec_length; };
struct Numeric32Val { int32 value; int scale; };
struct Numeric64Val { int64 value; int scale; };
struct Numeric128Val { int64 value[2]; int scale; };

class UdxInit;

struct ReturnValue { uint64 value; bool isNull; };

// What the function classes share: their arguments and state, typed, and the result.
class UdxBase
{
public:
    UdxBase() {}
    UdxBase(UdxInit *) {}
    virtual ~UdxBase() {}
    virtual uint64 calculateSize() const { return 0; }
protected:
    bool isArgNull(int n) const;
    bool boolArg(int n) const;
    int8 int8Arg(int n) const;
    int16 int16Arg(int n) const;
    int32 int32Arg(int n) const;
    int64 int64Arg(int n) const;
    float floatArg(int n) const;
    double doubleArg(int n) const;
    int32 dateArg(int n) const;
    int64 timeArg(int n) const;
    int64 timestampArg(int n) const;
    StringArg *stringArg(int n) const;
    Numeric32Val *numeric32Arg(int n) const;
    Numeric64Val *numeric64Arg(int n) const;
    Numeric128Val *numeric128Arg(int n) const;
    struct Interval *intervalArg(int n) const;
    TimeTzADT *timetzArg(int n) const;

    bool isStateNull(int n) const;
    void setStateNull(int n, bool isNull);
    bool *boolState(int n) const;
    int8 *int8State(int n) const;
    int16 *int16State(int n) const;
    int32 *int32State(int n) const;
    int64 *int64State(int n) const;
    float *floatState(int n) const;
    double *doubleState(int n) const;
    int32 *dateState(int n) const;
    int64 *timeState(int n) const;
    int64 *timestampState(int n) const;
    StringArg *stringState(int n) const;
    Numeric32Val *numeric32State(int n) const;
    Numeric64Val *numeric64State(int n) const;
    Numeric128Val *numeric128State(int n) const;
    struct Interval *intervalState(int n) const;
    TimeTzADT *timetzState(int n) const;

    void setReturnColumnNull(int n, bool isNull);
    template <class T> ReturnValue udxReturn(T) { ReturnValue r = { 0, false }; return r; }
    ReturnValue udxReturnNull() { ReturnValue r = { 0, true }; return r; }
};

class Udf : public UdxBase
{
public:
    Udf() {}
    Udf(UdxInit *pInit) : UdxBase(pInit) {}
    virtual ReturnValue evaluate() = 0;
};

class Uda : public UdxBase
{
public:
    Uda() {}
    Uda(UdxInit *pInit) : UdxBase(pInit) {}
    virtual void initializeState() = 0;
    virtual void accumulate() = 0;
    virtual void merge() = 0;
    virtual ReturnValue finalResult() = 0;
};

class Udtf : public UdxBase
{
public:
    enum DataAvailable { Done, MoreData };
    Udtf() {}
    Udtf(UdxInit *pInit) : UdxBase(pInit) {}
    virtual void newInputRow() = 0;
    virtual DataAvailable nextOutputRow() = 0;
    virtual DataAvailable nextEoiOutputRow() { return Done; }
    virtual void newInputPartition() {}
    virtual DataAvailable nextEopOutputRow() { return Done; }
};

class Udrf : public UdxBase
{
public:
    Udrf() {}
    Udrf(UdxInit *pInit) : UdxBase(pInit) {}
    virtual void evaluate() = 0;
};

class Udra : public UdxBase
{
public:
    Udra() {}
    Udra(UdxInit *pInit) : UdxBase(pInit) {}
    virtual void initializeState() = 0;
    virtual void accumulate() = 0;
    virtual void merge() = 0;
    virtual void finalResult() = 0;
};

} // namespace udx

// The version 2 API: the same classes, made with a UdxInit
namespace udx_ver2 { using namespace nz::udx; }

} // namespace nz

#define NZ_UDX_RETURN_NULL() return udxReturnNull()
#define NZ_UDX_RETURN_BOOL(v) return udxReturn(v)
#define NZ_UDX_RETURN_INT8(v) return udxReturn(v)
#define NZ_UDX_RETURN_INT16(v) return udxReturn(v)
#define NZ_UDX_RETURN_INT32(v) return udxReturn(v)
#define NZ_UDX_RETURN_INT64(v) return udxReturn(v)
#define NZ_UDX_RETURN_FLOAT(v) return udxReturn(v)
#define NZ_UDX_RETURN_DOUBLE(v) return udxReturn(v)
#define NZ_UDX_RETURN_DATE(v) return udxReturn(v)
#define NZ_UDX_RETURN_TIME(v) return udxReturn(v)
#define NZ_UDX_RETURN_TIMESTAMP(v) return udxReturn(v)
#define NZ_UDX_RETURN_STRING(v) return udxReturn(v)
#define NZ_UDX_RETURN_NUMERIC32(v) return udxReturn(v)
#define NZ_UDX_RETURN_NUMERIC64(v) return udxReturn(v)
#define NZ_UDX_RETURN_NUMERIC128(v) return udxReturn(v)
#define NZ_UDX_RETURN_INTERVAL(v) return udxReturn(v)
#define NZ_UDX_RETURN_TIMETZ(v) return udxReturn(v)

#endif
