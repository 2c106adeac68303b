/*
 * Builds the text inserted into the SQL editor for a column or an entity, using formats chosen in
 * BaseConfig.Cfg. Column text only adds commas and line breaks around the name. Entity text
 * combines database, owner and name through SqlUtils.GetQualifiedName and passes the quoting and
 * case flags through unchanged.
 */
using Nordemex.MPP.Common;

namespace Nordemex.MPP.UI
{
	public class FormattingUtils
	{
		public static string
			FormatColumnForSQLEditor(string columnName)
		{
			// For column "Id": NewCommaColumn gives a newline then ", Id"; CommaColumn gives ",
			// Id"; ColumnComma gives "Id, "; ColumnCommaNew gives "Id," then a newline. Any other
			// value gives an empty string.
			switch (BaseConfig.Cfg.QATreeInsertColumnFormat)
			{
				case BaseConfig.ColumnInsertFormat.NewCommaColumn:
					{
						return string.Format("{0}, {1}", System.Environment.NewLine, columnName);

					}
				case BaseConfig.ColumnInsertFormat.CommaColumn:
					{
						return string.Format(", {0}", columnName);

					}
				case BaseConfig.ColumnInsertFormat.Column:
					{
						return columnName;

					}
				case BaseConfig.ColumnInsertFormat.ColumnComma:
					{
						return string.Format("{0}, ", columnName);

					}
				case BaseConfig.ColumnInsertFormat.ColumnCommaNew:
					{
						return string.Format("{0},{1}", columnName, System.Environment.NewLine);

					}

				default:
					{
						return string.Empty;
					}
			}
		}

		public static string
			FormatEntityForSQLEditor(string db, string owner, string name, string currentDB, bool schemaIsDB, bool forceQuote, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			// If db matches currentDB, ignoring case, the separate current-database format is
			// used. For example, db "sales" with currentDB "Sales" picks
			// QATreeInsertEntityFormatCurrent.
			var format = (string.Compare(db, currentDB, true) == 0 ? BaseConfig.Cfg.QATreeInsertEntityFormatCurrent : BaseConfig.Cfg.QATreeInsertEntityFormat);
			// A null or empty db gives no prefix, so the database formats below reduce to their
			// owner-and-name or bare-name part.
			var qualifiedDbName = (string.IsNullOrEmpty(db) ? string.Empty : SqlUtils.GetQualifiedName(string.Empty, db, forceQuote, isLowerCaseServer, isCaseSensitiveServer));

			switch (format)
			{
				case BaseConfig.EntityInsertFormat.Name:
					{
						return SqlUtils.GetQualifiedName(string.Empty, name, forceQuote, isLowerCaseServer, isCaseSensitiveServer);
					}
				case BaseConfig.EntityInsertFormat.SchemaAndName:
					{
						return SqlUtils.GetQualifiedName(owner, name, forceQuote, isLowerCaseServer, isCaseSensitiveServer);
					}
				case BaseConfig.EntityInsertFormat.DbSchemaAndName:
					{
						//if owner is the DB - then this does not apply
						if (!schemaIsDB)
						{
							return (string.IsNullOrEmpty(qualifiedDbName) ? string.Empty : qualifiedDbName + ".") + SqlUtils.GetQualifiedName(owner, name, forceQuote, isLowerCaseServer, isCaseSensitiveServer);
						}
						return SqlUtils.GetQualifiedName(db, name, forceQuote, isLowerCaseServer, isCaseSensitiveServer);
					}
				case (BaseConfig.EntityInsertFormat.DbAndName):
					{
						//if owner is the DB - then this does not apply
						if (!schemaIsDB)
						{
							// Uses a double dot with an empty owner, so the result takes the form
							// db..name.
							return (string.IsNullOrEmpty(qualifiedDbName) ? string.Empty : qualifiedDbName + "..") + SqlUtils.GetQualifiedName(string.Empty, name, forceQuote, isLowerCaseServer, isCaseSensitiveServer);
						}
						return SqlUtils.GetQualifiedName(db, name, forceQuote, isLowerCaseServer, isCaseSensitiveServer); ;
					}
				default:
					{
						return string.Empty;
					}
			}
		}
	}
}
