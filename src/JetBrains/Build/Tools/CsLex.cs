/*
 * MSBuild task that runs the Lex library's Gen on InputFile to produce OutputFile, and exposes
 * every path Gen reports through its callback as the Dependencies output.
 */
using System;
using System.Collections.Generic;
using Lex;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace JetBrains.Build.Tools
{
  public class CsLex : Task
  {
    public string InputFile
    {
      get; set;
    }

    public string OutputFile
    {
      get; set;
    }

    [Output]
    public string[] Dependencies
    {
      get; private set;
    }

    public override bool Execute()
    {
      try
      {
        if (string.IsNullOrEmpty(InputFile))
          throw new InvalidOperationException("The input file must be specified.");

        if (string.IsNullOrEmpty(OutputFile))
          throw new InvalidOperationException("The output file must be specified.");

        var addedDependencies = new List<string>();
        // Each path Gen passes to the callback is appended to addedDependencies.
        using (var lex = new Gen(InputFile, OutputFile, addedDependencies.Add))
          lex.generate();

        // Set only after generation succeeds; on any exception Dependencies is left unassigned.
        Dependencies = addedDependencies.ToArray();

        return true;
      }
      catch (Exception ex)
      {
        // Errors are reported through the log rather than thrown, with the full exception text
        // logged separately.
        Log.LogError(ex.Message);
        Log.LogMessage(MessageImportance.Normal, ex.ToString());
        return false;
      }
    }
  }
}
