/*
 * Runs a file conversion as a background job. ConvertFile opens the input as an importer document
 * and lets the user pick an archive member and a worksheet. It then shows the import wizard and,
 * on OK, starts a worker thread that runs the export to CSV. Before the thread starts, the options
 * and the input path and format are saved into a job-parameter dictionary registered with
 * frmJobMonitor; passing that dictionary to ShowJobUI reopens the wizard with the saved state. The
 * ImportOptions pass from the instance field to the thread, which raises JobProgress and
 * JobFinished and then releases the importer itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Threading;

using Nordemex.MPP.Data;
using Nordemex.MPP.Common;

using Nordemex.MPP.Common.Import;

using Nordemex.MPP.UI;
using static Nordemex.MPP.Common.SchemaEntities;
using System.Data;
using Nordemex.MPP.Common.Jobs;
using System.IO;

using ICSharpCode.SharpZipLib.Zip;

namespace Nordemex.MPP.Workbench.ImportWizard
{
  public class Convertor : IJob, IDisposable
  {
    public event JobFinishedDelegate JobFinished;

    public event JobProgressDelegate JobProgress;

    /// <summary>
    /// options to run the import
    /// </summary>
    private ImportOptions options;

    /// <summary>
    /// thread running the conversion
    /// </summary>
    private Thread execThread;

    /// <summary>
    /// Public entry for a fresh conversion with no saved state. Any exception is logged and shown
    /// rather than propagated. The convertor is disposed on return, which releases options only if
    /// no worker thread has taken them.
    /// </summary>
    public static void ConvertFile(string fileName, ImportHelperBase.FileKind fileKind)
    {
      try
      {
        using (var convertor = new Convertor())
          convertor.ShowWizard(fileName, fileKind, null);
      }
      catch(Exception ex)
      {
        Utilities.Log.error(ex);
        Utilities.ShowErrorDefault(ex.Message);
      }
    }

    /// <summary>
    /// Used by ShowJobUI: non-null job parameters make ShowWizard skip source and page selection
    /// and restore the saved options instead.
    /// </summary>
    private static void ConvertFile(string fileName, ImportHelperBase.FileKind fileKind, Dictionary<string, object> jobParameters)
    {
      try
      {
        using (var convertor = new Convertor())
          convertor.ShowWizard(fileName, fileKind, jobParameters);
      }
      catch (Exception ex)
      {
        Utilities.Log.error(ex);
        Utilities.ShowErrorDefault(ex.Message);
      }
    }

    private Convertor()
    {
    }

    private string inputFileName = string.Empty;
    private string inputFileNameHumanReadable = string.Empty;

    /// <summary>
    /// Show wizard and execute importing/exporting
    /// </summary>
    /// <param name="fileName"></param>
    /// <param name="fileKind"></param>
    /// <param name="jobParameters"></param>
    private void ShowWizard(string fileName, ImportHelperBase.FileKind fileKind, Dictionary<string, object> jobParameters)
    {
      // inputFileName keeps the path on disk, while the readable name may be rewritten by
      // SelectSourceAndPage to mention the archive member.
      inputFileName = fileName;
      inputFileNameHumanReadable = fileName;
      // Keeps the caller's kind before it may be replaced by Archive, so the saved job parameters
      // record the original format under "inputFormat".
      ImportHelperBase.FileKind afileKind = fileKind;

      if (FileArchiver.IsArchive(fileName))
        fileKind = ImportHelperBase.FileKind.Archive;

      var doc = ImportHelperBase.OpenDocument(fileName, fileKind);

      options = new ImportOptions(DatabaseUtils.GetDefaultDataProviderType());
      try
      {
        options.Importer = doc;

        var selectedPage = false;

        // Without saved parameters the user picks source and page interactively; with them,
        // RestoreState is trusted to hold a chosen page.
        if (jobParameters == null)
          selectedPage = SelectSourceAndPage(options, fileKind, inputFileName, ref inputFileNameHumanReadable);
        else
        {
          options.RestoreState(jobParameters);
          selectedPage = true;
        }

        if (selectedPage)
          using (var optionsDlg = new frmImportWizard(options, string.Empty))
            if (optionsDlg.ShowDialog(BaseConfig.Cfg.MainForm) == DialogResult.OK)
            {
              // The thread gets its own parameter object, so it never reads this instance's
              // options field.
              ParameterizedThreadStart tproc = new ParameterizedThreadStart(this.ExecuteThreadProc);
              execThread = new Thread(tproc);

              var jparams = new ExecThreadParams();
              jparams.InputFileName = inputFileNameHumanReadable;
              jparams.Options = options;
              jparams.JobParameters = new Dictionary<string, object>();
              jparams.JobParameters["inputFile"] = inputFileName;
              jparams.JobParameters["inputFormat"] = afileKind;
              options.SaveState(jparams.JobParameters);
              options = null; // now the thread will own the options

              // ShowWizard returns as soon as the thread starts; the using block in ConvertFile
              // then disposes this instance, which finds options null and leaves the importer to
              // the thread.
              execThread.Start(jparams);
            }
      }
      catch (Exception ex)
      {
        Utilities.Log.error(ex);
        Utilities.ShowError("Unable to convert the data file", ex.Message);
      }
    }

    public static bool SelectSourceAndPage(ImportOptions options, ImportHelperBase.FileKind fileKind, string inputFileName, ref string inputFileNameHumanReadable)
    {
      // Only archives offer a list of member files; other kinds go straight to page selection.
      var sources = fileKind == ImportHelperBase.FileKind.Archive ? options.Importer.DataSourceNames : null;

      var sourceSelected = true;

      // файл-архив. Выбираем какой файл извлечь 

      if (sources != null && (sources.Count > 1 || 
            (options.Importer is CompressedContainer && 
            string.IsNullOrEmpty((options.Importer as CompressedContainer).SourceName))))
        using (var selSourceForm = new frmSelectValue(sources, "Source Selection", "Please select a file", sources[0], null))
        {
          // Reset to false inside this branch so that a cancelled selection skips page selection
          // below.
          sourceSelected = false;

          // With a single member and no SourceName set yet, that member is taken without showing
          // the dialog; with several, the user must choose.
          var sourceName = sources.Count > 1 ? string.Empty : sources[0];

          if (string.IsNullOrEmpty(sourceName) && selSourceForm.ShowDialog(BaseConfig.Cfg.MainForm) == DialogResult.OK)
            sourceName = selSourceForm.SelectedValue;

          if (!string.IsNullOrEmpty(sourceName))
          {
            var cc = options.Importer as CompressedContainer;

            // strip archive extension 
            cc.ChildFileKind = ImportHelperBase.FileKind.Unknown;

            try
            {
              cc.SourceName = sourceName;
              sourceSelected = true;
            }
            catch (System.ApplicationException ae)
            {
              // ask for the file type if the internal file does not have a recognized extension

              List<string> lt = new List<string>{ "CSV File", "Excel File", "Fixed Width Columns File" };
              using (var fileTypeSelectForm = new frmSelectValue(lt, "Select file type", "Unable to determine the file type by extension. Please select the type", lt[0], null))
                if (fileTypeSelectForm.ShowDialog(BaseConfig.Cfg.MainForm) == DialogResult.OK)
                {
                  // Maps the chosen text back by list position: 0 gives CSV, 1 Excel, and any
                  // other index, including -1, FixedWidth.
                  int n = lt.IndexOf(fileTypeSelectForm.SelectedValue);
                  switch (n)
                  {
                    case 0:
                      cc.ChildFileKind = ImportHelperBase.FileKind.CSV;
                      break;
                    case 1:
                      cc.ChildFileKind = ImportHelperBase.FileKind.Excel;
                      break;
                    default:
                      cc.ChildFileKind = ImportHelperBase.FileKind.FixedWidth;
                      break;
                  }

                  // Retried with the explicit kind; if it throws again, the exception reaches the
                  // catch in ShowWizard.
                  cc.SourceName = sourceName;
                  sourceSelected = true;

                }
            }
            // The display name takes the form "member (archive path)" and later appears in the job
            // description.
            inputFileNameHumanReadable = string.Format("{0} (archive {1})", selSourceForm.SelectedValue, inputFileName);
          }
        }

      if (sourceSelected)
      {
        // When only one page (worksheet in source) is available then don't show selection 
        // dlg because it's removed from the list this info will be lost and then we will not
        // know in the save form which page of the doc where to save the data
        Dictionary<int, string> pages = options.PageNames;

        // More than one page shows a list, exactly one is taken silently, and none shows a message
        // and leaves PageIndex unchanged.
        if (pages.Count > 0)
          if (pages.Count > 1)
          {
            // Each entry reads "key: name", for example page 2 named Sheet2 gives "2: Sheet2". The
            // chosen text is cut at the first ':' and parsed back to 2, with -1 passed as the
            // fallback.
            var sl = new List<String>();
            sl.AddRange(pages.Keys.Select(i => string.Format("{0}: {1}", i, pages[i])));

            using (var frmList =
                new frmSelectValue(sl, "Page Selection", "Please select a worksheet", sl[0], null))
              if (frmList.ShowDialog(BaseConfig.Cfg.MainForm) == DialogResult.OK)
                options.PageIndex = frmList.SelectedValue.Remove(frmList.SelectedValue.IndexOf(':')).StrToInt(-1);
          }
          else
            options.PageIndex = pages.Keys.FirstOrDefault(key => true);
        else
          MessageBox.Show(BaseConfig.Cfg.MainForm,
                          "The document contains no data pages.",
                          "Nothing to do",
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Information);
      }
      // Success depends only on PageIndex being at least 0, not on sourceSelected.
      return options.PageIndex > -1;
    }

    /// <summary>
    /// Parameters of the conversion thread
    /// </summary>
    private class ExecThreadParams
    {
      /// <summary>
      /// Owned by the worker thread once started, and set to null by DisposeImporter in its finally
      /// block.
      /// </summary>
      public ImportOptions Options;
      public Dictionary<string, object> JobParameters;
      public string InputFileName = string.Empty;
    }

    /// <summary>
    /// Worker thread body: it registers the job, runs the export, forwards progress, and always
    /// reports completion and releases the importer.
    /// </summary>
    void ExecuteThreadProc(object o)
    {
      var param = (ExecThreadParams)o;
      long rowsAffected = 0;

      var cancelled = false;
      Exception error = null;

      try
      {
        // setup the Job
        JobDescription = string.Format("Converting from \r\n\t`{0}` \r\nto \r\n\t`{1}`", param.InputFileName, param.Options.OutputFileName);
        
        JobStartTime = DateTime.Now;
        
        // Registered before the export starts, so the monitor can show and abort the job while it
        // runs.
        frmJobMonitor.AddJob(this, param.JobParameters);

        // The callback runs on the worker thread. Exceptions thrown by progress subscribers are
        // logged so they cannot stop the export.
        param.Options.ExportCSV(new StatusDelegate(
            delegate(object sender, StatusEventArgs args)
            {
              if (JobProgress != null)
              {
                try
                {
                  var je = new JobProgressEventArgs(args.Message, args.Progress);
                  JobProgress(this, je);
                }
                catch (Exception ex)
                {
                  Utilities.Log.error(ex);
                }
              }
            }), '\0', out rowsAffected);
      }
      catch (ThreadAbortException)
      {
        // ResetAbort stops the abort from being rethrown at the end of the catch, so the finally
        // block runs to completion. The partial output file is then deleted.
        Thread.ResetAbort();
        cancelled = true;
        FileUtils.DeleteFileSilent(param.Options.OutputFileName);
      }
      catch (Exception ex)
      {
        Utilities.Log.error(ex);
        error = ex;
      }
      finally
      {
        // Called only when there are subscribers, because DoJobFinished invokes JobFinished
        // without a null check.
        if (JobFinished != null)
          DoJobFinished(param.Options.OutputFileName, rowsAffected, error, cancelled);

        // do final cleanup in the current thread (yeah, ugly)
        DisposeImporter(ref param.Options);
      }
    }

    void DoJobFinished(string fileName, long rowsAffected, Exception error, bool cancelled)
    {
      JobFinishedEventArgs jfea = null;

      // A cancellation takes priority over any error. A negative row count prints "<unknown>";
      // otherwise N0 groups digits, for example 12345 becomes "12,345" under an en-US culture.
      if(cancelled)
        jfea = new JobFinishedEventArgs(string.Empty, new ApplicationException("The process has been aborted by the user"), cancelled);
      else if (error == null)
        jfea = new JobFinishedEventArgs(string.Format("Data saved to `{0}` file successfully.\r\nRows written: {1}",
            Path.GetFullPath(fileName), (rowsAffected < 0 ? "<unknown>" : rowsAffected.ToString("N0"))), 
            null, 
            cancelled);
      else
        jfea = new JobFinishedEventArgs(string.Format("Error converting the data.\r\nError: {0}",
            error.Message), error, cancelled);

      try
      {
        JobFinished(this, jfea);
      }
      catch (Exception ex)
      {
        Utilities.Log.error(ex);
      }
    }

    #region IJob Members

    public string JobName
    {
      get { return "File conversion job"; }
    }

    public string JobDescription { get; private set; }

    public DateTime JobStartTime { get; private set; }

    /// <summary>
    /// Reflects only the instance field, which ShowWizard nulls once the thread takes the options.
    /// </summary>
    public bool IsJobDisposed
    {
      get 
      {
        return options == null || options.Importer == null;
      }
    }

    public bool JobSupportsUI
    {
      get { return true; }
    }

    /// <summary>
    /// Expects the "inputFile" and "inputFormat" keys written by ShowWizard; a missing key throws
    /// KeyNotFoundException.
    /// </summary>
    public void ShowJobUI(Dictionary<string, object> jobParameters)
    {
      // just call ConvertFile again
      var fileName = (string)jobParameters["inputFile"];
      var fileFormat = (ImportHelperBase.FileKind)jobParameters["inputFormat"];
      ConvertFile(fileName, fileFormat, jobParameters);
    }

    /// <summary>
    /// The field is cleared before Abort so a repeated call does nothing. The worker handles the
    /// resulting ThreadAbortException and reports the job as cancelled.
    /// </summary>
    public void AbortJob()
    {
      if (execThread != null)
      {
        try
        {
          Thread wt = execThread;
          execThread = null;
          wt.Abort();
        }
        catch
        {
        }
      }
    }

    public Dictionary<string, string> AdditionalLogFiles { get; private set; }

    #endregion

    #region IDisposable Members
    public void Dispose()
    {
      DisposeImporter(ref options);
    }

    /// <summary>
    /// Takes ref so the caller's reference is nulled before Importer is cleared; a null reference
    /// is ignored.
    /// </summary>
    void DisposeImporter(ref ImportOptions o)
    {
      if (o != null)
      {
        var sa = o;
        o = null;
        sa.Importer = null;
      }
    }

    #endregion
  }
}
