using System.Runtime.InteropServices;
using Autodesk.Revit.DB;

namespace ValvaBex
{
    /// <summary>
    /// Progress sink for the export: labels, a 0..100 bar, gathered warnings and the cancel flag
    /// polled by the export context.
    /// </summary>
    public abstract class RevitProgress {
        /// <summary>
        /// All I/O updates the user is given.
        /// </summary>
        /// <param name="str">text to show</param>
        public abstract void SetProgressLabel(string str);

        /// <summary>
        /// This controls the main dialog's progress bar.
        /// </summary>
        /// <param name="val">the fraction done (0..1)</param>
        public abstract void SetProgress(double val);

        /// <summary>
        /// Add warning to the list of warnings
        /// </summary>
        /// <param name="str">the warning text</param>
        public abstract void AddWarnings(string str);

        /// <summary>
        /// Return the warnings
        /// </summary>
        /// <returns>the warnings</returns>
        public abstract string GetWarnings();
  
        /// <summary>
        /// Set the cancel state for this process
        /// </summary>
        /// <param name="going">keep going?</param>
        public abstract  void SetKeepGoing([MarshalAs(UnmanagedType.U1)] bool going);

        [return: MarshalAs(UnmanagedType.U1)]
        public abstract  bool GetKeepGoing();

        /// <summary>
        /// Starts a nested operation weighted by percent; every call must be paired with EndSubOp.
        /// </summary>
        public abstract  unsafe void BeginSubOp(float percent, char* msg);

        public abstract void EndSubOp();


    }
}
