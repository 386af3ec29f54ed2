// Stand-in for the utility class JetBrains.Util.Special.GeneralUtil, which is not in this repository.
using System;

namespace JetBrains.Util.Special
{
  public static class GeneralUtil
  {
    public static void WithDispose<T>(T value, Action<T> action) where T : IDisposable
    {
      using (value)
        action(value);
    }
  }
}
