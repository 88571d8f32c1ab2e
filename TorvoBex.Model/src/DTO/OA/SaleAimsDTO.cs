/*
 * Carries one sales target record. It names an owner by a nullable UserId and a DeptCode, plus a
 * year, an annual figure, four quarterly and twelve monthly decimal amounts, a remark, a delete
 * flag, and creation, edit and organisation data. Most members take their documentation from the
 * matching SaleAims entity members. UserName and DeptName instead take theirs from UserBasic and
 * Department. Nothing here computes or checks any amount. YearPlan is not derived from the
 * quarters or months, and the quarters are not derived from the months, so whoever fills the
 * object must keep them consistent.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.OA
{
    /// <summary>
    /// Inherits from DtoBase, whose members are added to the ones listed here. UserName and
    /// DeptName are virtual, so a subclass can override them without touching the SaleAims-backed
    /// members.
    /// </summary>
    public class SaleAimsDTO : DtoBase
    {
        /// <summary>
        /// The constructor itself assigns nothing. After construction every plan amount is 0,
        /// AimsClass, YearNo, UserStatus and CreateUserId are 0, and IsDelete is false. The strings
        /// and the nullable ids and dates are null until set. Serializers and mappers that create
        /// an empty instance start from these defaults.
        /// </summary>
        public SaleAimsDTO() { }
        /// <inheritdoc cref="TorvoBex.Model.SaleAims.Id"/>
        public long Id { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.AimsClass"/>
        public int AimsClass { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.UserId"/>
        public int? UserId { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.UserStatus"/>
        public int UserStatus { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.DeptCode"/>
        public string DeptCode { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.CheckTarget"/>
        public string CheckTarget { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.YearNo"/>
        public int YearNo { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.YearPlan"/>
        public decimal YearPlan { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.SeasonOnePlan"/>
        public decimal SeasonOnePlan { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.SeasonTwoPlan"/>
        public decimal SeasonTwoPlan { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.SeasonThreePlan"/>
        public decimal SeasonThreePlan { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.SeasonFourPlan"/>
        public decimal SeasonFourPlan { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.JanPlan"/>
        public decimal JanPlan { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.FebPlan"/>
        public decimal FebPlan { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.MarPlan"/>
        public decimal MarPlan { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.AprPlan"/>
        public decimal AprPlan { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.MayPlan"/>
        public decimal MayPlan { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.JunPlan"/>
        public decimal JunPlan { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.JulPlan"/>
        public decimal JulPlan { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.AugPlan"/>
        public decimal AugPlan { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.SepPlan"/>
        public decimal SepPlan { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.OctPlan"/>
        public decimal OctPlan { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.NovPlan"/>
        public decimal NovPlan { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.DecPlan"/>
        public decimal DecPlan { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.Remark"/>
        public string Remark { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.IsDelete"/>
        public bool IsDelete { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.CreateDate"/>
        public DateTime? CreateDate { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.CreateUserId"/>
        public int CreateUserId { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.CreateUserName"/>
        public string CreateUserName { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.EditDate"/>
        public DateTime? EditDate { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.EditUserId"/>
        public int? EditUserId { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.EditUserName"/>
        public string EditUserName { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.OrgCode"/>
        public string OrgCode { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.SaleAims.OrgName"/>
        public string OrgName { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.UserBasic.UserName"/>
        public virtual string UserName { get; set; }

        /// <inheritdoc cref="TorvoBex.Model.Department.DeptName"/>
        public virtual string DeptName { get; set; }

    }

}
