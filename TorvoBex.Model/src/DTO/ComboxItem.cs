/*
 * Text and value pair for a combo box item; its ToString returns the display text.
 */
namespace TorvoBex.DTO
{
    /// <summary>
    /// 为Combox控件设计的Model
    /// </summary>
    public class ComboxItem
    {
        public ComboxItem()
        {
        }

        /// <summary>
        /// Stores both strings exactly as given; the parameterless constructor leaves both null.
        /// </summary>
        public ComboxItem(string text, string value)
        {
            this.Text = text;
            this.Value = value;
        }

        /// <summary>
        /// 控件里显示的文本
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// 控件对应的值
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Returns Text, so anything that renders the item through ToString shows the text, or null
        /// if Text was never set.
        /// </summary>
        public override string ToString()
        {
            return this.Text;
        }
    }
}
