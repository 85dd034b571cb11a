using Formula.Core.Extensions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Formula.Core.Types
{
  /// <summary>
  /// RedistConfig.json형식에 맞는 엔트리들을 매핑하기 위한 딕셔너리 클래스
  /// </summary>
  public sealed class VisualCppEntryConfig : ReadOnlyDictionary<VisualCppCategory, string[]>
  {
    [JsonConstructor]
    public VisualCppEntryConfig(Dictionary<VisualCppCategory, string[]> categoryItems) : base(categoryItems)
    {
    }
  }

  /// <summary>
  /// 검색된 파일 정보
  /// </summary>
  public sealed class VisualCppFileInfo
  {
    public VisualCppFileInfo(VisualCppCategory category, VisualCppRedistributable redistributable, BinaryType binaryType, string fullFileName)
    {
      Category = category;
      Redistributable = redistributable;
      BinaryType = binaryType;
      FullFileName = fullFileName;
      FileName = Path.GetFileName(fullFileName);
    }

    /// <summary>
    /// 파일의 Category
    /// </summary>
    public VisualCppCategory Category { get; }

    ///<summary>
    ///Redistributable
    ///</summary>
    public VisualCppRedistributable Redistributable { get; }

    ///<summary>
    ///바이너리 형식
    ///</summary>
    public BinaryType BinaryType { get; }

    ///<summary>
    ///파일명
    ///</summary>
    public string FullFileName { get; }

    ///<summary>
    ///파일명
    ///</summary>
    public string FileName { get; }

    public override string ToString()
    {
      return $"{Redistributable}({BinaryType}) {Category} {FullFileName}";
    }
  }

  /// <summary>
  /// RedistConfig.json파일을 매핑하기 위한 딕셔너리 클래스
  /// </summary>
  public sealed class VisualCppGlobalConfig : ReadOnlyDictionary<VisualCppRedistributable, VisualCppVersionConfig>
  {
    const string ConfigFileName = "RedistConfig.json";

    [JsonConstructor]
    public VisualCppGlobalConfig(Dictionary<VisualCppRedistributable, VisualCppVersionConfig> configItems) : base(configItems)
    {
    }

    /// <summary>
    /// The "." before dll is unescaped and matches any character; names run 110 through 190, e.g.
    /// atl140.dll.
    /// </summary>
    static readonly Regex _atlRegex = new Regex(@"^atl1[1-9]0.dll$", RegexOptions.IgnoreCase);
    static readonly Regex _crtRegex = new Regex(@"^(concrt|msvcp|msvcr|vccorlib|vcruntime)1[1-9]0(|_(\w*)?).dll$", RegexOptions.IgnoreCase);
    static readonly Regex _cxxAmpRegex = new Regex(@"^vcamp1[1-9]0(\w)?.dll$", RegexOptions.IgnoreCase);
    static readonly Regex _openMpRegex = new Regex(@"^vcomp1[1-9]0(\w)?.dll$", RegexOptions.IgnoreCase);
    static readonly Regex _mfcRegex = new Regex(@"^mfc(m|)1[1-9]0(|\w)?.dll$", RegexOptions.IgnoreCase);
    static readonly Regex _mfcLocRegex = new Regex(@"^mfc(m|)1[1-9]0\w{3}.dll$", RegexOptions.IgnoreCase);

    /// <summary>
    /// 파일이름으로부터 바이너리의 분류를 판별합니다. (정적 메서드)
    /// </summary>
    /// <param name="fileName">파일명</param>
    /// <returns>파일이름의 Category를 반환합니다.</returns>
    public static VisualCppCategory GetCategory(string fileName)
    {
      // A null fileName throws from Regex.IsMatch.
      if (_atlRegex.IsMatch(fileName))
        return VisualCppCategory.ATL;

      // The order matters: mfc names with a three-letter suffix also fit the MFC pattern, e.g.
      // mfc140chs.dll, because (\w)? is followed by a second pattern only if MFC fails, so MFCLOC
      // is reached only for names MFC rejects.
      if (_crtRegex.IsMatch(fileName))
        return VisualCppCategory.CRT;

      if (_cxxAmpRegex.IsMatch(fileName))
        return VisualCppCategory.CXXAMP;

      if (_openMpRegex.IsMatch(fileName))
        return VisualCppCategory.OpenMP;

      if (_mfcRegex.IsMatch(fileName))
        return VisualCppCategory.MFC;

      if (_mfcLocRegex.IsMatch(fileName))
        return VisualCppCategory.MFCLOC;

      return VisualCppCategory.Unknown;
    }

    /// <summary>
    /// True when the config lists files for the redistributable and binary type under the
    /// searched categories and every listed file is among the found names; false otherwise.
    /// </summary>
    public static bool IsValidFrom(VisualCppRedistributable redistributable, BinaryType binaryType, VisualCppCategory category, IEnumerable<string> fileNames)
    {
      if (!Default.TryGetValue(redistributable, out var versionConfig) || !versionConfig.TryGetValue(binaryType, out var entryConfig))
        return false;

      var required = entryConfig.Where(e => e.Key != VisualCppCategory.NotApplicable && category.HasFlag(e.Key)).SelectMany(e => e.Value).ToArray();
      var found = new HashSet<string>(fileNames, StringComparer.OrdinalIgnoreCase);
      return required.Length > 0 && required.All(found.Contains);
    }

    /// <summary>
    /// 내장된 RedistConfig.json으로부터 설정을 기본 초기화합니다.
    /// </summary>
    [JsonIgnore]
    public static VisualCppGlobalConfig Default { get; } = CreateConfig();

    /// <summary>
    /// 내장된 VisualCppGlobalConfig로부터 모든 파일명으로 초기화된 해시셋입니다.
    /// </summary>
    [JsonIgnore]
    public static HashSet<string> AllFileNameSet { get; } = new HashSet<string>(Default.Values
      .SelectMany(v => v.Values)
      .SelectMany(v => v.Values)
      .SelectMany(v => v));

    /// <summary>
    /// The resource name is the assembly name plus ".RedistConfig.json", so it changes if the
    /// assembly is renamed.
    /// </summary>
    static VisualCppGlobalConfig CreateConfig()
    {
      try
      {
        Assembly assembly = Assembly.GetExecutingAssembly();
        string resourceName = assembly.GetName().Name + ".RedistConfig.json";

        using var stream = assembly.GetManifestResourceStream(resourceName);
        using var reader = new StreamReader(stream);
        return JsonConvert.DeserializeObject<VisualCppGlobalConfig>(reader.ReadToEnd());
      }
      catch (Exception)
      {
        return new VisualCppGlobalConfig(new Dictionary<VisualCppRedistributable, VisualCppVersionConfig>());
      }
    }
  }

  /// <summary>
  /// 특정 폴더에서 검색한 결과를 관리하기 위한 딕셔너리 클래스
  /// </summary>
  public sealed class VisualCppSearchResult : ReadOnlyDictionary<VisualCppRedistributable, VisualCppSearchResultItem>
  {
    public VisualCppSearchResult(IDictionary<VisualCppRedistributable, VisualCppSearchResultItem> resultItems) : base(resultItems)
    {
    }

    /// <summary>
    /// A new empty instance is built on every access.
    /// </summary>
    public static VisualCppSearchResult Empty => new VisualCppSearchResult(new Dictionary<VisualCppRedistributable, VisualCppSearchResultItem>());

    public override string ToString()
    {
      return string.Join("|", Values.Select(v => v));
    }
  }

  /// <summary>
  /// 검색 결과로부터 발견된 타입, 검색 미스가 발생된 타입들, 버전, 바이너리 타입, 버전에 대한 유효성 검사의 결과를 반환합니다.
  /// </summary>
  public sealed class VisualCppSearchResultItem
  {
    public VisualCppSearchResultItem(
      VisualCppRedistributable version,
      BinaryType binaryType,
      IEnumerable<VisualCppFileInfo> foundTypes,
      VisualCppCategory searchCategory,
      bool isValid)
    {
      Version = version;
      BinaryType = binaryType;
      // Throws if foundTypes is null.
      FoundTypes = foundTypes.AsReadOnly();
      SearchCategory = searchCategory;
      IsValid = isValid;
    }

    ///<summary>
    ///Redistributable
    ///</summary>
    public VisualCppRedistributable Version { get; }

    ///<summary>
    ///바이너리 형식
    ///</summary>
    public BinaryType BinaryType { get; }

    ///<summary>
    ///검색된 Category의 값
    ///</summary>
    public IReadOnlyCollection<VisualCppFileInfo> FoundTypes { get; }

    ///<summary>
    ///검색하려는 카테고리 플래그들
    ///</summary>
    public VisualCppCategory SearchCategory { get; }

    ///<summary>
    ///검색 결과가 유효한지
    ///</summary>
    public bool IsValid { get; }

    public override string ToString()
    {
      return $"{Version}, {BinaryType}, {SearchCategory}, IsValid: {IsValid}";
    }
  }

  /// <summary>
  /// RedistConfig.json에서 하나의 버전을 매핑하기 위한 딕셔너리 클래스
  /// </summary>
  public sealed class VisualCppVersionConfig : ReadOnlyDictionary<BinaryType, VisualCppEntryConfig>
  {
    [JsonConstructor]
    public VisualCppVersionConfig(Dictionary<BinaryType, VisualCppEntryConfig> configItems) : base(configItems)
    {
    }
  }
}
