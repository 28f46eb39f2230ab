using System;

using System.Threading.Tasks;
using System.Timers;

namespace QuadeTia.Core.Subscriber
{
    /// <summary>
    /// A IWorker implements the RunWorkerAsync that executes the action in async mode.
    /// </summary>
    public interface IWorker
    {
        /// <summary>
        /// Name that identifies the worker.
        /// </summary>
        string FullName { get; set; }

        /// <summary>
        /// Runs Execute with args without blocking; the bool reports the outcome.
        /// </summary>
        Task<bool> RunWorkerAsync(PublishEventArgs args);
        System.Action<PublishEventArgs> Execute { get; set; }
    }
}
