/*
 * Groups one customer's apply lines into two kinds of bill. StockBill lines carry a stock location
 * and batch, while TracBill lines carry a supplier with a buy price and delivery date.
 */
using System;
using System.Collections.Generic;

namespace TorvoBex.DTO.Bud
{
    public class MaterielApplySplitDto
    {
        public long IntentCustomerId { get; set; }
        public string CustomerNo { get; set; }
        public string CustomerName { get; set; }
        public string CustomerAddress { get; set; }
        public decimal CollectedRate { get; set; }
        /// <summary>
        /// Neither list is created here, so both read null until they are assigned.
        /// </summary>
        public List<StockBill> StockBillList { get; set; }
        public List<TracBill> TracBillList { get; set; }
    }

    public class StockBill
    {
        //档案信息
        public long IntentCustomerId { get; set; }
        public long MaterialId { get; set; }
        /// <summary>
        /// Carries the same kind of id as MaterielApplyDetailViewDto.ApplyDetailId, alongside the
        /// material and customer ids.
        /// </summary>
        public long ApplyDetailId { get; set; }

        public string MaterialCode { get; set; }

        public string MaterialName { get; set; }

        public string Spec { get; set; }

        public string SaleUnit { get; set; }

        public decimal SaleNum { get; set; }

        public long StockId { get; set; }
        public string StockName { get; set; }
        public decimal SalePrice { get; set; }

        public string Remark { get; set; }

        //聚合信息
        public string BudgetListId { get; set; }

        /// <summary>
        /// ApplyApplyQuantity, JSNum and BillNum are separate decimals in the aggregate section;
        /// nothing in this class relates them or totals them.
        /// </summary>
        public decimal ApplyApplyQuantity { get; set; }

        public decimal JSNum { get; set; }

        public decimal BillNum { get; set; }

        public string Area { get; set; }

        public string Batch { get; set; }
    }
    /// <summary>
    /// Mirrors StockBill's product and aggregate fields, but replaces the stock and batch with the
    /// supplier id, code and name, BuyPrice and DeliveryDate.
    /// </summary>
    public class TracBill
    {
        //档案信息
        public long IntentCustomerId { get; set; }
        public long ApplyDetailId { get; set; }
        public long MaterialId { get; set; }

        public string MaterialCode { get; set; }
        public string MaterialName { get; set; }

        public string Spec { get; set; }

        public string SaleUnit { get; set; }

        public decimal SaleNum { get; set; }

        public decimal SalePrice { get; set; }
        public long SupplyId { get; set; }
        public string SupplyCode { get; set; }
        public string SupplyName { get; set; }

        public decimal BuyPrice { get; set; }

        public string Remark { get; set; }


        //聚合信息
        public string BudgetListId { get; set; }

        public decimal ApplyApplyQuantity { get; set; }

        public decimal JSNum { get; set; }

        public decimal BillNum { get; set; }

        public string Area { get; set; }

        /// <summary>
        /// Nullable, so a trace line can exist without a delivery date.
        /// </summary>
        public DateTime? DeliveryDate { get; set; }
    }
}
