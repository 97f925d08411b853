/*
 * Reads and sets the keyboard backlight through the SystemManagement.Keyboard contract by building
 * request XML and sending it with GlobalVar.PluginInvokeEx, returning the plugin's raw reply or
 * error text.
 */
using System.Windows;

namespace PlugIn_Harmony.DependDlls
{
    public class KeyboardManager
    {
        public KeyboardManager()
        { }

        public string isSupportEx()
        {
            string strRequest = "<ContractRequest name='SystemManagement.Keyboard'>";
            strRequest += "<Command name='Get-Capability' requestType=''>";
            strRequest += "<Parameter><![CDATA[]]></Parameter>";
            strRequest += " </Command>";
            strRequest += "</ContractRequest>";

            return GlobalVar.PluginInvokeEx(strRequest);
        }

        public string GetBacklightStatusEx()
        {
            string strRequest = "<ContractRequest name='SystemManagement.Keyboard'>";
            // Get-Backlight pairs with the Set-Backlight command built in SetBacklightStatusEx.
            strRequest += "<Command name='Get-Backlight' requestType=''>";
            strRequest += "<Parameter><![CDATA[]]></Parameter>";
            strRequest += " </Command>";
            strRequest += "</ContractRequest>";

            return GlobalVar.PluginInvokeEx(strRequest);
        }

        public string SetBacklightStatusEx(int type)
        {
            // Codes map to KeyboardBacklightStatus values: 0 is Off, 1 is Level_1, 2 is Level_2.
            // Any other code leaves status empty, so Set-Backlight is sent with an empty payload.
            string status = "";
            if (type == 0)   //关闭背光
            {
                status = "<KeyboardSettingsRequest><SettingList><Setting key='KeyboardBacklightStatus'>Off</Setting></SettingList></KeyboardSettingsRequest>";
            }
            else if (type == 1) //一级背光
            {
                status = "<KeyboardSettingsRequest><SettingList><Setting key='KeyboardBacklightStatus'>Level_1</Setting></SettingList></KeyboardSettingsRequest>";
            }
            // A plain if after the else-if chain; since the codes differ, at most one branch
            // assigns status.
            if (type == 2)    //二级背光
            {
                status = "<KeyboardSettingsRequest><SettingList><Setting key='KeyboardBacklightStatus'>Level_2</Setting></SettingList></KeyboardSettingsRequest>";
            }

            string strRequest = "<ContractRequest name='SystemManagement.Keyboard'>";
            strRequest += "<Command name='Set-Backlight' requestType=''>";
            // The KeyboardSettingsRequest travels inside CDATA, so its markup passes through
            // Parameter as text.
            strRequest += "<Parameter><![CDATA[";
            strRequest += status;
            strRequest += "]]></Parameter>";
            strRequest += " </Command>";
            strRequest += "</ContractRequest>";

            return GlobalVar.PluginInvokeEx(strRequest);
        }
    }
}
