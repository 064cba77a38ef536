/*
 * Loads a plugin assembly from a file path, creates an instance of its Plugin.PluginClass type by
 * reflection, and reads descriptive strings and an image from it by calling parameterless methods.
 * The constructor does all the loading and swallows any failure, so callers must check the
 * properties for null. CallMethod then invokes public methods of that instance by name. It builds
 * a MethodManager on first use and reuses it on later calls with the same name. Each MethodManager
 * holds the resolved MethodInfo along with the shared plugin instance.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing;

namespace PluginHelper
{
    /// <summary>
    /// 插件管理类
    /// 1.0 第一版
    /// </summary>
    public class PluginManager
    {

        //插件包名称
        private string pluginname;
        //插件包分类
        private string plugincategory;
        //插件包版本
        private string pluginversion;
        //插件包更新时间
        private string pluginupdatetime;
        //插件包说明信息
        private string pluginintro;
        //插件包图片
        private Image pluginimage;
        //插件包类型
        private Type plugintype;
        //插件包对象
        private object pluginobj;

        #region 属性

        /// <summary>
        /// 插件包名字
        /// </summary>
        public string Name
        {
            get { return pluginname; }
        }

        /// <summary>
        /// 包图片
        /// </summary>
        public Image Image
        {
            get { return pluginimage; }
        }

        /// <summary>
        /// 包版本
        /// </summary>
        public string Version
        {
            get { return pluginversion; }
        }

        /// <summary>
        /// 插件包更新时间
        /// </summary>
        public string UpdateTime
        {
            get { return pluginupdatetime; }
        }

        /// <summary>
        /// 包说明信息
        /// </summary>
        public string Intro
        {
            get
            {
                return pluginintro;
            }
        }

        /// <summary>
        /// 包分类
        /// </summary>
        public string Category
        {
            get { return plugincategory; }
        }

        /// <summary>
        /// 插件包类型
        /// </summary>
        public Type PluginType
        {
            get { return plugintype; }
        }

        /// <summary>
        /// 插件包对象
        /// </summary>
        public object PluginObj
        {
            get { return pluginobj; }
        }

        #endregion

        #region 方法管理集合
        /// <summary>
        /// Cache of resolved methods, searched linearly by exact, case-sensitive name; entries are
        /// only ever added.
        /// </summary>
        private List<MethodManager> _MethodList = new List<MethodManager>();


        #endregion

        /// <summary>
        /// 插件包管理
        /// </summary>
        /// <param name="DLL">包路径</param>
        public PluginManager(string DLL)
        {
            try
            {
                // Any failure here or below jumps to the outer catch, and every field not yet set
                // stays null.
                Assembly PluginAssembly = Assembly.LoadFile(DLL);
                // GetType returns null when the assembly has no type with this full name; the
                // later GetMethod call then throws and loading ends.
                Type MyType = PluginAssembly.GetType("Plugin.PluginClass");

                object obj = PluginAssembly.CreateInstance("Plugin.PluginClass");

                // The type and instance are stored before the metadata calls, so they stay
                // available even if a metadata method is missing.
                plugintype = MyType;
                pluginobj = obj;

                // Each metadata method is looked up as a public method and invoked with no
                // arguments, and its result must be a string or the cast throws. One failure stops
                // the remaining reads: a missing PluginVersion, for example, leaves version,
                // update time, intro, category and image null while the name stays set.
                MethodInfo NameMethod = MyType.GetMethod("PluginName");
                pluginname = (String)NameMethod.Invoke(obj, new object[] { });

                MethodInfo VersionMethod = MyType.GetMethod("PluginVersion");
                pluginversion = (String)VersionMethod.Invoke(obj, new object[] { });

                MethodInfo UpdateTimeMethod = MyType.GetMethod("PluginUpdateTime");
                pluginupdatetime = (String)UpdateTimeMethod.Invoke(obj, new object[] { });

                MethodInfo IntroMethod = MyType.GetMethod("PluginIntro");
                pluginintro = (String)IntroMethod.Invoke(obj, new object[] { });

                MethodInfo CategoryMethod = MyType.GetMethod("PluginCategory");
                plugincategory = (String)CategoryMethod.Invoke(obj, new object[] { });

                // The image is optional: this inner catch keeps a missing or failing PluginImage
                // from affecting the other fields and leaves the image null.
                try
                {
                    MethodInfo ImageMethod = MyType.GetMethod("PluginImage");
                    pluginimage = (Image)ImageMethod.Invoke(obj, new object[] { });
                }
                catch (Exception)
                {
                }

            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// 方法调用
        /// </summary>
        /// <param name="name">方法名称</param>
        /// <param name="obj">参数列表</param>
        /// <returns>方法返回值</returns>
        public object CallMethod(string name, object[] obj)
        {
            foreach (MethodManager mm in _MethodList)
            {
                if (mm.MethodName == name)
                {
                    return mm.Call(obj);
                }
            }
            // No cached entry matched, so the method is resolved now; if loading failed and
            // plugintype is null, the MethodManager constructor throws here.
            MethodManager mman = new MethodManager(name, plugintype, pluginobj);
            // The entry is cached before the call, so it stays cached even when Call throws.
            _MethodList.Add(mman);
            return mman.Call(obj);
        }

    }

    /// <summary>
    /// 方法管理
    /// </summary>
    class MethodManager
    {
        //插件方法相关属性
        private string methodname;
        private MethodInfo methodinfo;
        private object methodobj;
        private Type methodtype;

        /// <summary>
        /// 方法管理构造函数
        /// </summary>
        /// <param name="_methodname">方法名称</param>
        /// <param name="_methodtype">方法类型</param>
        public MethodManager(string _methodname, Type _methodtype, object _methodobj)
        {
            methodname = _methodname;
            methodtype = _methodtype;
            // GetMethod(string) finds only public methods and returns null when none has this
            // name, in which case every Call throws; it also throws when the name is overloaded.
            methodinfo = methodtype.GetMethod(_methodname);
            methodobj = _methodobj;
        }

        /// <summary>
        /// 方法名称
        /// </summary>
        public string MethodName
        {
            get { return methodname; }
        }

        /// <summary>
        /// 调用方法
        /// </summary>
        /// <param name="obj">参数</param>
        /// <returns>方法返回值</returns>
        public object Call(object[] obj)
        {
            // The arguments must match the method's parameters in count and type; exceptions
            // raised inside the plugin method reach the caller wrapped by reflection.
            return methodinfo.Invoke(methodobj, obj);
        }
    }
}
