using System;


namespace Formula.Updaters.Data;

/// <summary>
///     Update Progress 정보를 보관하는 용도의 클래스
/// </summary>
public class UpdateProgressInfo
{
    #region Constructor
    
    /// <summary>
    /// A double, so the count and size products below are computed in floating point and cannot
    /// overflow ulong or uint.
    /// </summary>
    private const double ProgressRate = 100;

    /// <summary>
    /// Every figure defaults to zero, and each percentage method returns 0 when its divisor is
    /// zero.
    /// </summary>
    public UpdateProgressInfo(ulong totalDownloadSize = 0, uint totalFileCount = 0, ulong firstLevelDownloadSize = 0,
        uint firstLevelFileCount = 0, ulong currentDownloadSize = 0, uint currentFileCount = 0, ulong totalUpdateSize = 0,
        ulong currentUpdateSize = 0, TinyUpdateMode updateMode = TinyUpdateMode.Sequential)
    {
        TotalFileCount = totalFileCount;
        TotalDownloadSize = totalDownloadSize;
        FirstLevelDownloadSize = firstLevelDownloadSize;
        FirstLevelFileCount = firstLevelFileCount;
        CurrentDownloadSize = currentDownloadSize;
        CurrentFileCount = currentFileCount;
        TotalUpdateSize = totalUpdateSize;
        CurrentUpdateSize = currentUpdateSize;
        UpdateMode = updateMode;
    }

    #endregion

    #region Properties
    /// <summary>
    ///     다운로드해야 할 총 사이즈
    /// </summary>
    public ulong TotalDownloadSize { get; }

    /// <summary>
    ///     다운로드해야 할 총 파일 수
    /// </summary>
    public uint TotalFileCount { get; }

    /// <summary>
    ///     1레벨 다운로드 사이즈
    /// </summary>
    public ulong FirstLevelDownloadSize { get; }

    /// <summary>
    ///     1레벨 다운로드 총 파일 횟수
    /// </summary>
    public uint FirstLevelFileCount { get; }

    /// <summary>
    ///     현재까지 다운로드 받은 사이즈
    /// </summary>
    public ulong CurrentDownloadSize { get; }

    /// <summary>
    ///     현재 다운로드한 파일 횟수
    /// </summary>
    public uint CurrentFileCount { get; }

    /// <summary>
    ///     업데이트할 총 사이즈
    /// </summary>
    public ulong TotalUpdateSize { get; }

    /// <summary>
    ///     현재까지 업데이트 완료한 사이즈
    /// </summary>
    public ulong CurrentUpdateSize { get; }

    /// <summary>
    ///     업데이트 중인 타입
    /// </summary>
    public TinyUpdateMode UpdateMode { get; }

    /// <summary>
    ///     현재 다운로드한 총 사이즈 (1레벨 제외한 값)
    /// </summary>
    public ulong CurrentDownloadSizeExceptFirstLevel
    {
        get
        {
            // This guard keeps the subtraction below from underflowing the unsigned value.
            if (!IsFirstLevelDownloadCompleted())
            {
                // 1레벨 다운로드를 하지 않았으면 0
                return 0;
            }
            return CurrentDownloadSize - FirstLevelDownloadSize;
        }
    }

    /// <summary>
    ///     다운로드 받아야 할 총 사이즈 (1레벨 제외한 값)
    /// </summary>
    public ulong TotalDownloadSizeExceptFirstLevel
    {
        get
        {
            if (TotalDownloadSize < FirstLevelDownloadSize)
            {
                // 계산되기 전에 델리게이트가 먼저 호출되어 The value of 'TotalDownloadSize' cannot be less than zero 예외 발생 (Unsigned 이므로)
                return 0;
            }
            
            return TotalDownloadSize - FirstLevelDownloadSize;
        }
    }

    /// <summary>
    ///     현재까지 1레벨 제외한 파일 다운로드 횟수
    /// </summary>
    public uint CurrentFileCountExceptFirstLevel
    {
        get
        {
            // Returns 0 instead of letting the uint subtraction wrap to a huge value.
            if (CurrentFileCount < FirstLevelFileCount)
            {
                return 0;
            }
            
            return CurrentFileCount - FirstLevelFileCount;
        }
    }

