/*
 * Holds a reminder row for an intent customer. It has the reminder content, an int Status whose
 * Display text lists 0 as new, 1 as sent successfully and 2 as send failed, an optional
 * SendedDate, the creation date and a remark. It also holds the customer's id, number and name.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.Sys
{
   
   /// <summary>
   /// Only CustomerNo (40 characters) and CustomerName (200) carry length limits, and no member is
   /// Required. Status is a plain int, and this class does not link it to SendedDate or restrict it
   /// to the three listed values.
   /// </summary>
   public class CustomerWeiXinRemindDto
    {
        /// <summary>
        /// 微信提醒Id 
        /// </summary>
        [Display(Name = "提醒Id")]
        public long RemindId { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.CustomerWeiXinRemind.RemindContent"/>
        [Display(Name = "提醒名称")]
        public string RemindContent { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.CustomerWeiXinRemind.Status"/>
        [Display(Name = "状态 0 新提醒 1 发送成功 2发送失败")]
        public int Status { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.CustomerWeiXinRemind.SendedDate"/>
        [Display(Name = "已发送时间")]
        public DateTime? SendedDate { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.CustomerWeiXinRemind.CreateDate"/>
        [Display(Name = "创建日期")]
        public DateTime CreateDate { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.CustomerWeiXinRemind.Remark"/>
        [Display(Name = "备注")]
        public string Remark { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.CustomerWeiXinRemind.IntentCustomerId"/>
        [Display(Name = "意向客户Id")]
        public long IntentCustomerId { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.CustomerWeiXinRemind.CustomerNo"/>
        [StringLength(40)]
        [Display(Name = "客户编码")]
        public string CustomerNo { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.CustomerWeiXinRemind.CustomerName"/>
        [StringLength(200)]
        [Display(Name = "客户姓名")]
        public string CustomerName { set; get; }


    }

}
