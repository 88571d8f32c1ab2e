/*
 * Describes one customer-sea category with its name, an in-use flag, audit fields and the users
 * attached to it. It also exposes those users' names as one comma-separated string.
 */
using TorvoBex.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;


namespace TorvoBex.DTO.Base
{
    public class CustomerSeaClassDto : EntityBase
    {
        /// <summary>
        /// Starting CreateUser as an empty string lets the Required check pass when no creator is
        /// given, because the attribute here allows empty strings but not null.
        /// </summary>
        public CustomerSeaClassDto()
        {
            CreateUser = "";
        }

        /// <summary>
        /// Key marks SeaClassId as the record's identifier.
        /// </summary>
        [Display(Name = "编号")]
        [Key]
        public int SeaClassId { get; set; }
        [Required(AllowEmptyStrings = true)]
        [Display(Name = "公海池分类名称")]
        public string SeaClassName { get; set; }
        public bool InUse { get; set; }
        [Display(Name = "创建日期")]
        public DateTime CreateDate { get; set; }
        [Display(Name = "创建人Id")]
        public int CreateUserId { get; set; }
        [Required(AllowEmptyStrings = true)]
        [Display(Name = "创建人")]
        public string CreateUser { get; set; }
        [Display(Name = "修改日期")]
        public DateTime? EditDate { get; set; }
        [Display(Name = "修改人Id")]
        public int? EditUserId { get; set; }
        [Display(Name = "修改人")]
        public string EditUser { get; set; }
        [Display(Name = "备注")]
        public string Remark { get; set; }
        public virtual ICollection<User> Users { get; set; }
        /// <summary>
        /// Joins each attached user's UserName with commas, e.g. users "a" and "b" give "a,b". It
        /// returns an empty string when Users is null, and also when the collection is empty.
        /// </summary>
        public virtual string UserNames
        {
            get
            {
                if (Users != null)
                {
                    return String.Join(",", Users.Select(a => a.UserName).ToList());
                }
                else
                {
                    return string.Empty;
                }

            }
        }
    }
}
