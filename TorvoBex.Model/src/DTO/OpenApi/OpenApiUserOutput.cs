/*
 * Defines a flat user profile for the open API, with identity, contact, organisation, department,
 * role and post fields, all as plain values.
 */
namespace TorvoBex.DTO.OpenApi
{
    public class OpenApiUserOutput
    {
        public int UserId { get; set; }
        public string UserCode { get; set; }
        public string UserName { get; set; }
        public string Sex { get; set; }
        public string IDNum { get; set; }
        public string Address { get; set; }
        public string MobileTel { get; set; }
        public string Tel { get; set; }
        public string OrgCode { get; set; }
        public string OrgName { get; set; }
        /// <summary>
        /// RoleNames and PostNames are single strings, so a user with several roles or posts
        /// arrives with them already combined by whoever fills the object.
        /// </summary>
        public string RoleNames { get; set; }
        public string DeptCode { get; set; }
        public string DeptName { get; set; }
        public string PostNames { get; set; }
    }
}
