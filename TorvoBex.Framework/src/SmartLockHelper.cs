/*
 * Reads and writes a text record and the hardware ID of a protection lock through P/Invoke calls
 * into two native libraries. One library handles a lock attached to this machine and the other a
 * lock reached over the network by IP. The read and write methods follow one order: find the lock
 * or connect to it, open it with four PIN values from the static fields, read or write its storage
 * from address 0, then close or disconnect. The static fields are configuration shared by every
 * call: the application ID used to find local locks, the two PIN sets and the network port. Not
 * finding a local lock gives null or false, while later failures throw ApplicationException with
 * the native return code.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace TorvoBex.Framework
{
    public class SmartLockHelper
    {
        //SmartX1Library 命名规则：
        /******************全局常量*****************/
        //SP1、SP2:加密机的安全应用选项。在没有专利使用许可的情况下请勿修改该参数。

        //UserP1~UserP4：
        //四个用户参数，仅在锁量授权的产品中使用。该参数由用户自行定义，用于对特定锁量的授权验证。该参数请求严格保密，防止泄漏。

        public static String MyApplication = "OrnamentERP";
        /// <summary>
        /// The four Net values are passed, in this order, as the PINs to SmartNetOpen by both
        /// network read and write.
        /// </summary>
        public static int NetP1 = 0;
        public static int NetP2 = 0;
        public static int NetP3 = 0;
        public static int NetP4 = 0;

        /// <summary>
        /// The four Single values are passed, in this order, as the PINs to SmartX1Open. Each is
        /// parsed from a hexadecimal string by Convert.ToInt32 with base 16, so an edited string
        /// must remain valid hex that fits in an int.
        /// </summary>
        public static int SingleP1 = Convert.ToInt32("00000000", 16);
        public static int SingleP2 = Convert.ToInt32("00000000", 16);
        public static int SingleP3 = Convert.ToInt32("00000000", 16);
        public static int SingleP4 = Convert.ToInt32("00000000", 16);

        /******************全局常量*****************/
        public static int Port = 8088;//网络加密锁的端口，可选

        /******************SmartX1Lib.dll**************************/
        //DLL中的所有属性和方法的传入参数，都是 int 类型或 int[] 类型，或者 string ，而方法返回值都是直接返回int类型。

        //SmartX1准备好文件“SmartX1Lib.dll”, 在项目中引用该dll文件。单机加密锁
        /// <summary>
        /// 查找系统中指定安全应用选项且 未被占用 的加密锁，成功返回0
        /// </summary>
        /// <param name="appID">加密锁的应用程序标识串, 随加密锁出厂时销售的光盘包中提供</param>
        /// <param name="keyHandles">保存所有已连接加密锁的句柄(返回)</param>
        /// <param name="keyNumber">加密锁储存数据区的长度</param>
        /// <returns></returns>
        [DllImport("SmartX1App.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int SmartX1Find(String appID, int[] keyHandles, int[] keyNumber);

        /// <summary>
        /// 句柄已开启，成功返回0
        /// </summary>
        /// <param name="keyHandle">要操作的加密锁的句柄</param>
        /// <param name="uPin1"></param>
        /// <param name="uPin2"></param>
        /// <param name="uPin3"></param>
        /// <param name="uPin4"></param>
        /// <returns></returns>
        [DllImport("SmartX1App.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int SmartX1Open(int keyHandle, int uPin1, int uPin2, int uPin3, int uPin4);

        /// <summary>
        /// 关闭已开启的加密锁，成功返回0
        /// </summary>
        /// <param name="keyHandle">要操作的加密锁的句柄</param>
        /// <returns></returns>
        [DllImport("SmartX1App.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int SmartX1Close(int keyHandle);

        /// <summary>
        /// 获取加密锁的硬件ID，成功返回0
        /// </summary>
        /// <param name="keyHandle">要操作的加密锁的句柄</param>
        /// <param name="uid">加密锁的硬件ID(返回)</param>
        /// <returns></returns>
        [DllImport("SmartX1App.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int SmartX1GetUid(int keyHandle, StringBuilder uid);

        /// <summary>
        /// 读取加密锁数据存储器内的数据，成功返回0
        /// </summary>
        /// <param name="keyHandle">要操作的加密锁的句柄</param>
        /// <param name="startAddr">起始地址</param>
        /// <param name="length">所读取的字节数</param>
        /// <param name="pBuffer">接收所读取数据的缓冲区。输出</param>
        /// <returns></returns>
        [DllImport("SmartX1App.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int SmartX1ReadStorage(int keyHandle, int startAddr, int length, byte[] pBuffer);

        /// <summary>
        /// 向加密锁数据存储器内写数据，成功返回0
        /// </summary>
        /// <param name="keyHandle">要操作的加密锁的句柄</param>
        /// <param name="startAddr">起始地址</param>
        /// <param name="length">所写入的字节数</param>
        /// <param name="pBuffer">待写入数据的缓冲区。输入的目标</param>
        /// <returns></returns>
        [DllImport("SmartX1App.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int SmartX1WriteStorage(int keyHandle, int startAddr, int length, byte[] pBuffer);




        /*******************SmartNetClient.dll******************/
        //准备好文件“SmartNetClient.dll”, 在项目中引用该dll文件。网络加密锁
        /// <summary>
        /// 连接指定IP地址处的网络加密锁，成功返回0  
        /// </summary>
        /// <param name="host">用于指定网络加密锁的IP地址</param>
        /// <param name="port">用于指定网关程序所用的端口号。若为0，使用缺省的端口: 8080</param>
        /// <param name="heartbeat">用于指定网络通讯的心跳间隔时间，为0时使用缺省的心跳间隔：60秒</param>
        /// <returns></returns>
        [DllImport("SmartNetClient.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int SmartNetConnect(Byte[] host, int port, int heartbeat);

        /// <summary>
        /// 打开加密锁，成功返回0。加密锁上电时所有的安全锁定都处于锁定状态。
        ///调用此函数可以开启加密锁的各种功能，用户只需依次使用本函数+对加密锁进行读、写、生物鉴别等函数调用，
        ///以上各种操作完成以后关闭连接即可。
        /// </summary>
        /// <param name="pin1"></param>
        /// <param name="pin2"></param>
        /// <param name="pin3"></param>
        /// <param name="pin4"></param>
        /// <returns></returns>
        [DllImport("SmartNetClient.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int SmartNetOpen(int pin1, int pin2, int pin3, int pin4);

        /// <summary>
        /// 向加密锁开放的数据存储区写入数据，只能对只读的安全区块进行读取  ，成功返回0
        /// </summary>
        /// <param name="address">起始地址值（0~3000)</param>
        /// <param name="len">数据存储区中的写入长度</param>
        /// <param name="data">保存数据的缓冲区。仅输入参数。</param>
        /// <returns></returns>
        [DllImport("SmartNetClient.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int SmartNetWriteStorage(int address, int len, byte[] data);

        /// <summary>
        /// 从加密锁开放的数据存储区读出数据，只能对只读的安全区块进行读取  ，成功返回0
        /// </summary>
        /// <param name="address">起始地址值（0~3000)</param>
        /// <param name="len">数据存储区中的读入长度</param>
        /// <param name="data">保存数据的缓冲区。仅输入参数。</param>
        /// <returns></returns>
        [DllImport("SmartNetClient.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int SmartNetReadStorage(int address, int len, byte[] data);

        /// <summary>
        /// 获取加密锁的硬件ID，成功返回0
        /// </summary>
        /// <param name="UID">保存加密锁的UID的缓冲区，起始地址为 0，长度为 32 </param>
        /// <returns></returns>
        [DllImport("SmartNetClient.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int SmartNetGetUid(Byte[] UID);

        /// <summary>
        /// 关闭已开启的网络加密锁 ，成功返回0
        /// </summary>
        /// <returns></returns>
        [DllImport("SmartNetClient.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int SmartNetDisConnect();


        /// <summary>
        /// 获取单机锁的UID，如果没有找到单机锁则返回空
        /// </summary>
        /// <returns></returns>
        public static String GetSingleSmartUid()
        {
            int nRet = 0;
            String uidstr = null;
            // Eight slots are handed to the native find call for handles and storage lengths. Only
            // the first handle is used afterwards, so with several locks attached, the one the
            // library reports first is read.
            int[] dkeyHandles = new int[8];	//加密锁句柄数组
            int[] dkeyNumbers = new int[8];	//加密锁储存数据区的长度
            nRet = SmartX1Find(MyApplication, dkeyHandles, dkeyNumbers);
            // Any nonzero find result, including no matching lock, returns null instead of
            // throwing.
            if (nRet != 0)
            {
                return uidstr;
            }
            //读唯一的硬件ID
            StringBuilder uidBuffer = new StringBuilder();
            // The UID is read straight from the found handle without calling SmartX1Open, unlike
            // the storage read in GetSingleSmartRead.
            nRet = SmartX1GetUid(dkeyHandles[0], uidBuffer);
            // A failed UID read also returns null, so the caller sees the same result as when no
            // lock is present.
            if (nRet != 0)
            {
                return uidstr;
            }
            uidstr = uidBuffer.ToString();
            return uidstr;
        }
        /// <summary>
        /// 获取网络锁的UID
        /// </summary>
        /// <param name="ip">机器的ip地址</param>
        /// <returns></returns>
        public static String GetNetSmartUid(String ip)
        {
            String uidstr = null;
            //连接网络加密锁
            int nRet = SmartNetConnect(Encoding.Default.GetBytes(ip), Port, 60);
            // The IP text is passed as bytes in the system default code page, together with the
            // static Port and a heartbeat value of 60. A failed connect throws with the native
            // code.
            if (nRet != 0)
            {
                throw new ApplicationException("网络加密锁连接失败，错误代码为" + nRet);
            }

            //读唯一的硬件ID
            byte[] uid = new byte[32];
            // The buffer is fixed at 32 bytes, the UID length the network library documents.
            nRet = SmartNetGetUid(uid);
            if (nRet != 0)
            {
                throw new ApplicationException("网络锁读取硬件id失败，错误代码：" + nRet);
            }
            //关闭网络锁
            SmartNetDisConnect();
            // Unlike the storage reads, these 32 bytes are decoded without trimming, so any NUL
            // padding stays in the returned string.
            uidstr = Encoding.Default.GetString(uid);
            return uidstr;
        }
        /// <summary>
        /// 检查到加密锁返回加密锁里的记录串
        /// </summary>
        /// <returns></returns>
        public static String GetSingleSmartRead()
        {
            int nRet = 0;
            int[] keyHandles = new int[8];	//加密锁句柄数组
            int[] keyNumbers = new int[8];	//加密锁储存数据区的长度
            // The whole record is fetched in one 3000-byte read from address 0. A stored record
            // longer than that is cut off at 3000 bytes.
            byte[] data = new byte[3000];

            nRet = SmartX1Find(MyApplication, keyHandles, keyNumbers);
            // Only a missing lock yields null. Open and read failures after the lock is found
            // throw instead.
            if (nRet != 0)
            {
                return null;
            }

            //读数据
            nRet = SmartX1Open(keyHandles[0], SingleP1, SingleP2, SingleP3, SingleP4);
            if (nRet != 0)
            {
                // The exception text carries the native return code so the failing step can be
                // identified.
                throw new ApplicationException("在32位程序下，单机锁验打开失败！错误代码：" + nRet);
            }
            //读秘钥
            nRet = SmartX1ReadStorage(keyHandles[0], 0, 3000, data);

            if (nRet != 0)
            {
                throw new ApplicationException("在32位程序下，单机锁验读取存储区失败！错误代码：" + nRet);
            }
            SmartX1Close(keyHandles[0]);
            // Trim() removes whitespace first, then the second Trim strips NUL characters, which
            // .NET does not count as whitespace. For example, "ABC" followed by 2997 zero bytes
            // becomes "ABC". Spaces that sit just before the NUL padding remain, because the first
            // Trim stops at the NULs.
            String Info = Encoding.Default.GetString(data).Trim();
            return Info.Trim(new char[] { (char)(0x00) });
        }

        /// <summary>
        /// 检查到加密锁返回加密锁里的记录串
        /// </summary>
        /// <param name="ip">机器的ip地址</param>
        /// <returns></returns>
        public static String GetNetSmartRead(String ip)
        {
            int nRet = 0;

            byte[] data = new byte[3000];
            // This is the same connect, open and read order as the single-machine read. The
            // network library keeps the connection itself, so no handle is passed to the later
            // calls.
            nRet = SmartNetConnect(Encoding.Default.GetBytes(ip), Port, 60);
            if (nRet != 0)
            {
                throw new ApplicationException("网络加密锁连接失败，错误代码为" + nRet);
            }

            //打开加密锁
            nRet = SmartNetOpen(NetP1, NetP2, NetP3, NetP4);
            if (nRet != 0)
            {
                // Open must succeed before storage can be read, since the lock starts with its
                // functions locked.
                throw new ApplicationException("网络加密锁打开失败，错误代码为" + nRet);
            }
            //读秘钥
            nRet = SmartNetReadStorage(0, 3000, data);
            if (nRet != 0)
            {
                throw new ApplicationException("在64位程序下，网络锁读取存储区失败，错误代码：" + nRet);
            }
            //关闭网络锁
            SmartNetDisConnect();
            String Info = Encoding.Default.GetString(data).Trim();
            // Decoding and trimming match GetSingleSmartRead, so both kinds of lock return the
            // record in the same form.
            return Info.Trim(new char[] { (char)(0x00) });
        }

        /// <summary>
        /// 将一串字符串写到单机加密锁中，写成功返回true
        /// </summary>
        /// <param name="writeStr">写入加密锁的串</param>
        /// <returns></returns>
        public static Boolean WriteSingleMomery(String writeStr)
        {
            int nRet = 0;
            // The string is encoded with the system default code page, so the byte count depends
            // on the machine's locale. Characters outside ASCII may take more than one byte each.
            byte[] strs = Encoding.Default.GetBytes(writeStr);
            int[] keyHandles = new int[8];	//加密锁句柄数组
            int[] keyNumbers = new int[8];	//加密锁储存数据区的长度
            nRet = SmartX1Find(MyApplication, keyHandles, keyNumbers);
            if (nRet != 0)
            {
                // Not finding a lock returns false. Open or write failures throw instead.
                return false;
            }

            //打开加密锁
            nRet = SmartX1Open(keyHandles[0], SingleP1, SingleP2, SingleP3, SingleP4);
            if (nRet != 0)
            {
                throw new ApplicationException("在64位程序下，单机锁验打开失败！错误代码：" + nRet);
            }
            //写秘钥
            nRet = SmartX1WriteStorage(keyHandles[0], 0, strs.Length, strs);
            // Only strs.Length bytes are written from address 0, and bytes beyond them keep their
            // earlier values. So writing "XY" over a stored "ABCDE" reads back as "XYCDE", and a
            // shorter record needs NUL padding to clear the rest.
            if (nRet != 0)
            {
                throw new ApplicationException("在64位程序下，单机锁验证用户密码失败！错误代码：" + nRet);
            }
            return true;
        }
        /// <summary>
        /// 将一串字符串写到网络加密锁中，写成功返回true
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="writeStr"></param>
        /// <returns></returns>
        public static Boolean WriteNetMomery(String ip, String writeStr)
        {
            int nRet = 0;
            // Encoded the same way as WriteSingleMomery, so both kinds of lock hold identical
            // bytes for the same string.
            byte[] strs = Encoding.Default.GetBytes(writeStr);
            //连接网络加密锁
            nRet = SmartNetConnect(Encoding.Default.GetBytes(ip), Port, 60);
            if (nRet != 0)
            {
                throw new ApplicationException("网络加密锁连接失败，错误代码为" + nRet);
            }

            //打开加密锁
            nRet = SmartNetOpen(NetP1, NetP2, NetP3, NetP4);
            if (nRet != 0)
            {
                throw new ApplicationException("网络加密锁打开失败，错误代码为" + nRet);
            }
            //写秘钥
            nRet = SmartNetWriteStorage(0, strs.Length, strs);
            // Like the single-machine write, only the new string's bytes from address 0 are
            // replaced.
            if (nRet != 0)
            {
                throw new ApplicationException("在64位程序下，网络锁读取存储区失败，错误代码：" + nRet);
            }
            //关闭网络锁
            SmartNetDisConnect();
            return true;
        }

        /// <summary>
        /// Returns true exactly when SmartNetConnect to ip on Port returns 0. Nothing is opened,
        /// read or written.
        /// </summary>
        public static Boolean ExistNetSmart(String ip)
        {
            //连接网络加密锁
            int nRet = SmartNetConnect(Encoding.Default.GetBytes(ip), Port, 60);
            return (nRet == 0);
        }
    }
}
