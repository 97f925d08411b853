/*
 * Loads plugin assemblies by reflection and calls their HandleAppRequest method with request XML;
 * the managers' requests pass through PluginInvokeEx. It also caches the machine brand and
 * sub-brand in static fields. These are filled on first use of the class by sending
 * machine-information requests through that same dispatch.
 */
using System;
using System.Reflection;
using System.Windows;
using IMCSubReader;
using PlugIn_Harmony.DependDlls;

namespace PlugIn_Harmony
{
    public class GlobalVar
    {
        
        /// <summary>
        /// Must stay above the brand fields. Static initializers run in textual order, and those
        /// fields' initializers already call PluginInvokeEx, which needs this name set for
        /// GetMethod.
        /// </summary>
        public static readonly string pluginMethodName_ = "HandleAppRequest";

        //取当前机器类型
        public static string machineTypeBrand_ = MachineInforManager.GetMachineBrand();
        /// <summary>
        /// Each initializer sends its own Get-MachineInformation request, so first use of GlobalVar
        /// costs two plugin calls; a failure stores an "Error:" string instead of throwing.
        /// </summary>
        public static string machineTypeSubBrand_ = MachineInforManager.GetMachineSubBrand();

        /// <summary>
        /// 调用插件
        /// </summary>
        /// <param name="strXml"></param>
        /// <param name="pluginPath"></param>
        /// <param name="pluginClassName"></param>
        /// <returns></returns>
        internal  static string PluginInvoke(string strXml, string pluginPath, string pluginClassName)
        {
            // The path is built by plain concatenation, so pluginPath must start with a directory
            // separator.
            string pluginPathName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + pluginPath;
            string retString = "no found";
            try
            { 
                Assembly ass = Assembly.LoadFrom(pluginPathName);
                Type type = ass.GetType(pluginClassName);//指定特定的类类型

                object obj = Activator.CreateInstance(type);//这个对象是动态创建的类对象  
                MethodInfo mi = type.GetMethod(pluginMethodName_);//将动态类对象中某个方法获取  

                if (mi != null)
                {
                    Func<string, bool> cb_plugin_ = response => { return true; };
                    object[] objs = new object[3] { strXml, cb_plugin_, null };
                    retString = mi.Invoke(obj, objs).ToString();  //调用获取到的动态方法   
                }
            }
            catch (Exception ex)
            {
                retString = ex.Message;
            }
            return retString;
        }

        public static string PluginInvokeEx(string strXml)
        {
            string retString = "no found";

            // The request XML itself decides which plugin is loaded; when nothing matches, the
            // method returns early without touching reflection.
            PluginModel plugInfo = PluginSeeker.GetMatchedPlugin(strXml);
            if(plugInfo == null)
                return "no found";

            try
            {
                Assembly ass = Assembly.LoadFrom(plugInfo.PluginPath);
                // Every type named PluginEntry is invoked, so if there are several, the last one's
                // reply is returned.
                foreach (Type type in ass.GetTypes())
                {
                    if (type.Name == "PluginEntry")
                    {
                        object obj = Activator.CreateInstance(type);//这个对象是动态创建的类对象  
                        MethodInfo mi = type.GetMethod(pluginMethodName_);//将动态类对象中某个方法获取  

                        if (mi != null)
                        {
                            Func<string, bool> cb_plugin_ = response => { return true; };
                            object[] objs = new object[3] { strXml, cb_plugin_, null };
                            retString = mi.Invoke(obj, objs).ToString();  //调用获取到的动态方法   
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                retString = ex.Message;
            }
            return retString;
        }
    }
}
