/*
 * Attachment entity. Name and Description are set through SetValue, which raises change
 * notification and marks an existing attachment as Modified, while the other properties are plain.
 * Image holds a bitmap that JSON serialization skips.
 */
using System;
using System.Data;
using System.Drawing;
using Newtonsoft.Json;

namespace TorvoBex.Model.Sys
{
    /// <summary>
    /// 附件
    /// </summary>
    [Serializable]
    public class FileAttachment : EntityBase
    {
        private string name;
        private string description;

        public long FileAttachmentId { get; set; }

        /// <summary>
        /// 文档引用编码
        /// </summary>
        public string FileRefererId { get; set; }

        /// <summary>
        /// 文件名
        /// </summary>
        public string Name
        {
            get { return name; }
            set { SetValue(ref name, value, nameof(Name)); }
        }

        /// <summary>
        /// 服务端存储路径(以"0"开头)或本地路径
        /// </summary>
        public string Path { get; set; }

        public string Description
        {
            get { return description; }
            set { SetValue(ref description, value, nameof(Description)); }
        }

        /// <summary>
        /// 扩展名(如 .jpg)
        /// </summary>
        public string FileType { get; set; }

        /// <summary>
        /// 保存时是否上传
        /// </summary>
        public bool IsUploaded { get; set; }

        public bool IsDelete { get; set; }

        /// <summary>
        /// 图片或缩略图, 不传输
        /// </summary>
        [JsonIgnore]
        public Bitmap Image { get; set; }

        /// <summary>
        /// 界面修改已有附件时标记为修改
        /// </summary>
        private void SetValue(ref string field, string value, string propertyName)
        {
            // When the value is the same, there is no state change and no event.
            if (field == value)
            {
                return;
            }
            field = value;
            // Reads as Unchanged, or Detached with a non-zero id. Detached with id 12 becomes
            // Modified, while Detached with id 0, or Added, stays as it is.
            if (__State == DataRowState.Unchanged || __State == DataRowState.Detached && FileAttachmentId != 0)
            {
                __State = DataRowState.Modified;
            }
            OnPropertyChanged(propertyName);
        }
    }
}
