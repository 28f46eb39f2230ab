/*
 * Holds a search's identifier and query text as two settable strings.
 */
namespace QuadeTia.Core.Data
{
    public class SearchQuery
    {
        
        public string ID { get; set; }
        public string Query { get; set; }

        public SearchQuery()
        {

        }
    }
}
