using System;
using System.Collections;

namespace Nordemex.MPP.Common
{
  /// <summary>
  /// Splits one line into fields. A field starting with ' or " may contain the separator. A quoted
  /// field ends at a quote followed by the separator, and a doubled quote inside it stands for one
  /// quote.
  /// </summary>
  public class CSVLineSplitter
  {
    public const char DefaultSeparator = ',';

    public const char SingleQuote = '\'';
    public const char DoubleQuote = '\"';

    private char separator = DefaultSeparator;
    public char Separator
    {
      get { return this.separator; }
      set { this.separator = value; }
    }
    
    public CSVLineSplitter() : this(DefaultSeparator)
    {
    }

    public CSVLineSplitter(char separator)
    {
      this.separator = separator;
    }

    public string[] SplitLine(string csvString)
    {
      return SplitLine(csvString, false);
    }

    public string[] SplitLine(string csvString, bool isHeader)
    {
      ArrayList items = new ArrayList();

      string leftToAnalyzeCSV = csvString;

      int i = leftToAnalyzeCSV.IndexOf(this.separator);
      string previousFieldString = String.Empty;
      int nextLineStartPos = 0;
      char quoteCharacter = (Char)0x0;
      int numCharacterQuotesFound = 0;

      while (i > -1 && leftToAnalyzeCSV.Length > 0)
      {
        string fieldString = String.Empty;

        if (quoteCharacter <= (char)0x0)
        {
          if (leftToAnalyzeCSV[0] == SingleQuote || leftToAnalyzeCSV[0] == DoubleQuote)
          {
            quoteCharacter = leftToAnalyzeCSV[0];
          }
        }

        if (quoteCharacter > (char)0x0)
        {
          // starting char is quote
          string searchString = (quoteCharacter.ToString() + this.separator);
          // Take "a"",b",c as an example. The first quote+separator closes a fragment holding
          // three quotes, an odd count, so it is kept in previousFieldString. The next one brings
          // the count to four, and the joined field "a"",b" is added, which is unquoted below to
          // a",b.
          int nextPos = leftToAnalyzeCSV.IndexOf(searchString, 1);

          // The substring ends with the QuoteCharacter and there is no seperator after it
          // which means we are likely on the last line
          if ((nextPos < 0) &&
            leftToAnalyzeCSV.EndsWith(quoteCharacter.ToString()))
          {
            fieldString = previousFieldString + leftToAnalyzeCSV;
            previousFieldString = String.Empty;
            nextLineStartPos = leftToAnalyzeCSV.Length;
          }
          else if (nextPos < 0)
          {
            // The quote is never closed, so it is plain text and the field ends at the next
            // separator, as for a value such as 'abc that is written without quotes.
            fieldString = previousFieldString + leftToAnalyzeCSV.Substring(0, i);
            previousFieldString = String.Empty;
            nextLineStartPos = i;
          }
          else
          {
            fieldString = leftToAnalyzeCSV.Substring(0, ++nextPos);
            // move the next position to start scanning.
            nextLineStartPos = nextPos;

            int pos = fieldString.IndexOf(quoteCharacter);
            while (pos > -1)
            {
              ++numCharacterQuotesFound;
              pos = fieldString.IndexOf(quoteCharacter, pos + 1);
            }

            if ((numCharacterQuotesFound % 2) == 1)
            {
              // if it's 1,3,5, etc then we need to start a new item. So just move on to the next
              // string and don't add anything to the list
              previousFieldString += (fieldString + separator);
              fieldString = String.Empty;
            }
            else
            {
              // if it's 0,2,4, etc. then we need to add up all the previous fragments (if any) and add
              // the last fragment to those
              fieldString = previousFieldString + fieldString;
              previousFieldString = String.Empty;
            }
          }
        }
        else
        {
          fieldString = previousFieldString + leftToAnalyzeCSV.Substring(0, i);
          previousFieldString = String.Empty;
          nextLineStartPos = i;
        }

        if (previousFieldString.Length == 0) /* no fragments to be appended to */
        {
          items.Add(fieldString);
          numCharacterQuotesFound = 0;
          quoteCharacter = (Char)0x0;
        }

        leftToAnalyzeCSV = nextLineStartPos < leftToAnalyzeCSV.Length ? leftToAnalyzeCSV.Substring(nextLineStartPos + 1) : String.Empty;
        i = leftToAnalyzeCSV.IndexOf(this.separator);
      }

      // This is the text after the last separator. For a header a trailing empty field is kept, so
      // a,b, gives three fields as a header but two as data. An empty line gives one empty field
      // as a header and none as data.
      if (leftToAnalyzeCSV.Length > 0 || previousFieldString.Length > 0 || isHeader)
      {
        items.Add(previousFieldString + leftToAnalyzeCSV);
      }

      for (int x = 0; x < items.Count; x++)
      {
        string work = items[x].ToString();

        // the surrounding quote char is removed only if it's properly terminated so it
        // doesn't hang when using \'foo\',bla data format
        if (work.Length > 0)
        {
          if ((work[0] == SingleQuote) || (work[0] == DoubleQuote))
          {
            // Quotes are removed only when the first and last characters are the same quote, so
            // 'foo stays as it is.
            if (work[work.Length - 1] == work[0])
            {
              string doubleQuote = work[0].ToString() + work[0].ToString();
              work = work.Substring(1, work.Length - 2);
              int j = work.IndexOf(doubleQuote);
              while (j > -1)
              {
                work = work.Substring(0, j) + work.Substring(j + 1);
                // The search resumes after the kept quote, so four quote characters become two.
                j = work.IndexOf(doubleQuote, j + 1);
              }
              items[x] = work;
            }
          }
        }
      }

      return (string[])items.ToArray(typeof(string));
    }
  }
}
