using System;

namespace QuadeTia.Core.IO.Models
{
    /// <summary>
    /// Carried by OnProgress to report the progress of a copy.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
    }
}
