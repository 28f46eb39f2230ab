/*
 * Copy progress states, each a power of two except NotStarted at zero, plus OnProgress, the
 * handler signature for progress events.
 */
using QuadeTia.Core.IO.Models;

namespace QuadeTia.Core.IO
{
    public enum ProgressStatus
    {        
        NotStarted = 0,
        Loaded = 1,
        Planned = 2,
        DirectoryRecreated = 4,
        CopyStarted = 8,
        CopyError = 16,
        CopyStopped = 32,
        CopyResumed = 64,
        CopyDone = 256
    }
   


    public delegate void OnProgress(object sender, ProgressEventArgs args);
}
