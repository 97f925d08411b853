/*
 * Speaks the SystemManagement.BatteryMgmt contract through GlobalVar.PluginInvokeEx: one request
 * asks what the battery feature supports, two read the current battery status and charge mode, and
 * one writes a new charge mode. Each method builds its XML envelope from scratch. It returns the
 * plugin's reply, "no found" when no plugin matches the request, or an exception message.
 */
using System.Windows;

namespace PlugIn_Harmony.DependDlls
{
    public class BatteryManager
    {
        
        public BatteryManager()
        { }

        public string isSupportEx()
        {
            string strRequest = "<ContractRequest name='SystemManagement.BatteryMgmt'>";
            strRequest += "<Command name='Get-Capability' requestType=''>";
            strRequest += "<Parameter><![CDATA[]]></Parameter>";
            strRequest += " </Command>";
            strRequest += "</ContractRequest>";
            return GlobalVar.PluginInvokeEx(strRequest);
        }

        public string GetBatteryStatusEx()
        {
            string strRequest = "<ContractRequest name='SystemManagement.BatteryMgmt'>";
            // Battery status and charge mode are read by separate commands, so a caller that needs
            // both makes two plugin round trips.
            strRequest += "<Command name='Get-BatteryStatus' requestType=''>";
            strRequest += "<Parameter><![CDATA[]]></Parameter>";
            strRequest += " </Command>";
            strRequest += "</ContractRequest>";
            return GlobalVar.PluginInvokeEx(strRequest);
        }

        public string GetBatteryChargeModeEx()
        {
            string strRequest = "<ContractRequest name='SystemManagement.BatteryMgmt'>";
            strRequest += "<Command name='Get-BatteryChargeMode' requestType=''>";
            strRequest += "<Parameter><![CDATA[]]></Parameter>";
            strRequest += " </Command>";
            strRequest += "</ContractRequest>";
            return GlobalVar.PluginInvokeEx(strRequest);
        }

        public string SetBatteryChargeModeEx(int type)
        {
            // Codes 0, 1 and 2 each pick one BatteryChargeMode setting; any other code leaves
            // status empty, and Set-BatteryChargeMode goes out with an empty CDATA payload.
            string status = "";
            if (type == 0)   //快速充电
            {
                status = "<BatteryMgmtRequest><SettingList><Setting key='BatteryChargeMode'>Normal</Setting></SettingList></BatteryMgmtRequest>";
            }
            else if (type == 1) //均衡充电
            {
                status = "<BatteryMgmtRequest><SettingList><Setting key='BatteryChargeMode'>Quick</Setting></SettingList></BatteryMgmtRequest>";
            }
            else if(type == 2)    //存储充电
            {
                status = "<BatteryMgmtRequest><SettingList><Setting key='BatteryChargeMode'>Storage</Setting></SettingList></BatteryMgmtRequest>";
            }

            // The envelope is the same as for the read commands, except that the Parameter CDATA
            // now wraps the BatteryMgmtRequest built above.
            string strRequest = "<ContractRequest name='SystemManagement.BatteryMgmt'>";
            strRequest += "<Command name='Set-BatteryChargeMode' requestType=''>";
            strRequest += "<Parameter><![CDATA[";
            strRequest += status;
            strRequest += "]]></Parameter>";
            strRequest += " </Command>";
            strRequest += "</ContractRequest>";

            return GlobalVar.PluginInvokeEx(strRequest);
        }
    }
}
