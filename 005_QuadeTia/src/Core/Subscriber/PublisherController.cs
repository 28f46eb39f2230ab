/*
 * Registers named callbacks as Worker objects and invokes them by name suffix through a
 * PublishEvent. The PublishEvent lives in a static field, so every controller shares one registry,
 * and any assignment to EventHooks changes it for all of them.
 */
using System;
using System.Threading.Tasks;

namespace QuadeTia.Core.Subscriber
{
    public class PublisherController
    {
        public delegate void OnHook(string methodName, object sender, PublishEventArgs args);

        public event PublisherController.OnHook OnMessage;
       
        private static PublishEvent events = new PublishEvent();

        public PublishEvent EventHooks { get => events; set => events = value; }

        private string locker = "good";
        public PublisherController()
        {
            OnMessage += new PublisherController.OnHook(MemoryPublisher_OnMessage);
        }
      

        void MemoryPublisher_OnMessage(string methodName, object sender, PublishEventArgs args)
        {
            // Overwrites args.Sender, then starts the invocation on the thread pool without
            // awaiting it.
            args.Sender = sender;
            Task.Run(async ()=> {
                await InvokeAsync(methodName, args);
            });
        }

        public void Hook(string methodName, Action action)
        {

            // The parameterless action is wrapped so it can be stored as an
            // Action<PublishEventArgs>; the arguments are ignored.
            Action<PublishEventArgs> ac =  (k) => {
                action();
            };
            var worker = new Worker
            {
                FullName = methodName,
                Execute = ac
            };

            // The result of Register is ignored, so hooking a name that is already in use keeps
            // the first callback.
            EventHooks.Register(methodName, worker);
        }

        public void Hook(string methodName, Action<PublishEventArgs> action)
        {
            var worker = new Worker
            {
                FullName = methodName,
                Execute = action
            };

            EventHooks.Register(methodName, worker);
        }
        public void UnHook(string methodName)
        {
            EventHooks.UnRegister(methodName);
        }

        public async Task InvokeAsync(string methodName, PublishEventArgs args)
        {
            await EventHooks.InvokeAsync(methodName, args);
        }
        public async Task InvokeAsync(string methodName)
        {
            // The constructor sets Sender to "Working..." and Payload to the current time. The
            // initializer then replaces Sender with methodName.
            var args = new PublishEventArgs("Working...", DateTime.Now) { Sender = methodName };
            await InvokeAsync(methodName, args);
        }
    }
}
