using System.Runtime.CompilerServices;

// The program's start creates the scheduler through WorkbenchScheduler.GetInstance (protected internal).
[assembly: InternalsVisibleTo("Nordemex.MPP.Workbench")]
[assembly: InternalsVisibleTo("Nordemex.MPP.Tests")]
