/*
 * Numbers push kinds one to six; End sits at 100.
 */
namespace QuadeTia.Core.Data
{
    public enum PushType
    {
        Google=1,
        Article=2,
        BookLink=3,
        Author=4,
        User=5,
        Book=6,
        End =100
    }
}
