/*
 * Builds a new Icon from the embedded resource on every read, so that resource name must match
 * exactly.
 */
using System;
using System.Drawing;

namespace SNSCenter.Properties
{
    /// <summary>
    /// 程序资源
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// 窗口图标，空白的占位图标
        /// </summary>
        internal static Icon snswg3
        {
            get { return new Icon(typeof(Resources).Assembly.GetManifestResourceStream("SNSCenter.Properties.snswg3.ico")); }
        }
    }
}
