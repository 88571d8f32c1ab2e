/*
 * Carries one estate record: its identifier, name, parent id and name, opening and completion
 * dates, average sale price and a project brief. The dates and the price are nullable, so each can
 * be left unknown.
 */
using System;

namespace TorvoBex.DTO.Base
{
    /// <summary>
    /// 楼盘数据传输对象
    /// </summary>
    public class EstateInfoDto
    {
        public int EstateId { get; set; }//楼盘编号
        public string Name { get; set; }//楼盘名称
        public int ParentId { get; set; }//上级编号
        public string ParentName { get; set; }//上级名称
        public DateTime? OpenTime { get; set; }//开盘时间
        public decimal? AvgSalePrice { get; set; }
        public string ProjectBrief { get; set; }//工程简况
        public DateTime? CompletionDate { get; set; }//竣工时间
    }
}
