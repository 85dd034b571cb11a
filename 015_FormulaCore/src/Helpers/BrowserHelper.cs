/*
 * Maps ExternalBrowserKind values to browser objects and reads attributes on the enum's fields by
 * reflection. A ProgId attribute lets a kind be looked up from a program identifier, and priority
 * attributes let the kinds be listed in order.
 */
using Formula.Core.Attributes;
using Formula.Core.Browsers;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Formula.Core.Helpers
{
  public static class BrowserHelper
  {
    /// <summary>
    /// A null kind or one not listed here gives null. Edge and FallbackEdge both produce an
    /// EdgeBrowser.
    /// </summary>
    public static IWebBrowser CreateBrowserBy(ExternalBrowserKind? browserKind)
    {
      switch (browserKind)
      {
        case ExternalBrowserKind.Default:
          return new DefaultBrowser();
        case ExternalBrowserKind.Chrome:
          return new ChromeBrowser();
        case ExternalBrowserKind.Edge:
        case ExternalBrowserKind.FallbackEdge:
          return new EdgeBrowser();
        case ExternalBrowserKind.LegacyEdge:
          return new LegacyEdgeBrowser();
        case ExternalBrowserKind.Firefox:
          return new FirefoxBrowser();
        case ExternalBrowserKind.InternetExplorer:
          return new InternetExplorerBrowser();
        case ExternalBrowserKind.Whale:
          return new WhaleBrowser();
        default:
          return null;
      }
    }

    public static ExternalBrowserKind? FindBrowserKindBy(string progId)
    {
      // Fields without a ProgIdAttribute have a null attr, so the null-conditional comparison is
      // not true and they drop out.
      var result = from f in typeof(ExternalBrowserKind).GetFields()
                   let attr = f.GetCustomAttribute<ProgIdAttribute>()
                   where attr?.CompareWith(progId) == true
                   select (f, attr);

      // When nothing matched, FirstOrDefault on the value tuple yields (null, null), so the check
      // below returns null. It also returns null when the matched ProgId is empty.
      var t = result.FirstOrDefault();
      if (string.IsNullOrEmpty(t.attr?.ProgId))
        return null;

      // GetValue(null) reads the value of the static enum field.
      return (ExternalBrowserKind?)t.f.GetValue(null);
    }

    /// <summary>
    /// 전체 브라우저에 대해서 우선순위가 적용된 브라우저(ExternalBrowserKind)를 얻습니다.
    /// </summary>
    /// <returns>우선순위로 정렬된 ExternalBrowserKind 열거체입니다.</returns>
    public static ExternalBrowserKind[] GetMainBrowsersByPriority()
    {
      return GetBrowsersByPriority<MainBrowserPriorityAttribute>().ToArray();
    }

    /// <summary>
    /// 전체 브라우저에 대해서 우선순위가 적용된 브라우저(ExternalBrowserKind)를 얻습니다.
    /// </summary>
    /// <returns>우선순위로 정렬된 ExternalBrowserKind 열거체입니다.</returns>
    public static ExternalBrowserKind[] GetThirdPartyBrowsersByPriority()
    {
      return GetBrowsersByPriority<ThirdPartyBrowserPriorityAttribute>().ToArray();
    }

    /// <summary>
    /// 전체 브라우저에 대해서 우선순위가 적용된 브라우저(ExternalBrowserKind)를 얻습니다.
    /// </summary>
    /// <returns>우선순위로 정렬된 ExternalBrowserKind 열거체입니다.</returns>
    static IEnumerable<ExternalBrowserKind> GetBrowsersByPriority<TPriority>() where TPriority : PriorityBaseAttribute
    {
      // Fields without a TPriority attribute are dropped, and a lower Priority sorts first:
      // priority 1 comes before priority 2. OrderBy is stable, so equal priorities keep the order
      // GetFields returned. OfType unboxes each value back to the enum.
      return typeof(ExternalBrowserKind).GetFields()
        .Select(f => (f, priority: f.GetCustomAttribute<TPriority>()?.Priority))
        .Where(t => t.priority != null)
        .OrderBy(t => t.priority.Value)
        .Select(t => t.f.GetValue(null)).OfType<ExternalBrowserKind>();
    }
  }
}
