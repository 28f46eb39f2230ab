namespace QuadeTia.CDN.Core
{
    /// <summary>
    /// Which kind of write a file operation performs.
    /// </summary>
    public enum FileCreateMode
    {
        /// <summary>
        /// Creates a new document and the file.  The file name
        /// has to remain unique. File and File Address has to be 
        /// created at once.
        /// </summary>
        Create,
        /// <summary>
        /// Clones an existing file as a new document.
        /// </summary>
        Clone,
        /// <summary>
        /// Updates an existing file.
        /// </summary>
        Update
    }
}
