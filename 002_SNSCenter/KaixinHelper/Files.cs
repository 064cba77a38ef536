using System;

namespace KaixinHelper
{
    /// <summary>
    /// 文件路径
    /// </summary>
    public class Files
    {
        /// <summary>
        /// 取得路径，"Main" 为程序所在目录，以分隔符结尾
        /// </summary>
        public static string GetMyPath(string name)
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
