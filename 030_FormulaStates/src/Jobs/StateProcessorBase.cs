using Formula.States.Configuration;
using Formula.States.Data;
using System;
using System.Threading.Tasks;

namespace Formula.States.Jobs;

/// <summary>
/// 스테이트 Job의 프로세서를 나타냅니다.
/// </summary>
/// <typeparam name="TProgress">State Job 진행 정보</typeparam>
/// <typeparam name="TResult">State Job 결과</typeparam>
public abstract class StateProcessorBase<TProgress, TResult>
    : IStateProcessor<TProgress, TResult>
    where TProgress : StateProgress, new()
    where TResult : StateResult, new()
{
    /// <summary>
    /// Job이 완료되었을때 발생하는 이벤트    
    /// </summary>    
    public event Action<object, TResult> Completed;

    /// <summary>
    /// Job의 상태 정보가 바뀔때 발생하는 이벤트    
    /// </summary>    
    public event Action<object, TProgress> ProgressChanged;

    /// <summary>
    /// Job을 식별하기 위한 Id
    /// </summary>    
    public string GameId { get; protected set; }

    /// <summary>
    /// Job 초기화
    /// </summary>    
    protected abstract void Initialize(StateContext context);


    /// <summary>
    /// Job을 실행하기 위한 컨텍스트
    /// </summary>    
    public StateContext Context { get; internal set; }

    #region public method

    /// <summary>
    /// 진행중인 작업을 취소합니다.
    /// </summary>
    /// <remarks>
    /// 이 결과는 즉시 반영 되지 않을 수 있습니다.
    /// 이 메서드가 끝나면 완료 이벤트가 발생해야 합니다.
    /// </remarks>
    /// <param name="force">강제로 종료 여부</param>
    public async Task<bool> CancelAsync(bool force)
    {
        // The core cancel runs first, and a Canceled result is then raised no matter what it
        // returns, so Completed fires even when nothing was cancelled.
        var actioned = await CancelCoreAsync(force).ConfigureAwait(false);
        var result = CreateResult();
        result.SetCanceled();
        OnCompleted(result);
        return actioned;
    }

    /// <summary>
    /// Job이 실행 가능한지 여부를 확인합니다.
    /// 실행이 가능하면 true를 그렇지 않으면 false를 반환해야 합니다.
    /// </summary>
    /// <returns>실행 가능 true, 그 외 false</returns>
    public virtual bool CanExecute() => true;
        
    /// <summary>
    /// Job을 초기화 메서드
    /// </summary>
    public virtual void Initialize(string gameId)
    {
        // An empty string is rejected as well as null, with the same ArgumentNullException.
        if (string.IsNullOrEmpty(gameId))
        {
            throw new ArgumentNullException(nameof(gameId));
        }

        GameId = gameId;
    }
      

    /// <summary>    
    /// 진행중인 작업을 일시정지합니다.
    /// </summary>
    /// <remarks>
    /// 이 결과는 즉시 반영 되지 않을 수 있습니다.
    /// 이 메서드가 끝나면 완료 이벤트가 발생해야 합니다.
    /// </remarks>
    public Task<bool> PauseAsync() => PauseCoreAsync();

    /// <summary>    
    /// 진행중인 작업을 재개합니다.
    /// </summary>
    /// <remarks>
    /// 이 결과는 즉시 반영 되지 않을 수 있습니다.
    /// 이 메서드가 끝나면 완료 이벤트가 발생해야 합니다.
    /// </remarks>
    public Task<bool> ResumeAsync() => ResumeCoreAsync();

    /// <summary>
    /// Job을 시작합니다.    
    /// </summary>
    /// <remarks>
    /// 이 결과는 즉시 반영 되지 않을 수 있습니다.
    /// 이 메서드가 끝나면 완료 이벤트가 발생해야 합니다.
    /// </remarks>
    public Task<bool> StartAsync() => StartCoreAsync();

    /// <summary>
    /// Job이 실행 할 StateContext 설정합니다.
    /// </summary>
    public void SetContext(StateContext context)
    {
        if (context is null) throw new ArgumentNullException(nameof(context));
        // Validation and Initialize both run before Context is assigned, so if either throws, the
        // previous Context stays.
        ValidateContext(context);
        Initialize(context);
        Context = context;
    }

    #endregion

    #region Core Method

    /// <summary>
    /// Job을 취소하는 메서드입니다.
    /// </summary>
    /// <param name="force">강제로 취소 여부</param>
    protected virtual Task<bool> CancelCoreAsync(bool force) => Task.FromResult(false);

    /// <summary>
    /// Job을 일시정지하는 메서드입니다.
    /// </summary>
    protected virtual Task<bool> PauseCoreAsync() => RaiseDefaultCompletedAsync();

    /// <summary>
    /// Job을 재개하는 메서드입니다.
    /// </summary>
    protected virtual Task<bool> ResumeCoreAsync() => RaiseDefaultCompletedAsync();

    /// <summary>
    /// Job을 시작하는 메서드입니다.
    /// </summary>
    protected virtual Task<bool> StartCoreAsync() => RaiseDefaultCompletedAsync();

    #endregion

    #region Event Handling Method

    /// <summary>
    /// Job이 완료된경우 발생시키는 메서드
    /// </summary>    
    protected virtual void OnCompleted(TResult result)
    {
        if (result is null)
        {
            throw new ArgumentNullException(nameof(result));
        }

        Completed?.Invoke(this, result);
    }

    /// <summary>
    /// Job의 진행정보를 발생시키는 메서드
    /// </summary>    
    protected virtual void OnProgressChanged(TProgress stateJobProgress)
    {
        if (stateJobProgress is null)
        {
            throw new ArgumentNullException(nameof(stateJobProgress));
        }

        ProgressChanged?.Invoke(this, stateJobProgress);
    }

    #endregion

    #region Protected Method

    /// <summary>
    /// 기본 Completed 이벤트를 핸들링 합니다.
    /// </summary>
    protected Task<bool> RaiseDefaultCompletedAsync(bool executed = false)
    {
        // The default core methods raise Completed at once with an empty result and report
        // executed as false unless told otherwise.
        OnCompleted(CreateResult());
        return Task.FromResult(executed);
    }

    #endregion

    #region Private Method

    /// <summary>
    /// 새로운 TResult 생성합니다.
    /// </summary>
    private TResult CreateResult()
    {
        // GameId is copied from the processor, so a result made before Initialize(gameId) has a
        // null GameId.
        var result = new TResult();
        result.GameId = GameId;
        result.Error = StateJobError.Empty;
        return result;
    }

    #endregion


    #region 내부 유틸 메서드

    /// <summary>
    /// Context 검사 메서드
    /// </summary>
    protected virtual void ValidateContext(StateContext context)
    {
    }

    #endregion
}
