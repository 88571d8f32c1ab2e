using System;

namespace TorvoBex.DTO.OpenApi
{
    /// <summary>
    /// 供应资料扩展输出
    /// </summary>
    public class OpenApiSupplyOutput
    {


        /// <summary>
        /// 供应商ID
        /// </summary>
        public long SupplyId { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.Supply.SupplyCode"/>
        public string SupplyCode { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.Supply.SupplyClassCode"/>
        public string SupplyClassCode { set; get; }

        /// <summary>
        /// 供应类别名称
        /// </summary>
        public string SupplyClassName { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.Supply.SupplyName"/>
        public string SupplyName { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.Supply.Help"/>
        public string Help { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.Supply.Address"/>
        public string Address { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.Supply.PostCode"/>
        public string PostCode { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.Supply.Phone"/>
        public string Phone { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.Supply.Fax"/>
        public string Fax { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.Supply.Email"/>
        public string Email { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.Supply.HeadPerson"/>
        public string HeadPerson { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.Supply.HeadPersonPhone"/>
        public string HeadPersonPhone { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.Supply.LinkPerson"/>
        public string LinkPerson { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.Supply.LinkPersonPhone"/>
        public string LinkPersonPhone { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.Supply.Remark"/>
        public string Remark { set; get; }


        /// <inheritdoc cref="TorvoBex.Model.Supply.CreateDate"/>
        public DateTime CreateDate { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.Supply.OrgCode"/>
        public string OrgCode { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.Supply.OrgName"/>
        public string OrgName { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.Supply.BankAccount"/>
        public string BankAccount { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.Supply.BankUserName"/>
        public string BankUserName { set; get; }

        /// <inheritdoc cref="TorvoBex.Model.Supply.SupplyAccount"/>
        public string SupplyAccount { set; get; }

    }
}
