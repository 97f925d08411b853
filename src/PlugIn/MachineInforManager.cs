/*
 * Fetches machine information through the SystemInformation.Machine contract and cuts the brand
 * and sub-brand text out of the reply by plain string search, not by XML parsing. GlobalVar calls
 * both extractors while initializing its static fields.
 */
using System;


namespace PlugIn_Harmony.DependDlls
{
    public class MachineInforManager
    {
       
        public MachineInforManager()
        { }

        /// <summary>
        /// 获取机器信息
        /// </summary>
        /// <returns></returns>
        internal static string GetMachineInformation()
        {
            string strRequest = "<ContractRequest name='SystemInformation.Machine'>";
            // Only this request sets requestType to 'sync'; all the others leave it empty.
            strRequest += "<Command name='Get-MachineInformation' requestType='sync'>";
            strRequest += "<Parameter><![CDATA[]]></Parameter>";
            strRequest += " </Command>";
            strRequest += "</ContractRequest>";

            return GlobalVar.PluginInvokeEx(strRequest);
        }

        /// <summary>
        /// 获取机器类型
        /// </summary>
        /// <returns></returns>
        internal static string GetMachineBrand()
        {
            try
            {
                string retMachineEx = GetMachineInformation();
                // 7 is the length of "<Brand>", so start lands on the first character of the
                // value. For a reply holding "<Brand>think</Brand>" at index 0, start is 7, end is
                // 12, and Substring returns "think".
                int start = retMachineEx.IndexOf("<Brand>") + 7;
                int end = retMachineEx.IndexOf("</Brand>");

                if (start > 0 && end > start)
                {
                    return retMachineEx.Substring(start, end - start);
                }
                else
                {
                    // Errors are returned rather than thrown, and they carry the raw reply for
                    // inspection.
                    return "Error:" + retMachineEx;
                }
            }
            catch (Exception e)
            {
                return "Error:" + e.Message;
            }
        }

        /// <summary>
        /// 取得机器子类型
        /// </summary>
        /// <returns></returns>
        internal static string GetMachineSubBrand()
        {
            try
            {
                string retMachineEx = GetMachineInformation();
                // 10 is the length of "<SubBrand>".
                int start = retMachineEx.IndexOf("<SubBrand>") + 10;
                int end = retMachineEx.IndexOf("</SubBrand>");

                if (start > 0 && end > start)
                {
                    return retMachineEx.Substring(start, end - start);
                }
                else
                {
                    return "Error:" + retMachineEx;
                }
            }
            catch (Exception e)
            {
                return "Error:" + e.Message;
            }
        }
    }
}
