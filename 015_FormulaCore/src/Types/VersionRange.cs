/*
 * Represents an inclusive range of Version values with value equality. Without an end, the range
 * holds a single version.
 */
using System;

namespace Formula.Core.Types
{
  /// <summary>
  /// Version을 검사할 범위 구현 클래스
  /// </summary>
  public sealed class VersionRange : ICloneable
  {
    /// <summary>
    /// VersionRange 생성자
    /// </summary>
    public VersionRange(Version beginVersion, Version endVersion = null)
    {
      if (beginVersion is null) throw new ArgumentNullException(nameof(beginVersion));
      // VersionRange(1.2) becomes 1.2-1.2. Contains(1.2.0) is false, because an undefined build
      // component sorts below 0.
      if (endVersion is null) endVersion = beginVersion.Clone() as Version;
      Begin = beginVersion;
      End = endVersion;

      if (Begin > End) throw new ArgumentException("beginVersion이 endVersion보다 높을 수 없습니다.");
    }

    /// <summary>
    /// 검사할 범위의 시작 버전 값
    /// </summary>
    public Version Begin { get; }

    /// <summary>
    /// 검사할 범위의 끝 버전 값
    /// </summary>
    public Version End { get; }

    public bool Contains(Version version)
    {
      if (version is null) throw new ArgumentNullException(nameof(version));
      return ExecuteContains(version);
    }

    /// <summary>
    /// The copies pass through the constructor again, so the begin ≤ end check is repeated.
    /// </summary>
    public object Clone()
    {
      var begin = Begin.Clone() as Version;
      var end = End.Clone() as Version;
      return new VersionRange(begin, end);
    }

    public override bool Equals(object obj)
    {
      if (!(obj is VersionRange v)) return false;
      return Begin == v.Begin && End == v.End;
    }

    public override int GetHashCode()
    {
      // Equal ranges hash equally. A range whose Begin equals End hashes to 0.
      return Begin.GetHashCode() ^ End.GetHashCode();
    }

    public override string ToString()
    {
      return $"{Begin}-{End}";
    }

    bool ExecuteContains(Version target)
    {
      // Both bounds are inclusive: 1.0-2.0 contains 1.0, 1.5 and 2.0, but not 2.0.1.
      return Begin <= target && target <= End;
    }

    public static bool operator ==(VersionRange left, VersionRange right)
    {
      // Two nulls are equal. A null left side and a non-null right side are not.
      if (left is null) return right is null;
      return left.Equals(right);
    }

    public static bool operator !=(VersionRange left, VersionRange right)
    {
      return !(left == right);
    }
  }
}
