/*
 * Query and edit helpers for a StateJobQueue whose entries expose a WorkableJob. Jobs are located
 * by JobId or by status, and lookups return the first match in queue order. Positional inserts are
 * handed to the queue's own methods. All methods except TryRemove throw on a null queue.
 */
using Formula.States.Channels;
using Formula.States.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Formula.States.Jobs;

/// <summary>
/// StateJobQueue 유틸 매서드
/// </summary>
internal static class StateJobQueueExtensions
{
    /// <summary>
    /// Queue 첫번째 자리에 추가
    /// </summary>
    internal static void AddFirst(this StateJobQueue queue, IWorkableJob workableJob)
    {
        if (queue is null) throw new ArgumentNullException(nameof(queue));
        if (workableJob is null) throw new ArgumentNullException(nameof(workableJob));

        queue.AddFirst(workableJob);
    }

    /// <summary>
    /// Queue 마지막 자리에 추가
    /// </summary>
    internal static void AddLast(this StateJobQueue queue, IWorkableJob workableJob)
    {
        if (queue is null) throw new ArgumentNullException(nameof(queue));
        if (workableJob is null) throw new ArgumentNullException(nameof(workableJob));

        queue.AddLast(workableJob);
    }

    /// <summary>
    /// 포함 검사
    /// </summary>
    internal static bool Contains(this StateJobQueue queue, string jobId)
    {
        if (queue is null) throw new ArgumentNullException(nameof(queue));
        // Compares JobId on each entry; an empty queue gives false.
        return queue.Any(x => x.WorkableJob.JobId == jobId);
    }

    /// <summary>
    /// 모든 항목 리턴
    /// </summary>
    internal static IEnumerable<IWorkableJob> GetAll(this StateJobQueue queue)
    {
        if (queue is null) throw new ArgumentNullException(nameof(queue));
        // Select is deferred, so the result reflects the queue's contents when it is enumerated,
        // not when GetAll was called.
        return queue.Select(x => x.WorkableJob);
    }

    /// <summary>
    /// 항목 제거
    /// </summary>
    internal static void Remove(this StateJobQueue queue, string jobId)
    {
        if (queue is null) throw new ArgumentNullException(nameof(queue));
        queue.Remove(jobId);
    }

    /// <summary>
    /// 모든 항목 제거
    /// </summary>
    internal static IEnumerable<IWorkableJob> RemoveAll(this StateJobQueue queue)
    {
        if (queue is null) throw new ArgumentNullException(nameof(queue));
        // ToList takes a snapshot before Clear. Without it, the deferred GetAll sequence would
        // enumerate the already emptied queue and return nothing.
        var jobs = queue.GetAll().ToList();
        queue.Clear();
        return jobs;
    }

    /// <summary>
    /// 참여 대기중인 작업 반환
    /// </summary>
    internal static IWorkableJob TakePendingJob(this StateJobQueue queue)
    {
        if (queue is null) throw new ArgumentNullException(nameof(queue));
        // Returns the first entry in queue order whose status is Pending, or null if there is
        // none. FirstOrDefault does not remove the entry from the queue.
        return queue.FirstOrDefault(x => x.WorkableJob.CurrentStatus.IsPending())?.WorkableJob;
    }

    /// <summary>
    /// 지정된 아이디의 Job 검색
    /// </summary>
    internal static IWorkableJob GetJob(this StateJobQueue queue, string jobId)
    {
        if (queue is null) throw new ArgumentNullException(nameof(queue));
        return queue.FirstOrDefault(x => x.WorkableJob.JobId == jobId)?.WorkableJob;
    }

    /// <summary>
    /// 현재 작업중(완료되지 않은 상태)인 JOB 이전에 해당 JOB을 삽입
    /// </summary>
    internal static void SwapPreviousWorkableJob(this StateJobQueue queue, IWorkableJob job)
    {
        if (queue is null) throw new ArgumentNullException(nameof(queue));
        if (job is null) throw new ArgumentNullException(nameof(job));

        // Example: the queue holds A (Succeed), B (Working), C (Pending) and D, and job is D.
        // Where drops A, TakeWhile keeps B and C until it reaches D, and LastOrDefault picks C. If
        // job is the first unfinished entry, nothing is picked.
        var indexJob = queue.Where(x => !x.WorkableJob.CurrentStatus.IsCompleted())
            .TakeWhile(x => x.WorkableJob.JobId != job.JobId)
            .LastOrDefault();

        // When no anchor entry is found, the queue is left unchanged.
        if (indexJob != null)
        {
            queue.InsertAt(indexJob, job);
        }
    }

    /// <summary>
    /// 큐에서 jobId에 해당하는 워크 removeJob 제거 한다.
    /// </summary>
    internal static bool TryRemove(this StateJobQueue queue, string jobId, out IWorkableJob job)
    {
        // Any exception during lookup or removal, including a null queue, is swallowed and
        // reported as false.
        try
        {
            var indexJob = queue.FirstOrDefault(x => x.WorkableJob.JobId == jobId);
            job = indexJob?.WorkableJob;

            if (job is not null)
            {
                // Removes by the job object just found rather than by jobId.
                queue.Remove(job);
                return true;
            }
        }
        catch (Exception)
        {
            // ignored
        }

        // Resets the out value so every failure path, including an exception after job was
        // assigned, returns null.
        job = null;

        return false;
    }
}
