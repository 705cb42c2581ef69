/*
 * Annotation marked state for GetMarkedState and SetMarkedState; MARKED is 0.
 */
namespace EvvaVan
{
    using System.Runtime.InteropServices;

    [Guid("A7573530-DB44-4703-BCD6-4B9903F8C88B")]
    public enum MarkState
    {
        MARKED,
        UNMARKED
    }
}
