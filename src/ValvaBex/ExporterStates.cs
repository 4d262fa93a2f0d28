/*
 * Holds the export's shared state in one private static instance: the progress, the state
 * dictionary, the native parameters pointer and the collected warnings, reached through static
 * methods. Setting progress or states first disposes the previous object. Reset clears all four,
 * and the parameters pointer is only set to null, not freed.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ValvaBex
{
  unsafe internal class ExporterStates
  {
    private ExporterStates()
    {
      m_warnings = new RevitWarnings();
    }

    public static RevitProgress GetProgress() { return theStates.m_progress; }
    public static void SetProgress(RevitProgress progress)
    {
      {
        // release old one
        RevitProgress oldProgress = theStates.m_progress;

        // Progress is disposed only if it implements IDisposable; a null old value fails the is
        // test and is skipped.
        if (oldProgress is System.IDisposable)
          (oldProgress as System.IDisposable).Dispose();
      }

      // assign new one
      theStates.m_progress = progress;
    }

    public static StateDictionary GetStates() { return theStates.m_states; }
    public static void SetStates(StateDictionary states)
    {
      // release old one
      {
        StateDictionary oldStates = theStates.m_states;
        if (oldStates != null)
          oldStates.Dispose();
      }

      // assign new one
      theStates.m_states = states;
    }

    public static LcIRevitParameters* GetParameters() { return theStates.m_parameters; }
    public static void SetParameters(LcIRevitParameters* @params) { theStates.m_parameters = @params; }

    public static IEnumerable<RevitWarning> GetWarnings() { return theStates.m_warnings.Warnings(); }
    public static void AddWarning(string message, Element element) { theStates.m_warnings.AddWarning(message, element); }

    /// <summary>
    /// Passing null to the setters disposes the old progress and states without installing new
    /// ones.
    /// </summary>
    public static void Reset()
    {
      SetProgress(null);
      SetStates(null);
      theStates.m_parameters = null;
      theStates.m_warnings.ClearWarnings();
    }

    private RevitProgress m_progress;
    private StateDictionary m_states;
    private LcIRevitParameters* m_parameters;
    private RevitWarnings m_warnings;

    private static ExporterStates theStates = new ExporterStates();
  };
}
