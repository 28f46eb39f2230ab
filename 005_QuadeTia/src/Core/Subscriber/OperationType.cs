namespace QuadeTia.Core.Subscriber
{
    /// <summary>
    /// Message type for commands and reports.
    /// </summary>
    public enum OperationType
    {
        /// <summary>
        /// 0–3 are report levels; 4, 5 and 10 are commands.
        /// </summary>
        None=0,
        Information =1,
        Warning=2,
        Error=3,

        Execute=4,
        Return=5,
        Exit=10
    }
}
