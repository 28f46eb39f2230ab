/*
 * Publishes PublishEventArgs and listens for them: Signal and Listen take a cancellation token,
 * RemoteSignal and Ping target a URI, and ArgumentDatabase exposes a list of arguments.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuadeTia.Core.Subscriber
{
    public interface IPublishService
    {
        List<PublishEventArgs> ArgumentDatabase { get; }
     
        PublisherController Subscriber { get;  }

        Task Signal(PublishEventArgs args,System.Threading.CancellationToken cancellationToken);

        Task Listen(Action<PublishEventArgs> work, System.Threading.CancellationToken cancellationToken);

        Task RemoteSignal(string uri, PublishEventArgs args);

        Task<string> Ping(string uri);
    }
}
