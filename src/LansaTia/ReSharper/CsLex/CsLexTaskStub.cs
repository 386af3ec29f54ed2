/*
 * Runs a generator on each input item in parallel and returns the dependency paths it reports as
 * "Identity" items.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Util.Special;
using Lex;

namespace LansaTia.ReSharper.CsLex
{
  public class CsLexTaskStub
  {
    public CsLexTaskStub (
        Dictionary<string, string>[] paramin, List<Dictionary<string, string>> paramout)
    {
      // Concurrent because generators on several threads report dependencies at once.
      var dependencies = new ConcurrentQueue<string> ();

      // With 4 processors, up to 8 items generate together.
      Partitioner.Create (paramin, true)
        .AsParallel ()
        .WithDegreeOfParallelism (Environment.ProcessorCount * 2)
        .ForAll (meta =>
          GeneralUtil.WithDispose (
            new Gen (meta["FullPath"], meta["OutputFile"], dependencies.Enqueue),
            gen => { gen.generate (); }));

      // Order follows reporting, not input, and duplicates stay.
      paramout.AddRange (dependencies
        .Select (dep => new Dictionary<string, string> { { "Identity", dep } }));
    }
  }
}
