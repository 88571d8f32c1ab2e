/*
 * Carries a filter and a sort description as two strings that nothing here interprets.
 */
namespace TorvoBex.DTO
{
    public class PagerParameter
    {
        public string FilterString { get; set; }

        public string SortInfoString { get; set; }
    }
}
