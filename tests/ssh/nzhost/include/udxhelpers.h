// Stand-in for the Netezza host's UDX helpers header (udxhelpers.h): the namespace the UDX templates use
// (nz::udx::dthelpers, the data type helpers); the templates call none of its helpers.
#ifndef NZ_UDXHELPERS_H
#define NZ_UDXHELPERS_H
#include "udxinc.h"
namespace nz { namespace udx { namespace dthelpers { } } }
#endif
