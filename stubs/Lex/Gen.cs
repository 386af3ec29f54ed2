// Stand-in for the lexer generator Lex.Gen, which is not in this repository. It generates no lexer:
// it copies the specification to the output with each "%include FILE" line replaced by that file's text.
using System;
using System.IO;

namespace Lex
{
  public class Gen : IDisposable
  {
    private readonly string inputFile;
    private readonly Action<string> addDependency;
    private readonly StreamWriter output;

    public Gen(string inputFile, string outputFile, Action<string> addDependency)
    {
      this.inputFile = inputFile;
      this.addDependency = addDependency;
      output = new StreamWriter(outputFile);
    }

    public void generate()
    {
      Copy(inputFile);
    }

    private void Copy(string file)
    {
      foreach (var line in File.ReadLines(file))
      {
        if (!line.StartsWith("%include "))
        {
          output.WriteLine(line);
          continue;
        }
        // FILE is relative to the folder of the file that names it.
        var included = Path.GetFullPath(line.Substring(9).Trim(), Path.GetDirectoryName(Path.GetFullPath(file)));
        addDependency(included);
        Copy(included);
      }
    }

    public void Dispose()
    {
      output.Dispose();
    }
  }
}
