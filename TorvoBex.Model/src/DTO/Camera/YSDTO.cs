using System;
using System.Collections.Generic;

namespace TorvoBex.DTO.Camera
{
    /// <summary>
    /// 萤石云结果集合
    /// </summary>
    public class YsResult<T>
    {
        /// <summary>
        /// Typed by the call, for example YsResult&lt;YsAccessToken&gt;. Read Code before trusting
        /// Data.
        /// </summary>
        public T Data { get; set; }
        /// <summary>
        /// 错误码,code=200成功
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 错误描述
        /// </summary>
        public string Msg { get; set; }
    }

    /// <summary>
    /// 萤石云AccessToken
    /// </summary>
    public class YsAccessToken
    {
        /// <summary>
        /// ExpireTime is an Int64 number, not a DateTime, so compare it as a raw value.
        /// </summary>
        public string AccessToken { get; set; }
        /// <summary>
        /// 到期时间
        /// </summary>
        public Int64 ExpireTime { get; set; }
    }

    /// <summary>
    /// 单个设备信息
    /// </summary>
    public class YsSingleDeviceInfo
    {
        /// <summary>
        /// 设备序列号
        /// </summary>
        public string DeviceSerial { get; set; }

        //资源名称  
        public string DeviceName { get; set; }
        //设备型号  
        public string Model { get; set; }
        //在线状态（1-在线 2-不在线）  
        public int Status { get; set; }
        //撤防状态（0-撤防 8-在家 16-外出 24-睡眠）  
        public int Defence { get; set; }
        //视频加密密码开关（0-不加密1-加密）  
        public int IsEncrypt { get; set; }
        //布撤防声音开关（0-开，1-关）  
        public int AlarmSoundMode { get; set; }
        //设备离线通知开关（0-关闭）  
        public int OfflineNotify { get; set; }
    }

    /// <summary>
    /// 设备通道信息
    /// </summary>
    public class YsDeviceChannelInfo
    {
        /// <summary>
        /// 设备序列号
        /// </summary>
        public string DeviceSerial { get; set; }
        //IPC序列号  
        public string IpcSerial { get; set; }
        //通道号  
        public int ChannelNo { get; set; }
        //设备名称  
        public string DeviceName { get; set; }
        //通道名称  
        public string ChannelName { get; set; }
        //在线状态（1-在线 2-不在线）  
        public int Status { get; set; }
        //是否分享设备，双向分享和发起方(1是分享，0不是)  
        public string IsShared { get; set; }
        //图片地址  
        public string PicUrl { get; set; }
        //是否加，1是加密，0是不加密  
        public int IsEncrypt { get; set; }
        //清晰度（1-高清 2-标清）  
        public int VideoLevel { get; set; }
        /// <summary>
        /// Unlike the int flags above, this is a true bool.
        /// </summary>
        public bool RelatedIpc { get; set; }
    }

    /// <summary>
    /// The underscored property names keep their underscores, which serializers use unless mapped
    /// otherwise.
    /// </summary>
    public class YsClientDeviceDetailInfo
    {
        /// <summary>
        /// 设备序列号
        /// </summary>
        public string DevSerial { get; set; }

        /// <summary>
        /// 通道编号
        /// </summary>
        public int ChannelNo { get; set; }

        /// <summary>
        /// 视频清晰度可选（1:高清 2:标清 3:流畅 0:未知）
        /// </summary>
        public int VideoLevel { get; set; }

        /// <summary>
        /// 类型（1:设备 2:通道 3:快视讯）
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 能力集
        /// </summary>
        public string Capability { get; set; }

        /// <summary>
        /// 视频图片是否加密（0:未加密 1:加密 2:未知）
        /// </summary>
        public int IsEncrypt { get; set; }

        /// <summary>
        /// 声音对讲（0:不支持 1:支持 2:未知）
        /// </summary>
        public int Support_talk { get; set; }

        /// <summary>
        /// 通道云台控制方向（0:无方向 1:支持上下 2:支持左右 3:支持上下左右 2:未知）
        /// </summary>
        public int Support_ptz { get; set; }

        /// <summary>
        /// 是否支持上下云台控制（如果原先为Support_ptz为1或者3时，那此类清晰度都才支持，为2或者0时，此都字段上下云台字段为0）（0:不支持 1:支持）
        /// </summary>
        public int Ptz_top_bottom { get; set; }

        /// <summary>
        /// 是否支持左右云台控制（如果原先为Support_ptz为2或者3时，那此类清晰度都才支持，为1或者0时，此都字段左右云台字段为0）（0:不支持 1:支持）
        /// </summary>
        public int Ptz_left_right { get; set; }

        /// <summary>
        /// 是否支持预置点控制（0:不支持 1:支持）
        /// </summary>
        public int Ptz_preset { get; set; }

        /// <summary>
        /// 支持码流类型（清晰度信息）
        /// </summary>
        public List<Videoqualityinfo> VideoQualityInfos { get; set; }
    }

    /// <summary>
    /// Describes one stream quality that the device supports. VideoLevel uses the same codes as
    /// YsClientDeviceDetailInfo.VideoLevel.
    /// </summary>
    public class Videoqualityinfo
    {
        public string VideoQualityName { get; set; }

        public int VideoLevel { get; set; }

        public int StreamType { get; set; }

        /// <summary>
        /// Returns the name, so lists and bound controls show the quality name instead of the type
        /// name.
        /// </summary>
        public override string ToString()
        {
            return VideoQualityName;
        }
    }
}
