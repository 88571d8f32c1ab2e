using System.Collections.Generic;

namespace TorvoBex.DTO
{
    /// <summary>
    /// 附件视图Dto
    /// </summary>
    public class FileAttachmentViewDto
    {
        /// <summary>
        /// 附件引用Id
        /// </summary>
        public string FileRefererId { get; set; }
        /// <summary>
        /// 附件文件集合
        /// </summary>
        public IEnumerable<FileAttachmentDetailViewDto> Files { get; set; }
    }

    /// <summary>
    /// 附件文件视图Dto
    /// </summary>
    public class FileAttachmentDetailViewDto
    {
        /// <summary>
        /// 附件Id
        /// </summary>
        public long FileAttachmentId { get; set; }
        /// <summary>
        /// 文件名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 路径
        /// </summary>
        public string Path { get; set; }
        /// <summary>
        /// 本地路径
        /// </summary>
        public string LocalPath { get; set; }
        /// <summary>
        /// 文件类型
        /// </summary>
        public string FileType { get; set; }
        /// <summary>
        /// 是否删除
        /// </summary>
        public bool IsDelete { get; set; }
    }
}
