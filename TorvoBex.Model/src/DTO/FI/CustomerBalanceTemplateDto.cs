/*
 * Carries one customer balance template: its name, remark, active flag, creator and editor stamps,
 * owning organisation and a collection of detail rows. DataAnnotations attributes set the limits a
 * validator checks, such as Required plus StringLength maximums of 128 for the name and 256 for
 * the remark, and Display supplies each field's label. The constructor seeds Remark and the
 * details property builds its collection on demand, so a freshly constructed object returns a
 * non-null Remark and a non-null detail collection.
 */
using System;
using System.ComponentModel.DataAnnotations;
using TorvoBex.Model;

namespace TorvoBex.DTO.FI
{
    public class CustomerBalanceTemplateDto
    {
        public CustomerBalanceTemplateDto()
        {
            // Starts Remark as an empty string rather than null, while the other strings, such as
            // TemplateName, OrgCode and CreateUserName, stay null until assigned.
            this.Remark = "";
        }
        /// <summary>
        /// 模板ID
        /// </summary>
        [Display(Name = "模板ID")]
        public long TemplateId { get; set; }

        /// <summary>
        /// 模板名称
        /// </summary>
        [Display(Name = "模版名称")]
        [Required]
        [StringLength(128)]
        public string TemplateName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [Display(Name = "备注")]
        [Required]
        [StringLength(256)]
        public string Remark { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        [Display(Name = "是否启用")]
        public bool IsActive { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        [Display(Name = "创建日期")]
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 创建人ID
        /// </summary>
        [Display(Name = "创建人ID")]
        public int CreateUserId { get; set; }

        /// <summary>
        /// 创建人名称
        /// </summary>
        [Display(Name = "创建人名称")]
        [Required]
        [StringLength(64)]
        public string CreateUserName { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        [Display(Name = "修改日期")]
        public DateTime? EditDate { get; set; }

        /// <summary>
        /// 修改人ID
        /// </summary>
        [Display(Name = "修改人ID")]
        public int? EditUserId { get; set; }

        /// <summary>
        /// 修改人名称
        /// </summary>
        [Display(Name = "修改人名称")]
        [StringLength(64)]
        public string EditUserName { get; set; }

        /// <summary>
        /// 组织代码
        /// </summary>
        [Display(Name = "组织代码")]
        [Required]
        [StringLength(128)]
        public string OrgCode { get; set; }

        /// <summary>
        /// 组织名称
        /// </summary>
        [Display(Name = "组织名称")]
        [Required]
        [StringLength(128)]
        public string OrgName { get; set; }

        /// <summary>
        /// Backing field stays null until the getter first runs, so no collection is built for a
        /// template whose details are never read.
        /// </summary>
        private EntityCollection<CustomerBalanceTemplateDetailDto> _customerBalanceTemplateDetails = null;

        /// <summary>
        /// 客户结算模板明细
        /// </summary>
        public virtual EntityCollection<CustomerBalanceTemplateDetailDto> CustomerBalanceTemplateDetails
        {
            get
            {
                // Creates an empty collection on first read. If the setter later stores null, the
                // next read replaces it with a new empty collection, so this property never hands
                // null to a caller.
                if (_customerBalanceTemplateDetails == null)
                {
                    _customerBalanceTemplateDetails = new EntityCollection<CustomerBalanceTemplateDetailDto>();
                }
                return _customerBalanceTemplateDetails;
            }
            set { _customerBalanceTemplateDetails = value; }
        }
    }
}
