/*
 * Priority queue of jobs wrapped in IndexedJob with a long index. The insert methods here first
 * remove any entry with the same job id, then give the job an index one below the first enumerated
 * entry (AddFirst) or one above the last (AddLast); InsertAt moves entries behind a given job.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataStructures;
using Formula.States.Jobs;

namespace Formula.States.Channels
{
    internal class StateJobQueue : ConcurrentPriorityQueue<IndexedJob>
    {
        private const long DefaultIndex = 0;

        /// <summary>
        /// Monitor locks are reentrant, so nested calls such as AddRange into AddLast or AddFirst
        /// into Remove run under this same lock without deadlock.
        /// </summary>
        private readonly object _lock = new object();

        public void AddFirst(IWorkableJob job)
        {
            if (job == null) throw new ArgumentNullException(nameof(job));
            lock (_lock)
            {
                Remove(job.JobId);

                // Example: a first entry with index 3 gives 2; an empty queue gives 0 - 1 = -1.
                var lessIndex = (this.FirstOrDefault()?.Index ?? DefaultIndex) - 1;
                Add(new IndexedJob(job, lessIndex));
            }
        }

        public void InsertAt(IndexedJob atIndexedJob, IWorkableJob job)
        {
            if (atIndexedJob == null) throw new ArgumentNullException(nameof(atIndexedJob));
            if (job == null) throw new ArgumentNullException(nameof(job));
            lock (_lock)
            {
                // The job must be queued before the others move; the filter below excludes it, so
                // it keeps its index.
                if (!Contains(job.JobId))
                    AddLast(job);
                var indexedJobs = this.Where(x => atIndexedJob.CompareTo(x) >= 0 && x.WorkableJob.JobId != job.JobId)
                    .ToList();

                // Removing and re-adding through AddLast gives each matched entry a new index
                // above the current last, placing them after job in their enumeration order.
                RemoveRange(indexedJobs);
                AddRange(indexedJobs.Select(x => x.WorkableJob));
            }
        }

        public void AddLast(IWorkableJob job)
        {
            if (job == null) throw new ArgumentNullException(nameof(job));
            lock (_lock)
            {
                Remove(job.JobId);
                // On an empty queue the null-conditional sum is null, so the index is 0; a last
                // index of 5 gives 6.
                Add(new IndexedJob(job, (this.LastOrDefault()?.Index + 1) ?? DefaultIndex));
            }
        }

        public void Remove(IWorkableJob job)
        {
            if (job == null) throw new ArgumentNullException(nameof(job));
            lock (_lock)
            {
                var indexedJob = this.FirstOrDefault(x => x.WorkableJob.JobId == job.JobId);
                if (indexedJob != null)
                    Remove(indexedJob);
            }
        }

        /// <summary>
        /// AddFirst and AddLast call this, so a job whose JobId is null or empty makes them throw
        /// ArgumentNullException; an unknown id is a no-op.
        /// </summary>
        public void Remove(string jobId)
        {
            if (string.IsNullOrEmpty(jobId)) throw new ArgumentNullException(nameof(jobId));
            lock (_lock)
            {
                var indexedJob = this.FirstOrDefault(x => x.WorkableJob.JobId == jobId);
                if (indexedJob != null)
                    Remove(indexedJob);
            }
        }

        private void AddRange(IEnumerable<IWorkableJob> workableJobs)
        {
            if (workableJobs == null) throw new ArgumentNullException(nameof(workableJobs));
            lock (_lock)
            {
                foreach (var workableJob in workableJobs)
                {
                    AddLast(workableJob);
                }
            }
        }

        private void RemoveRange(IEnumerable<IndexedJob> indexedJobs)
        {
            if (indexedJobs == null) throw new ArgumentNullException(nameof(indexedJobs));
            lock (_lock)
            {
                foreach (var indexedJob in indexedJobs)
                {
                    Remove(indexedJob);
                }
            }
        }

        /// <summary>
        /// Not locked itself; it is only called inside InsertAt's lock.
        /// </summary>
        private bool Contains(string jobId)
        {
            return this.Any(x => x.WorkableJob.JobId == jobId);
        }
    }
}
