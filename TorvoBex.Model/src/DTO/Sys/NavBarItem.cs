using System.Globalization;

namespace TorvoBex.DTO.Sys
{
    /// <summary>
    /// H5端左侧GroupItem
    /// </summary>
    public class NavBarItemDto
    {
        #region 默认属性
        public string Caption { get; set; }
        public string PRCode { get; set; }
        public string PCode { get; set; }
        public string Url { get; set; }
        public int Type { get; set; }
        public int ReportId { get; set; }
        #endregion

        #region 扩展属性
        /// <summary>
        /// 文本
        /// </summary>
        public string Text { get { return Caption; } }

        /// <summary>
        /// 图标地址
        /// </summary>
        public string IconUrl { get; set; }

        /// <summary>
        /// 图标序号
        /// </summary>
        public int IconIndex { get; set; }
        #endregion


        /// <summary>
        /// 替换unicode 编码
        /// </summary>
        /// <param name="hex">unicode 16进制编码</param>
        /// <returns></returns>
        private static string UnicodeToChar(string hex)
        {
            // Throws FormatException for text that is not hexadecimal. ConvertFromUtf32 throws for
            // surrogate values or values above 0x10FFFF. "4E2D" parses to 20013 and gives one
            // char, while values above 0xFFFF give a surrogate pair.
            var tmp = int.Parse(hex, NumberStyles.HexNumber);
            return char.ConvertFromUtf32(tmp);
        }
        public override bool Equals(object obj)
        {
            var item = obj as NavBarItemDto;
            // Items with the same PRCode are equal, including two with null PRCode, so HashSet and
            // Distinct keep one item per code.
            if (item != null && this.PRCode == item.PRCode)
                return true;
            // Otherwise falls back to reference equality.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Null maps to the empty string's hash, so equal items always hash alike.
            return (this.PRCode ?? "").GetHashCode();
        }
    }

    /// <summary>
    /// 排序数据集
    /// </summary>
    public class PostOrderDto
    {
        /// <summary>
        /// 设置的排序
        /// </summary>
        public UserOderDto MyOrder { get; set; }

        /// <summary>
        /// 当前排序
        /// </summary>
        public System.Collections.Generic.List<UserOderDto> Orders { get; set; }
    }

    /// <summary>
    /// 用户订单
    /// </summary>
    public class UserOderDto
    {
        /// <summary>
        /// Gets or sets the 用户Id
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// Gets or sets the 用户名称
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the 排序
        /// </summary>
        public int UserOder { get; set; }

        /// <summary>
        /// Gets or sets the 金额
        /// </summary>
        public decimal? Amount { get; set; }

    }
}
