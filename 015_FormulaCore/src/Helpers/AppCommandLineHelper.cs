/*
 * Parses command-line arguments into an options object of type T with the CommandLine library.
 * GetOptions parses once and caches the result, using either the given args or the process's own
 * arguments.
 */
using CommandLine;
using System;
using System.Linq;

namespace Formula.Core.Helpers
{
  public class AppCommandLineHelper<T> where T : new()
  {
    T _options;

    public T Parse(string[] args)
    {
      using var parser = new CommandLine.Parser(o =>
      {
        o.CaseInsensitiveEnumValues = true;
        // Unknown arguments are skipped rather than reported as errors, enum values match
        // regardless of case, and help or error text goes to standard error.
        o.IgnoreUnknownArguments = true;
        o.HelpWriter = Console.Error;
      });

      var parserResult = parser.ParseArguments<T>(args);
      if (parserResult is Parsed<T> parsed)
        return parsed.Value;
      if (parserResult is NotParsed<T> notParsed)
        throw new AggregateException(notParsed.Errors.Select(x => new Exception(x.ToString())));
      return new T();
    }

    public T GetOptions(string[] args = null)
    {
      // Once options are cached, args passed on later calls are ignored.
      if (_options is null)
        _options = GetParsedOptions(args);

      return _options;
    }

    T GetParsedOptions(string[] args = null)
    {
      if (args != null)
        return Parse(args);
      // GetCommandLineArgs includes the executable path as its first item, which is skipped
      // before parsing.
      return Parse(Environment.GetCommandLineArgs().Skip(1).ToArray());
    }
  }
}
