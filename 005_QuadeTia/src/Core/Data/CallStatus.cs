/*
 * Codes call progress and results; values 71 to 75 name data operations, and End is 100.
 */
namespace QuadeTia.Core.Data
{
    public enum CallStatus
    {        
        NotStarted=0,
        Started=1,
        FoundEntry=2,        
        InProgress=10,        
        Stopped=20,        
        Success=50,
        Error=60,

        Create=71,
        Update=72,
        Delete=73,
        Select=74,
        Paging = 75,

        End=100
    }
}
