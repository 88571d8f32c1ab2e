/*
 * Declares an empty class with no members, so an instance carries no data.
 */
namespace TorvoBex.DTO.Crm
{
    public class DraftCustomerViewDto
    {
    }
}
