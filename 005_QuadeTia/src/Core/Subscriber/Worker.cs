/*
 * Runs a stored action for a published event, then waits twenty seconds before reporting success.
 */
using System;
using System.Threading.Tasks;

namespace QuadeTia.Core.Subscriber
{
    public class Worker : IWorker
    {
        public string FullName { get; set; }
        public Action<PublishEventArgs> Execute { get; set; } = null;

        public Worker()
        {
            FullName = Guid.NewGuid().ToString();
        }

        // Simulated worker
        public virtual async Task<bool> RunWorkerAsync(PublishEventArgs args)
        {
            if (Execute != null)
            {
                Execute(args);
            }
            else
            {
                // When no action is set, a Console.WriteLine action is stored and kept for later
                // calls.
                Execute = (x) =>
                {
                    Console.WriteLine(x);
                };
                Execute(args);
            }
            await Task.Delay(20000);
            return true;
        }
    }
}
