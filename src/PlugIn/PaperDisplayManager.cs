/*
 * Reads and switches the automatic paper display setting through the SystemManagement.PaperDisplay
 * contract, building request XML and forwarding it with GlobalVar.PluginInvokeEx. Replies pass
 * back unchanged, including "no found" when no plugin matches.
 */
using System.Windows;

namespace PlugIn_Harmony.DependDlls
{
    public class PaperDisplayManager
    {
        public PaperDisplayManager()
        { }

        public string isSupportEx()
        {
            // Capability query with no payload, so the CDATA section is empty.
            string strRequest = "<ContractRequest name='SystemManagement.PaperDisplay'>";
            strRequest += "<Command name='Get-Capability' requestType=''>";
            strRequest += "<Parameter><![CDATA[]]></Parameter>";
            strRequest += " </Command>";
            strRequest += "</ContractRequest>";

            return GlobalVar.PluginInvokeEx(strRequest);
        }

        public string GetPaperDisplayStatusEx()
        {
            string strRequest = "<ContractRequest name='SystemManagement.PaperDisplay'>";
            // Get-PaperDisplaySettings pairs with the Set-PaperDisplaySettings command below.
            strRequest += "<Command name='Get-PaperDisplaySettings' requestType=''>";
            strRequest += "<Parameter><![CDATA[]]></Parameter>";
            strRequest += " </Command>";
            strRequest += "</ContractRequest>";

            return GlobalVar.PluginInvokeEx(strRequest);
        }

        public string SetPaperDisplayStatusEx(int type)
        {
            // 0 sends AutoPaperDisplay Off and 1 sends On; any other code leaves status empty, and
            // Set-PaperDisplaySettings goes out with an empty CDATA payload.
            string status = "";
            if (type == 0)   //关闭
            {
                status = "<PaperDisplaySettingsRequest><SettingList><Setting key='AutoPaperDisplay'>Off</Setting></SettingList></PaperDisplaySettingsRequest>";
            }
            else if (type == 1) //打开
            {
                status = "<PaperDisplaySettingsRequest><SettingList><Setting key='AutoPaperDisplay'>On</Setting></SettingList></PaperDisplaySettingsRequest>";
            }

            // The envelope stays the same as for the reads; only the command name and the CDATA
            // payload change.
            string strRequest = "<ContractRequest name='SystemManagement.PaperDisplay'>";
            strRequest += "<Command name='Set-PaperDisplaySettings' requestType=''>";
            strRequest += "<Parameter><![CDATA[";
            strRequest += status;
            strRequest += "]]></Parameter>";
            strRequest += " </Command>";
            strRequest += "</ContractRequest>";

            return GlobalVar.PluginInvokeEx(strRequest);
        }
    }
}
