/*
 * Builds XML ContractRequest messages for the SystemManagement.AudioProfile contract and passes
 * each one to GlobalVar.PluginInvokeEx, returning the matched plugin's reply string or an error
 * text. Every request uses one envelope: a named Command with an empty requestType, and a
 * Parameter whose CDATA carries that command's payload.
 */
using System.Windows;

namespace PlugIn_Harmony.DependDlls
{
    public class AudioProfileManager
    {
        public AudioProfileManager()
        { }
        
        public string isSupportEx()
        {
            // Capability query; the CDATA is empty because Get-Capability takes no payload.
            string strRequest = "<ContractRequest name='SystemManagement.AudioProfile'>";
            strRequest += "<Command name='Get-Capability' requestType=''>";
            strRequest += "<Parameter><![CDATA[]]></Parameter>";
            strRequest += " </Command>";
            strRequest += "</ContractRequest>";

            return GlobalVar.PluginInvokeEx(strRequest);
        }

        public string GetAudioStatusEx()
        {
            string strRequest = "<ContractRequest name='SystemManagement.AudioProfile'>";
            strRequest += "<Command name='Get-AudioProfileState' requestType=''>";
            strRequest += "<Parameter><![CDATA[]]></Parameter>";
            strRequest += " </Command>";
            strRequest += "</ContractRequest>";

            return GlobalVar.PluginInvokeEx(strRequest);
        }

        public string SetAudioStatusEx(int type)
        {
            string data = "";
            // 0 disables the profile and 1 enables it; any other value leaves data empty, so
            // Set-AudioProfileState is sent with an empty CDATA payload.
            if (type == 0)    //关闭
            {
                data = "<AudioProfileStateRequest><SettingList><Setting key='IsAudioProfileEnabled'>false</Setting></SettingList></AudioProfileStateRequest>";
            }
            else if (type == 1)   //打开
            {
                data = "<AudioProfileStateRequest><SettingList><Setting key='IsAudioProfileEnabled'>true</Setting></SettingList></AudioProfileStateRequest>";
            }

            string strRequest = "<ContractRequest name='SystemManagement.AudioProfile'>";
            strRequest += "<Command name='Set-AudioProfileState' requestType=''>";
            // The payload sits inside CDATA, so its own tags travel as text rather than as child
            // elements of Parameter.
            strRequest += "<Parameter><![CDATA[";
            strRequest += data;
            strRequest += "]]></Parameter>";
            strRequest += " </Command>";
            strRequest += "</ContractRequest>";


            return GlobalVar.PluginInvokeEx(strRequest);
        }
    }
}
