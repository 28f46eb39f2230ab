/*
 * Extends IModel with crawl bookkeeping: a URL, added, downloaded and done times, and an integer
 * status.
 */
using System;

namespace QuadeTia.Blogger.Models
{
    public interface ICrawlModel : IModel
    {
        string Url { get; set; }
        DateTime Added { get; set; }
        DateTime? Downloaded { get; set; }
        DateTime? Done { get; set; }
        int Status { get; set; }
    }
}
