using System;
using System.Collections.Generic;

namespace Nordemex.MPP.Netezza.QryPlan
{
  /// <summary>
  /// A collection of snippets of query plans with some SQL.
  /// </summary>
  public class PlnFileSnippets : List<PlnFileSnippet>
  {
    /// <summary>
    /// Starts empty so Name and SQL never return null unless null is passed in or assigned.
    /// </summary>
    private string name = String.Empty;
    private string sql = String.Empty;

    /// <summary>
    /// Gets the name of the collection.
    /// </summary>
    public string Name
    {
      get { return name; }
    }

    /// <summary>
    /// Gets or sets the SQL.
    /// </summary>
    /// <value>The SQL.</value>
    public string SQL
    {
      get { return sql; }
      set { sql = value; }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PlnFileSnippets"/> class.
    /// </summary>
    /// <param name="name">The name.</param>
    public PlnFileSnippets(string name)
    {
      this.name = name;
    }

    /// <summary>
    /// Returns the first match in list order, so an earlier snippet wins over a later one; null
    /// when no snippet uses the table or the list is empty.
    /// </summary>
    public PlnFileNode FindFirstTableUsage(uint tableID)
    {
      for (var s = 0; s < Count; s++)
      {
        var snippet = this[s];
        // Null entries are skipped rather than treated as a miss or an error.
        if (snippet != null)
        {
          var n = snippet.FindFirstTableUsage(tableID);
          if (n != null)
            return n;
        }
      }

      return null;
    }
  }
}
