/*
 * Lists file states numbered one to nine, so zero matches no member.
 */
namespace QuadeTia.CDN.Core
{
    public enum FileStatus
    {
        New =1,
        Draft = 2,
        Active = 3,
        Posted = 4,
        Pending = 5,
        Visited = 6,
        Rejected = 7,
        Approved = 8,
        Deleted = 9
    }
}