    /// <summary>
    ///     다운로드 받아야 할 총 파일 횟수 (1레벨 제외한 값)
    /// </summary>
    public uint TotalFileCountExceptFirstLevel
    {
        get
        {
            // Same unsigned underflow guard as above.
            if (TotalFileCount < FirstLevelFileCount)
            {
                return 0;
            }
            
            return TotalFileCount - FirstLevelFileCount;
        }
    }

    #endregion
    #region Method

    /// <summary>
    ///     파일 머지 비율을 구한다.
    /// </summary>
    public double GetTotalFileMergeProgress()
    {
        if (TotalFileCount != 0)
        {
            // Truncates down. For example, 7 of 9 files gives 77.77…, reported as 77.
            return Math.Floor(CurrentFileCount * ProgressRate / TotalFileCount);
        }
        return 0;
    }
    /// <summary>
    ///     전체 다운로드 비율을 구한다.
    /// </summary>
    public double GetTotalDownloadProgress()
    {
        if (TotalDownloadSize != 0)
        {
            // For example, 250 of 1000 bytes gives 25.
            return Math.Floor(CurrentDownloadSize * ProgressRate / TotalDownloadSize);
        }
        return 0;
    }
    
    /// <summary>
    ///     패치 비율을 구한다.
    /// </summary>
    public double GetUpdateProgress()
    {
        if (TotalUpdateSize != 0)
        {
            return Math.Floor(CurrentUpdateSize * ProgressRate / TotalUpdateSize);
        }
        return 0;
    }

    /// <summary>
    ///     1레벨 다운로드 비율을 구한다.
    /// </summary>
    public double GetFirstLevelDownloadProgress()
    {
        if (FirstLevelDownloadSize != 0)
        {
            // The current size is divided without subtracting anything, so the result passes 100
            // once the download goes beyond the first level.
            return Math.Floor(CurrentDownloadSize * ProgressRate / FirstLevelDownloadSize);
        }
        return 0;
    }
    
    /// <summary>
    ///     1레벨 파일 머지 비율을 구한다.
    /// </summary>
    public double GetFirstLevelFileMergeProgress()
    {
        if (FirstLevelFileCount != 0)
        {
            // Like the first-level download, this is not capped at 100.
            return Math.Floor(CurrentFileCount * ProgressRate / FirstLevelFileCount);
        }
        return 0;
    }

    /// <summary>
    ///     나머지 다운로드 비율을 구한다.
    /// </summary>
    public double GetRemainingDownloadProgress()
    {
        if (TotalDownloadSizeExceptFirstLevel > 0)
        {
            // For example, total 1000, first level 200 and current 450 give 250/800, which is
            // 31.25, reported as 31. The result is 0 until the first level completes.
            return Math.Floor(CurrentDownloadSizeExceptFirstLevel * ProgressRate / TotalDownloadSizeExceptFirstLevel);
        }
        return 0;
    }
    
    /// <summary>
    ///     나머지 파일 머지 비율을 구한다.
    /// </summary>
    public double GetRemainingFileMergeProgress()
    {
        if (TotalFileCountExceptFirstLevel > 0)
        {
            return Math.Floor(CurrentFileCountExceptFirstLevel * ProgressRate / TotalFileCountExceptFirstLevel);
        }
        return 0;
    }
    
    /// <summary>
    ///     1레벨 다운로드 되었는지 확인한다.
    /// </summary>
    public bool IsFirstLevelDownloadCompleted()
    {
        // 1레벨 다운로드 경우 사이즈가 1레벨 다운로드 사이즈보다 큰지 확인
        return CurrentDownloadSize >= FirstLevelDownloadSize;
    }

    /// <summary>
    ///     전체 다운로드 되었는지 확인한다.
    /// </summary>
    public bool IsRemainingLevelDownloadCompleted()
    {
        // True when both sides are 0, for example before the totals are known.
        return CurrentDownloadSizeExceptFirstLevel >= TotalDownloadSizeExceptFirstLevel;
    }

    #endregion
}
