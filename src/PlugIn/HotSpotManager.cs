/*
 * Queries and toggles the mobile hotspot through the SystemManagement.MobileHotspot contract,
 * building request XML and sending it through GlobalVar.PluginInvokeEx. Starting the hotspot also
 * sends the network name and key, while stopping sends only the stop flag.
 */
using System.Windows;

namespace PlugIn_Harmony.DependDlls
{
    public class HotSpotManager
    {
        public HotSpotManager()
        { }

        public string isSupportEx()
        {
            string strRequest = "<ContractRequest name='SystemManagement.MobileHotspot'>";
            strRequest += "<Command name='Get-Capability' requestType=''>";
            strRequest += "<Parameter><![CDATA[]]></Parameter>";
            strRequest += " </Command>";
            strRequest += "</ContractRequest>";

            return GlobalVar.PluginInvokeEx(strRequest);
        }

        public string GetHotSpotStatusEx()
        {
            string strRequest = "<ContractRequest name='SystemManagement.MobileHotspot'>";
            strRequest += "<Command name='Get-HotspotSettings' requestType=''>";
            strRequest += "<Parameter><![CDATA[]]></Parameter>";
            strRequest += " </Command>";
            strRequest += "</ContractRequest>";

            return GlobalVar.PluginInvokeEx(strRequest);
        }

        public string SetHotSpotStatusEx(int type, string shareName, string shareKey)
        {
            // 0 stops the hotspot and ignores shareName and shareKey; 1 starts it with them; any
            // other code sends StartStopHotspot with an empty payload.
            string status = "";
            if (type == 0)  //关闭热点
            {
                status = "<MobileHotspotRequest><SettingList><Setting key='MobileHotspotStart'>false</Setting></SettingList></MobileHotspotRequest>";
            }
            else if( type == 1) //开启热点
            {
                // SecurityElement.Escape turns <, >, &, quotes and apostrophes into entities, so
                // the user text can neither close a Setting element nor end the surrounding CDATA
                // section with "]]>".
                status = "<MobileHotspotRequest><SettingList><Setting key='ShareName'>" + System.Security.SecurityElement.Escape(shareName) + "</Setting><Setting key='ShareKey'>" + System.Security.SecurityElement.Escape(shareKey) + "</Setting><Setting key='MobileHotspotStart'>true</Setting></SettingList></MobileHotspotRequest>";
            }

            string strRequest = "<ContractRequest name='SystemManagement.MobileHotspot'>";
            // Unlike the other managers, start and stop share one command name; the
            // MobileHotspotStart setting carries the direction.
            strRequest += "<Command name='StartStopHotspot' requestType=''>";
            strRequest += "<Parameter><![CDATA[";
            strRequest += status;
            strRequest += "]]></Parameter>";
            strRequest += " </Command>";
            strRequest += "</ContractRequest>";

            return GlobalVar.PluginInvokeEx(strRequest);
        }
    }
}
