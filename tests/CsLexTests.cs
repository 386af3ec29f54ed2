/*
 * Tests the CsLex task and CsLexTaskStub, which run the lexer generator on .lex files and report
 * included files as dependencies. Both tests rely on Example.lex including Macros.lex.
 */
using System.Collections.Generic;
using System.IO;
using JetBrains.Build.Tools;
using LansaTia.ReSharper.CsLex;
using Xunit;

public class CsLexTests
{
  /// <summary>
  /// Made absolute so it matches the full paths the generator reports for included files.
  /// </summary>
  private static readonly string Macros = Path.GetFullPath("Macros.lex");

  [Fact]
  public void TaskWritesOutputAndReportsIncludedFile()
  {
    var output = Path.GetTempFileName();
    var task = new CsLex { InputFile = "Example.lex", OutputFile = output };

    Assert.True(task.Execute());
    Assert.Contains(File.ReadAllText(Macros), File.ReadAllText(output));
    Assert.Equal(new[] { Macros }, task.Dependencies);
  }

  [Fact]
  public void StubGeneratesEveryItemAndReportsEachDependency()
  {
    var outputs = new[] { Path.GetTempFileName(), Path.GetTempFileName() };
    var paramout = new List<Dictionary<string, string>>();

    new CsLexTaskStub(new[]
    {
      new Dictionary<string, string> { { "FullPath", "Example.lex" }, { "OutputFile", outputs[0] } },
      new Dictionary<string, string> { { "FullPath", Macros }, { "OutputFile", outputs[1] } },
    }, paramout);

    Assert.Contains(File.ReadAllText(Macros), File.ReadAllText(outputs[0]));
    Assert.Equal(File.ReadAllText(Macros), File.ReadAllText(outputs[1]));
    // Macros.lex includes nothing, so only the first item records a dependency, under Identity.
    Assert.Equal(Macros, Assert.Single(paramout)["Identity"]);
  }
}
