/*
 * Organization entity holding only its code and name.
 */
using System;

namespace TorvoBex.Model.Sys
{
    /// <summary>
    /// 机构
    /// </summary>
    [Serializable]
    public class Organization : EntityBase
    {
        public string OrgCode { get; set; }

        public string OrgName { get; set; }
    }
}
