/*
 * Carries a single settable name and nothing else.
 */
namespace Intel.Security.Erm.Common.ResourceDirectory
{
    public class SearchFilter
    {
        public string Name { get; set; }
    }
}
