/*
 * Writes a DataSet to disk as an Excel 2003 XML Spreadsheet (SpreadsheetML) workbook, with one
 * worksheet per DataTable named Sheet1, Sheet2 and so on. Export streams the workbook header and
 * shared styles, then for each table writes a bold header row of column names followed by one
 * typed, styled cell per value. After the rows it writes the sheet options, panes and optional
 * auto-filter. The constructor's settings for R1C1 mode, auto-filter and frozen rows and columns
 * apply to every sheet, and GetExcelValue turns each value into cell text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Threading;
using System.Globalization;

namespace Nordemex.MPP.Common
{
  /// <summary>
  /// Summary description for ExcelExport.
  /// </summary>
  public class ExcelExport
  {
    private bool useR1C1;
    private bool autoFilter = true;
    private int freezeRows;
    private int freezeCols;
    /// <summary>
    /// Captured once from the current thread culture when the object is created, and used later to
    /// turn culture-specific decimal commas back into points.
    /// </summary>
    private string systemDecimalSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;

    public ExcelExport(bool useR1C1, bool autoFilter, int freezeRows, int freezeCols)
    {
      this.useR1C1 = useR1C1;
      this.autoFilter = autoFilter;
      this.freezeRows = freezeRows;
      this.freezeCols = freezeCols;
    }

    /// <summary>
    /// Returns the cell text for a value: "NULL" for null or DBNull, an empty string for
    /// DateTime.MinValue, and otherwise an invariant-culture date, an XML-escaped string or a
    /// number with a point as decimal separator.
    /// </summary>
    public string GetExcelValue(object o)
    {
      string val = string.Empty;
      if (o != null && o != Convert.DBNull)
      {

        if (o.GetType() == typeof(DateTime))
        {

          // Workaround for FB7683, not sure what the real issue is.
          if ((DateTime)o == DateTime.MinValue)
          {
            return string.Empty;
          }

          // Uses the invariant culture with a fixed pattern, so the text does not depend on the
          // culture of the running thread.
          val = ((DateTime)o).ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture);
        }

        else
        {
          val = o.ToString();

          // Format the double and single type to decimal point 
          // so that if current thead's culture not accept the decimal point, 
          // it's still usable for the Excel

          if (o is string)
          {
            // The ampersand must be replaced first; otherwise the "&" in "&lt;" and "&gt;" would
            // be escaped again into "&amp;lt;".
            val = val.Replace(@"&", @"&amp;")
              .Replace(@"<", @"&lt;")
              .Replace(@">", @"&gt;");
          }

          else if ((o is double || o is float || o is decimal) &&
            systemDecimalSeparator != ".")
          {
            // Under a culture whose separator is ",", a double 1234.5 turns into "1234,5" from
            // ToString and is turned back into "1234.5" here. Integer types skip this branch
            // because their default ToString has no separator.
            val = val.Replace(systemDecimalSeparator, ".");
          }

        }
      }
      else
      {
        // Export never reaches this for row cells because it checks for nulls first, but it does
        // reach it for anything else passed in directly.
        val = "NULL";
      }
      return val;
    }

    /// <summary>
    /// Maps the frozen layout to the pane number Excel should activate: 0 when both rows and
    /// columns are frozen, 2 for rows only, 1 for columns only, and -1 when nothing is frozen.
    /// </summary>
    private int ActivePane
    {
      get
      {
        if (freezeCols > 0 && freezeRows > 0) return 0;
        else if (freezeRows > 0) return 2;
        else if (freezeCols > 0) return 1;
        return -1;
      }
    }

    private string ActivePaneXML
    {
      get
      {
        string result = string.Empty;
        int pane = ActivePane;
        // With -1 (nothing frozen) no ActivePane element is written at all.
        if (pane > -1)
        {
          result = string.Format("   <ActivePane>{0}</ActivePane>{1}", pane, Environment.NewLine);
        }
        return result;
      }
    }

    /// <summary>
    /// Pane 3 is always listed. Freezing 1 row and 2 columns lists panes 3, 2, 1 and 0, while
    /// freezing only rows lists 3 and 2.
    /// </summary>
    private string PanesXML
    {
      get
      {
        // Normal pane: 3
        // Rows pane: 2
        // Cols pane: 1
        // Both: 0

        StringBuilder sb = new StringBuilder();
        sb.Append("<Pane><Number>3</Number></Pane>");
        if (freezeRows > 0)
        {
          sb.AppendLine()
            .Append(@"    <Pane><Number>2</Number></Pane>");
        }
        if (freezeCols > 0)
        {
          sb.AppendLine()
            .Append(@"    <Pane><Number>1</Number></Pane>");
        }
        if (freezeCols > 0 && freezeRows > 0)
        {
          sb.AppendLine()
            .Append(@"    <Pane><Number>0</Number></Pane>");
        }

        return sb.ToString();
      }
    }

    /// <summary>
    /// Writes the freeze and split settings for WorksheetOptions, or nothing when no rows or
    /// columns are frozen. For example, freezeRows = 1 with no columns frozen gives SplitHorizontal
    /// 1, TopRowBottomPane 1 and ActivePane 2.
    /// </summary>
    private string FreezeXML
    {
      get
      {
        if (freezeRows > 0 || freezeCols > 0)
        {
          StringBuilder sb = new StringBuilder();
          sb.Append(@"<FreezePanes/>
   <FrozenNoSplit/>");

          if (freezeRows > 0)
          {
            sb.AppendLine().AppendFormat(@"<SplitHorizontal>{0}</SplitHorizontal>
   <TopRowBottomPane>{0}</TopRowBottomPane>", freezeRows);
          }

          if (freezeCols > 0)
          {
            sb.AppendLine().AppendFormat(@"<SplitVertical>{0}</SplitVertical>
   <LeftColumnRightPane>{0}</LeftColumnRightPane>", freezeCols);
          }

          sb.AppendLine().Append(ActivePaneXML);
          return sb.ToString();
        }
        else
        {
          return string.Empty;
        }
      }
    }

    /// <summary>
    /// File.CreateText overwrites any existing file and writes UTF-8. The using block flushes and
    /// closes the writer, including when an exception stops the export partway through.
    /// </summary>
    public void Export(string fileName, DataSet ds)
    {
      using (StreamWriter sw = File.CreateText(fileName))
      {

        // Argument {0} puts RefModeR1C1 in the workbook options when R1C1 mode is on. The style
        // IDs defined here are the ones the header and data cells refer to further down.
        sw.WriteLine(@"<?xml version=""1.0""?>
<?mso-application progid=""Excel.Sheet""?>
<Workbook xmlns=""urn:schemas-microsoft-com:office:spreadsheet""
 xmlns:o=""urn:schemas-microsoft-com:office:office""
 xmlns:x=""urn:schemas-microsoft-com:office:excel""
 xmlns:ss=""urn:schemas-microsoft-com:office:spreadsheet""
 xmlns:html=""http://www.w3.org/TR/REC-html40"">
 <ExcelWorkbook xmlns=""urn:schemas-microsoft-com:office:excel"">
  {0}
 </ExcelWorkbook>
 <Styles>
  <Style ss:ID=""Default"" ss:Name=""Normal"">
   <Alignment ss:Vertical=""Bottom""/>
   <Borders/>
   <Font ss:FontName=""Calibri"" x:Family=""Swiss"" ss:Size=""11"" ss:Color=""#000000""/>
   <Interior/>
   <NumberFormat/>
   <Protection/>
  </Style>
  <Style ss:ID=""StyleInt"">
   <NumberFormat ss:Format=""#,##0""/>
  </Style>
  <Style ss:ID=""StyleFloat"">
   <NumberFormat ss:Format=""#,##0.00000""/>
  </Style>
  <Style ss:ID=""StyleDateTime"">
   <NumberFormat ss:Format=""yyyy\-mm\-dd\ hh:mm:ss""/>
  </Style>
  <Style ss:ID=""StyleText"">
   <NumberFormat ss:Format=""@""/>
  </Style>
  <Style ss:ID=""StyleHeaderRow"">
   <Font ss:FontName=""Calibri"" x:CharSet=""204"" x:Family=""Swiss"" ss:Size=""11"" ss:Color=""#000000"" ss:Bold=""1""/>
  </Style>
 </Styles>", (useR1C1) ? "<RefModeR1C1/>" : string.Empty);

        // Zero-based counter for the current table; sheet and range names use workSheetNum + 1.
        int workSheetNum = 0;
        foreach (DataTable dt in ds.Tables)
        {

          // sheet nammes are 1-based:  Sheet[n]
          string autoFilterName = string.Empty;
          if (autoFilter)
          {
            // For the second table with 3 columns this gives a hidden name "_FilterDatabase2" that
            // refers to "=Sheet2!R1C1:R1C3", which is the header row.
            autoFilterName = string.Format(@"<NamedRange ss:Name=""_FilterDatabase{0}"" ss:RefersTo=""=Sheet{0}!R1C1:R1C{1}"" ss:Hidden=""1""/>", workSheetNum + 1, dt.Columns.Count);
          }

          sw.WriteLine(@" <Worksheet ss:Name=""Sheet{0}"">
  <Names>
   {1}
  </Names>
  <Table>
   <Row ss:StyleID=""StyleHeaderRow"">", workSheetNum + 1, autoFilterName);

          // Get types and ordinals for converting/retrieving values
          List<string> types = new List<string>();
          // Parallel to types and indexed by column ordinal, so the row loop can pick the style
          // for column i directly.
          List<string> styles = new List<string>();
          foreach (DataColumn dc in dt.Columns)
          {
            // Column names get the same escaping GetExcelValue gives
            // string cells.
            sw.WriteLine(@"    <Cell><Data ss:Type=""String"">{0}</Data><NamedCell ss:Name=""_FilterDatabase{1}""/></Cell>", GetExcelValue(dc.ColumnName), workSheetNum + 1);
            // Only these exact CLR types become numbers or dates. Types such as sbyte, ushort,
            // uint, ulong or bool fall through to the String branch.
            if (dc.DataType == typeof(DateTime))
            {
              types.Add("DateTime");
              styles.Add("StyleDateTime");
            }
            else if (dc.DataType == typeof(byte) ||
                dc.DataType == typeof(short) ||
                dc.DataType == typeof(int) ||
                dc.DataType == typeof(long))
            {
              types.Add("Number");
              styles.Add("StyleInt");
            }
            else if (dc.DataType == typeof(double) ||
                dc.DataType == typeof(float) ||
                dc.DataType == typeof(decimal))
            {

              types.Add("Number");
              styles.Add("StyleFloat");

            }
            else
            {
              // treat anything else (including string) as a string
              types.Add("String");
              styles.Add("StyleText");
            }
          }
          sw.WriteLine("   </Row>");

          // Build the rows from the table
          foreach (DataRow dr in dt.Rows)
          {

            sw.WriteLine("   <Row>");
            for (int i = 0; i < dt.Columns.Count; i++)
            {

              // A null, a DBNull or a DateTime.MinValue is written as the text "NULL" in a string
              // cell, whatever the column's type. MinValue therefore shows as "NULL" here, not as
              // the empty string GetExcelValue would return.
              bool isDBNull = Convert.IsDBNull(dr[i]) || dr[i] == null;
              if (!isDBNull && dr[i].GetType() == typeof(DateTime))
              {
                if ((DateTime)dr[i] == DateTime.MinValue)
                {
                  isDBNull = true;
                }
              }

              // Cell values go through GetExcelValue, so strings are escaped and decimals use a
              // point.
              sw.WriteLine(@"    <Cell ss:StyleID=""{0}""><Data ss:Type=""{1}"">{2}</Data></Cell>",
                isDBNull ? "StyleText" : styles[i],
                isDBNull ? "String" : types[i],
                isDBNull ? "NULL" : GetExcelValue(dr[i]));
            }

            sw.WriteLine("   </Row>");

          }

          string autoFilterRange = string.Empty;
          if (autoFilter)
          {
            // The filter covers only the header row, R1C1 to R1C{column count}, matching the
            // hidden named range written at the top of the sheet.
            autoFilterRange = string.Format(@"<AutoFilter x:Range=""R1C1:R1C{0}"" xmlns=""urn:schemas-microsoft-com:office:excel"" />", dt.Columns.Count);
          }

          // Every sheet is marked Selected and receives the same freeze and pane settings.
          sw.WriteLine(@"  </Table>
  <WorksheetOptions xmlns=""urn:schemas-microsoft-com:office:excel"">
   <Unsynced/>
   <Selected/>
   {0}
   <Panes>
    {1}
   </Panes>
  </WorksheetOptions>
  {2}
 </Worksheet>", FreezeXML, PanesXML, autoFilterRange);

          // One work sheet done, setup for next sheet
          workSheetNum++;

        }

        // All worksheets done
        // Finish off the workbook tag
        sw.WriteLine(@"</Workbook>");

      }
    }
  }
}
