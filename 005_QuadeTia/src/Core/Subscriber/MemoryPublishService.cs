/*
 * Provides an in-process publish service. Listen registers a callback under a unique name ending
 * in the default event name. Signal runs every such callback through the PublisherController and
 * then records the arguments in a static, size-capped history shared by all instances.
 * RemoteSignal posts arguments as JSON to a URL, and Ping fetches the text at a URL. Each public
 * method logs failures by message and does not rethrow them.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace QuadeTia.Core.Subscriber
{
    public class MemoryPublishService : IPublishService
    {
        private readonly ILogger<MemoryPublishService> _logger;

        public static string DefaultEventName = "Logger.Listen";

        public static int MaxQueueSize = 1000;

        private static List<PublishEventArgs> database = new List<PublishEventArgs>();

        public List<PublishEventArgs> ArgumentDatabase { get => database; }

        public PublisherController Subscriber { get; } = new PublisherController();
        public MemoryPublishService(ILogger<MemoryPublishService> logger)
        {
            _logger = logger;
        }
      

        void AddArgument(PublishEventArgs args) {
            var reqCount = database.Count();
            // Trimming starts only once the count exceeds MaxQueueSize. Entries whose Started is
            // earlier than that of the (count − MaxQueueSize)-th oldest entry are removed. With
            // 1010 entries and distinct times, the 9 oldest are removed before the new one is
            // added.
            if ( reqCount> MaxQueueSize)
            {
                var cutOff = database.OrderBy(x=>x.Started).Take(reqCount- MaxQueueSize).Max(x=>x.Started);
                database.RemoveAll(x => x.Started < cutOff);
            }
            database.Add(args);
        }

        public async Task Listen( Action<PublishEventArgs> work, CancellationToken cancellationToken)
        {
            try
            {
                // Each listener gets its own name ending in DefaultEventName, which Signal matches.
                this.Subscriber.Hook(Guid.NewGuid() + "." + DefaultEventName, work);
                await Task.CompletedTask;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex.Message);
            }
        }

        public async Task Signal(PublishEventArgs args, CancellationToken cancellationToken)
        {
            try
            {
                _logger.LogInformation($"{DateTime.Now:hh:mm:ss} MemoryPublishService is working.");
                // Matching callbacks run one after another, and each Worker waits 20 seconds after
                // its action. Signal therefore returns, and records the arguments, only after that
                // wait for every matched callback.
                await this.Subscriber.InvokeAsync(DefaultEventName, args);
                lock (database) AddArgument(args);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex.Message);
            }
        }

        public async Task RemoteSignal(string uri, PublishEventArgs args)
        {
            try
            {
                string data = JsonConvert.SerializeObject(args);
                // The POST runs synchronously, so the returned task is already complete.
                using (WebClient client = new WebClient())
                {
                    client.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                    client.UploadString(new Uri(uri), "POST", data);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex.Message);
            }
            await Task.CompletedTask;
        }

        public async Task<string> Ping(string uri)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    await Task.CompletedTask;
                    return client.DownloadString(new Uri(uri));
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex.Message);
            }
            // An empty string means the request failed.
            return "";
        }
    }
}
