/*
 * Checks the publish and subscribe layer. On MemoryPublishService, Listen registers a handler,
 * Signal runs it and records the arguments, RemoteSignal posts them as JSON, and Ping returns the
 * reply text. PublisherController's Hook, InvokeAsync and UnHook manage named actions. xUnit
 * builds a new class instance for each test, so each test gets its own service.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging.Abstractions;
using Newtonsoft.Json.Linq;
using QuadeTia.Core.Subscriber;
using Xunit;

namespace Tests.QuadeTia
{
    public class PublishTests
    {
        /// <summary>
        /// NullLogger discards everything, so the tests need no logging setup.
        /// </summary>
        private readonly MemoryPublishService service = new MemoryPublishService(NullLogger<MemoryPublishService>.Instance);

        /// <summary>
        /// Takes 20 seconds: the worker waits that long after each run.
        /// </summary>
        [Fact]
        public async Task SignalRunsTheListenerAndRecordsTheArguments()
        {
            PublishEventArgs seen = null;
            // Listen is awaited so the handler is registered before Signal runs.
            await service.Listen(x => seen = x, CancellationToken.None);
            var args = new PublishEventArgs(this, "payload");

            // Because Signal is awaited, the handler has run and seen is set by the time the
            // asserts execute.
            await service.Signal(args, CancellationToken.None);

            Assert.Same(args, seen);
            Assert.Contains(args, service.ArgumentDatabase);

            Action<PublishEventArgs> second = x => { };
            await service.Listen(second, CancellationToken.None);
            // Listen with no event name queues the handler under a full name ending in
            // DefaultEventName.
            Assert.Contains(service.Subscriber.EventHooks.EventQueue, w => w.Execute == second && w.FullName.EndsWith(MemoryPublishService.DefaultEventName));
        }

        [Fact]
        public async Task RemoteSignalPostsJsonAndPingReadsTheAnswer()
        {
            var args = new PublishEventArgs("sender", "payload") { Message = "hello" };
            using (var server = new LocalServer("alive"))
            {
                await service.RemoteSignal(server.Url, args);
                // Single throws unless exactly one request body arrived.
                var posted = JObject.Parse(server.Bodies.Single());
                // The posted JSON uses the member names ID and Message.
                Assert.Equal(args.ID, (string)posted["ID"]);
                Assert.Equal("hello", (string)posted["Message"]);
                Assert.Equal("alive", await service.Ping(server.Url));
            }

            // FreePort returns a port with no listener. RemoteSignal must then return without
            // throwing, and Ping must give "".
            var closed = "http://127.0.0.1:" + LocalServer.FreePort() + "/";
            await service.RemoteSignal(closed, args);
            Assert.Equal("", await service.Ping(closed));
        }

        [Fact]
        public void HookedActionsRunOnInvokeUntilUnhooked()
        {
            var controller = new PublisherController();
            var name = "Tests." + Guid.NewGuid();
            int first = 0, second = 0;
            // Two actions are hooked under one name. After InvokeAsync, first is 1 and second is
            // 0, so only the first action ran.
            controller.Hook(name, () => first++);
            controller.Hook(name, () => second++);

            // The action runs before the worker's 20-second wait, so the task is not awaited.
            var pending = controller.InvokeAsync(name);
            Assert.Equal(1, first);
            Assert.Equal(0, second);

            // After UnHook the name is no longer registered, and a second InvokeAsync leaves first
            // at 1.
            controller.UnHook(name);
            Assert.False(controller.EventHooks.IsRegistered(name));
            pending = controller.InvokeAsync(name);
            Assert.Equal(1, first);
        }
    }
}
