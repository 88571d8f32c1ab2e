// Stand-in for the TorvoBex application server: required-field categories and their rules.
using System.Linq;
using TorvoBex.DTO.Sys;
using TorvoBex.Service.Sys;

namespace TorvoBexServer.Services
{
    public class RequiredFieldService : IRequiredFieldService
    {
        public RequiredCategoryViewDto GetRequiredCategory(string categoryKey)
        {
            var session = CallContext.RequireSession();
            var category = Store.Data.RequiredCategories.Find(c => c.CategoryKey == categoryKey && c.OrgCode == session.OrgCode);
            if (category == null)
            {
                return null;
            }
            foreach (var field in category.Fields ?? Enumerable.Empty<RequiredFieldViewDto>())
            {
                field.CategoryId = category.CategoryId;
                field.CategoryKey = category.CategoryKey;
                field.CategoryName = category.CategoryName;
                field.OrgCode = category.OrgCode;
                field.OrgName = category.OrgName;
            }
            return category;
        }
    }
}
