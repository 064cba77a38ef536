/*
 * Shows PluginManager in use: Main turns a path into a PluginManager and treats a null Name as
 * "not a plugin". Otherwise it prints the details read from the add-on and calls its Hello method
 * by name. Run without arguments, it loads its own executable, which contains Plugin.PluginClass,
 * so the sample checks itself.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using PluginHelper;

namespace Plugin
{
    /// <summary>
    /// 示例插件，PluginManager 按类名 Plugin.PluginClass 找到它
    /// </summary>
    public class PluginClass
    {
        public string PluginName()
        {
            return "示例插件";
        }

        public string PluginVersion()
        {
            return "1.0";
        }

        public string PluginUpdateTime()
        {
            return "2026/12/13";
        }

        public string PluginIntro()
        {
            return "PluginManager 的用法示例";
        }

        public string PluginCategory()
        {
            return "示例";
        }

        public Image PluginImage()
        {
            // A fresh blank 16x16 bitmap on every call; the tests check only its width.
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// 插件自己的方法，由 CallMethod 调用
        /// </summary>
        public string Hello(string name)
        {
            return "你好, " + name;
        }
    }
}

namespace PluginExample
{
    class Program
    {
        /// <summary>
        /// 加载参数给出的插件，没有参数时加载本程序自己
        /// </summary>
        static void Main(string[] args)
        {
            // GetFullPath resolves a relative argument against the current directory.
            string path = args.Length > 0 ? Path.GetFullPath(args[0]) : Assembly.GetExecutingAssembly().Location;
            PluginManager plugin = new PluginManager(path);
            if (plugin.Name == null)
            {
                Console.WriteLine("{0} 不是插件", path);
                return;
            }
            Console.WriteLine("名称: {0}", plugin.Name);
            Console.WriteLine("版本: {0}", plugin.Version);
            Console.WriteLine("更新时间: {0}", plugin.UpdateTime);
            Console.WriteLine("说明: {0}", plugin.Intro);
            Console.WriteLine("分类: {0}", plugin.Category);
            Console.WriteLine("图片: {0}", plugin.Image == null ? "无" : plugin.Image.Width + "x" + plugin.Image.Height);
            // The argument array must fit Hello's single string parameter, so this prints 你好,
            // PluginHelper.
            Console.WriteLine("Hello: {0}", plugin.CallMethod("Hello", new object[] { "PluginHelper" }));
        }
    }
}
