/*
 * Carries the data for one published event: a new GUID string as ID, the sender, an optional
 * payload, the operation type, and the creation time in Started, which MemoryPublishService uses
 * to trim its history.
 */
using System;
using System.Security;

namespace QuadeTia.Core.Subscriber
{   
    public class PublishEventArgs: EventArgs
    {
        public string ID { get; set; } = Guid.NewGuid().ToString();
        public object Payload { get; set; }
        public object Sender { get; set; }
        public OperationType Operation { get; set; } = OperationType.Execute;
        
        /// <summary>
        /// Set when the object is created, not when it is signalled.
        /// </summary>
        public DateTime Started { get; set; } = DateTime.Now;
        public bool Handled { get; set; } = false;

        public string Message { get; set; } = "Execute Call";
        

        public PublishEventArgs()
        {
        }

        /// <summary>
        /// Send-object-to-event action
        /// </summary>
        public PublishEventArgs(object sender)
        {
            Sender = sender;
        }

        /// <summary>
        /// Send-object-to-event action
        /// </summary>
        public PublishEventArgs(object sender, object result)
        {
            Sender = sender;
            Payload = result;
        }
    }
}
