/*
 * Builds the text of a Netezza NZPLSQL CREATE OR REPLACE PROCEDURE skeleton from a procedure
 * definition row and the argument rows of the same data set. GenerateSP writes the argument type
 * list in Sequence order, the RETURNS, EXECUTE AS and LANGUAGE clauses, and a DECLARE block that
 * binds each argument to a positional $n alias. It ends with an empty BEGIN/END body.
 * GetUniqueAliases supplies the alias names in the same row order, so alias n lines up with
 * parameter $n.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using Nordemex.MPP.Common;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.Netezza
{
    public class SPTemplateGenerator
    {
        public static string GenerateSP(SPDataSet ds, SPDataSet.DefinitionRow definition, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            var builder = new StringBuilder();

            builder.AppendFormat("CREATE OR REPLACE PROCEDURE {0}(", 
                SqlUtils.GetQuotedIdentifier(definition.Name, false, isLowerCaseSystem, isCaseSensitiveSystem));
            
            // These two values are reused, first for each argument and then for the return type.
            // They are reset to 0 each time, so a null column gets 0 instead of the previous row's
            // value.
            var precision = 0;
            var scale = 0;

            // An empty filter selects every Args row, sorted by Sequence. That order fixes both
            // the type list here and the $n numbering of the aliases below.
            var argRows = ds.Args.Select(string.Empty, "Sequence");
            if (argRows != null && argRows.Length > 0)
            {
                // argsCount counts the arguments still to be written, so the ", " separator is
                // added after all but the last. For example, three INT arguments give "INT, INT,
                // INT".
                var argsCount = argRows.Length;
                foreach (SPDataSet.ArgsRow argRow in argRows)
                {
                    precision = 0;
                    if (!argRow.IsPrecisionNull())
                    {
                        precision = argRow.Precision;
                    }

                    scale = 0;
                    if (!argRow.IsScaleNull())
                    {
                        scale = argRow.Scale;
                    }

                    var dataType = DataTypesHelper.FormatDataType(argRow.DataTypeID, precision, scale, true,
                        DatabaseUtils.DataProviderType.NetezzaODBC);
                    builder.AppendFormat("{0}{1}", dataType, argsCount > 1 ? ", " : string.Empty);
                    argsCount -= 1;
                }
            }

            builder.AppendFormat(")").AppendLine();

            precision = 0;
            if (!definition.IsReturnPrecisionNull())
            {
                precision = definition.ReturnPrecision;
            }

            scale = 0;
            if (!definition.IsReturnScaleNull())
            {
                scale = definition.ReturnScale;
            }

            // A null reference table name becomes empty before it is passed to the FormatDataType
            // overload that takes one.
            var returnRefTableName = string.Empty;
            if (!definition.IsReturnRefTableNameNull())
            {
                returnRefTableName = definition.ReturnRefTableName;
            }

            var returnType = DataTypesHelper.FormatDataType(definition.ReturnDataTypeID, 
                                                            precision, scale, true,
                                                            returnRefTableName, 
                                                            DatabaseUtils.DataProviderType.NetezzaODBC);

            builder.AppendFormat("RETURNS {0}", returnType).AppendLine();
            
            builder.AppendFormat("EXECUTE AS {0}", definition.ExecuteAsOwner ? "OWNER" : "CALLER").AppendLine();

            builder.Append("LANGUAGE NZPLSQL AS").AppendLine();
            builder.Append("BEGIN_PROC").AppendLine();

            // The DECLARE block is written only when there are arguments. With none, the body goes
            // straight to BEGIN.
            if (argRows.Length > 0)
            {
                //We need to check to see 
                //if there's any aliases in the aliases list with the same name. 
                //If there are, we need to add a _<counter> for these. 
                //(for example: 
                //BIDS_DDPD_temp, BIDS_DDPD_temp
                //becomes 
                //BIDS_DDPD_temp, BIDS_DDPD_temp_1) 
                //Otherwise the generator will produce SP code that will not compile.
                //
                var aliases = GetUniqueAliases(argRows);

                builder.Append("DECLARE").AppendLine();

                // The aliases come back in argRows order, so counting from 1 maps the first alias
                // to $1, the second to $2, and so on.
                var argCounter = 1;
                foreach (var alias in aliases)
                {
                    builder.AppendFormat("\t{0} ALIAS FOR ${1};", alias, argCounter).AppendLine();
                    argCounter++;
                }
            }
            
            builder.Append("BEGIN").AppendLine();
            builder.AppendLine();
            builder.Append("END;").AppendLine();
            builder.Append("END_PROC;").AppendLine();

            return builder.ToString();
        }

        /// <summary>
        /// Gets a unique list of aliases, checks for duplicates and 
        /// appends counter to duplicates.
        /// </summary>
        /// <param name="rows"></param>
        /// <returns></returns>
        public static List<string> GetUniqueAliases(DataRow[] rows)
        {
            List<string> returnValue = new List<string>();
            foreach (var row in rows)
            {
                var argRow = (SPDataSet.ArgsRow)row;
                // Names are compared only after non-identifier characters are stripped, so two
                // names that differ only in such characters also get a suffix.
                var originalName = SqlUtils.RemoveNonIdentifierChars(argRow.Name);
                var argName = originalName;
                // The suffix counter restarts for each row. Three args named temp become temp,
                // temp_1 and temp_2, because the third tries temp, then temp_1, and stops at
                // temp_2.
                var i = 1;
                while (returnValue.IndexOf(argName) > -1)
                {
                    argName = string.Format("{0}_{1}", originalName, i);
                    i++;
                }

                returnValue.Add(argName);
            }
            return returnValue;
        }
    }
}
