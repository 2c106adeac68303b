// Stand-in for a resource of the host runtime: System.Data.Odbc reads its schema-collection description
// (OdbcConnection.GetSchema) from its own assembly; Mono's System.Data.dll ships without it, so GetSchema
// throws. Install() hands the description in OdbcMetaData.xml to the runtime when it asks for the resource;
// where the runtime has its own, it never asks.
using System;

namespace OdbcMetaData
{
    public static class OdbcMetaDataResource
    {
        const string Name = "System.Data.Odbc.OdbcMetaData.xml";
        static bool installed;

        public static void Install()
        {
            if (installed) return;
            installed = true;
            AppDomain.CurrentDomain.ResourceResolve += (s, e) => e.Name == Name ? typeof(OdbcMetaDataResource).Assembly : null;
        }
    }
}
