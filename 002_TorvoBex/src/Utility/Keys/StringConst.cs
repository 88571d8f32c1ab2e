namespace TorvoBex.Utility.Keys
{
    public static class StringConst
    {
        /// <summary>
        /// 报文加密的初始密钥(Base64编码的8位DES密钥)
        /// </summary>
        public const string ContentCryptKey = "VHZCeCMyMDE=";
    }
}
