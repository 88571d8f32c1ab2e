using System;

namespace TorvoBex.DTO.Camera
{
    /// <summary>
    /// CustomerId is nullable, so a camera can exist without a customer. EditDate and EditUserId
    /// are nullable, unlike their create fields. DeviceSerial with DeviceCameraNo names one
    /// channel, like DeviceSerial with ChannelNo in YsDeviceChannelInfo.
    /// </summary>
    public class CameraInfoDto
    {
        /// <summary>
        /// 摄像头ID
        /// </summary>
        public long CameraId { get; set; }
        /// <summary>
        /// 客户ID
        /// </summary>
        public long? CustomerId { get; set; }
        /// <summary>
        /// 客户编码
        /// </summary>
        public string CustomerNo { get; set; }
        /// <summary>
        /// 客户姓名
        /// </summary>
        public string CustomerName { get; set; }
        /// <summary>
        /// 设备序列号
        /// </summary>
        public string DeviceSerial { get; set; }
        /// <summary>
        /// 设备验证码
        /// </summary>
        public string DeviceVerifyCode { get; set; }
        /// <summary>
        /// 直播通道号
        /// </summary>
        public int DeviceCameraNo { get; set; }
        /// <summary>
        /// 设备通道名称
        /// </summary>
        public string DeviceCameraName { get; set; }
        
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// 创建人ID
        /// </summary>
        public int CreateUserId { get; set; }
        /// <summary>
        /// 创建人名称
        /// </summary>
        public string CreateUserName { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? EditDate { get; set; }
        /// <summary>
        /// 修改人ID
        /// </summary>
        public int? EditUserId { get; set; }
        /// <summary>
        /// 修改人名称
        /// </summary>
        public string EditUserName { get; set; }
        /// <summary>
        /// 组织编码
        /// </summary>
        public string OrgCode { get; set; }
        /// <summary>
        /// 组织名称
        /// </summary>
        public string OrgName { get; set; }
    }
}
