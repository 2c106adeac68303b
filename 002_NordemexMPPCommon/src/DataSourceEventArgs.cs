/*
 * Event argument types that carry data between a raising component and its handlers. Most values
 * are fixed in the constructor behind private setters. A few members are writable so a handler can
 * pass results back: the shared script builder, the import buffer settings and source reader, and
 * the replacement password.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace Nordemex.MPP.Common
{
    public class EntityScriptCreatedEventArgs : EventArgs
    {
        public NodeKind ObjectKind { get; private set; }
        public long ObjectID { get; private set; }
        public ScriptGenerationStage Stage { get; private set; }

        /// <summary>
        /// Holds a reference to the caller's builder rather than a copy of its text, so anything a
        /// handler appends lands in the script being generated.
        /// </summary>
        public StringBuilder SB { get; private set; }

        public EntityScriptCreatedEventArgs(NodeKind objectKind, long objectID, ScriptGenerationStage stage, StringBuilder sb)
        {
            ObjectKind = objectKind;
            ObjectID = objectID;
            Stage = stage;
            SB = sb;
        }
    }

    public class DataImportStreamRequiredEventArgs : EventArgs
    {
        /// <summary>
        /// Public writable fields with defaults that a handler may change: 30 * 1000 = 30000, and
        /// 1024 * 64 = 65536 for each buffer.
        /// </summary>
        public long ConnectTimeout = 30 * 1000;
        public int InBufferSize = 1024 * 64;
        public int OutBufferSize = 1024 * 64;

        public Import.ImportHelperBase.EnumerateCSVDelegate RowAvailableDelegate { get; private set; }

        public bool RequiresFile { get; private set; }
        public bool RequiresEnumerator { get; private set; }
        public bool RequiresReader { get; private set; }

        public char FieldDelimiter { get; private set; }
        public char EscapeChar { get; private set; }
        public string NullValue { get; private set; }
        public string LineEndings { get; private set; }
        public Dictionary<string, string> AdditionalLogFiles { get; private set; } //used for datasources which support additional files loading (e.g. Netezza LoadFiles also can upload extra LOG and BAD tables)

        /// <summary>
        /// The only settable property here, left null by the constructor; a handler can supply a
        /// reader through it.
        /// </summary>
        public IDataReader SourceReader { get; set; }

        public DataImportStreamRequiredEventArgs(char fieldDelimiter, string nullValue, string lineEndings, char escapeChar
            , bool requiresFile, bool requiresEnumerator, bool requiresReader
            , Import.ImportHelperBase.EnumerateCSVDelegate rowAvailableDelegate
            , Dictionary<string, string> additionalLogFiles)
        {
            FieldDelimiter = fieldDelimiter;
            NullValue = nullValue;
            LineEndings = lineEndings;
            EscapeChar = escapeChar;

            RequiresEnumerator = requiresEnumerator;
            RequiresFile = requiresFile;
            RequiresReader = requiresReader;
            AdditionalLogFiles = additionalLogFiles;
            RowAvailableDelegate = rowAvailableDelegate;
        }
    }

    public class NewPasswordNeededEventArgs : System.ComponentModel.CancelEventArgs
    {
        public string ConnectionString { get; private set; }
        public string NewPassword { get; set; }

        /// <summary>
        /// Passes false to the base so Cancel starts unset; a handler either fills NewPassword or
        /// sets Cancel.
        /// </summary>
        public NewPasswordNeededEventArgs(string connectionString)
            :base(false)
        {
            ConnectionString = connectionString;
        }
    }
}
