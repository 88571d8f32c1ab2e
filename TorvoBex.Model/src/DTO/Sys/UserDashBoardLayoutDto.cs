/*
 * Stores one user's dashboard layout as a JSON string, together with creation and last-edit times.
 */
using System;
using System.ComponentModel.DataAnnotations;


namespace TorvoBex.DTO.Sys
{

    /// <summary>
    /// Layout is Required and capped at 8000 characters, so an empty or longer layout fails
    /// validation. EditDate stays null until the layout is edited.
    /// </summary>
    public class UserDashBoardLayoutDto
    {
        /// <summary>
        /// 用户 
        /// </summary>
        [Display(Name = "用户")]
        public int UserId { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.UserDashBoardLayout.Layout"/>
        [Required]
        [Display(Name = "布局json")]
        [StringLength(8000)]
        public string Layout { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.UserDashBoardLayout.CreateDate"/>
        [Display(Name = "创建日期")]
        public DateTime CreateDate { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.UserDashBoardLayout.EditDate"/>
        [Display(Name = "最后编辑时间")]
        public DateTime? EditDate { set; get; }

    }

}
