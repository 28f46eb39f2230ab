/*
 * Keeps an ordered list of workers keyed by name and runs them for an event: either all of them,
 * or only those whose names end with a given suffix. Registration refuses a name that is already
 * present. Invocation awaits workers one at a time; if a worker throws, the exception is written
 * to debug output and the loop moves on to the next worker.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace QuadeTia.Core.Subscriber
{
    public class PublishEvent
    {
        public List<IWorker> EventQueue { get; set; } = new List<IWorker>();
        
        public PublishEvent()
        {
        }

        public bool IsRegistered(string operation)
        {
            // Name matching here is exact and case-sensitive, unlike the suffix match in the
            // second InvokeAsync.
            return EventQueue.Where(x => x.FullName == operation).Any();
        }

        public bool UnRegister(string operation)
       {
        
            var worker = EventQueue.Where(x => x.FullName == operation).FirstOrDefault();
            if (worker != null)
            {
                EventQueue.Remove(worker);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Duplicates are checked only against the operation string. The worker is added as given,
        /// whatever its FullName is.
        /// </summary>
        public bool Register(string operation, IWorker work)
        {
            if (!IsRegistered(operation))
            {
                 EventQueue.Add(work);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Call this for broadcasting event
        /// </summary>
        public async Task InvokeAsync(PublishEventArgs args)
        {
            // Iterating over a copy lets a worker register or unregister others without breaking
            // the loop.
            foreach (var work in EventQueue.ToList())
            {
                try
                {
                    await work.RunWorkerAsync(args);
                }
                catch (Exception cx)
                {                   
                    Debug.WriteLine("Cant execute the method. Reason: " + cx.Message);
                }            
            }
        }

        /// <summary>
        /// Call this for exclusive event invokation
        /// </summary>
        public async Task InvokeAsync(string operationSuffix, PublishEventArgs args)
        {
            // A null suffix becomes empty and so matches every worker. Matching ignores case, so
            // "logger.listen" selects "abc.Logger.Listen".
            operationSuffix = operationSuffix ?? "";
            foreach (var work in EventQueue.ToList())
            {
                try
                {
                    if (work.FullName.ToLower().EndsWith(operationSuffix.ToLower()))
                    {
                        await work.RunWorkerAsync(args);
                    }
                }
                catch (Exception cx)
                {
                    Debug.WriteLine("Cant execute the method. Reason: " + cx.Message);
                }
            }
        }
    }
}
