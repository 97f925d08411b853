/*
 * Reads and writes camera privacy settings over the SystemManagement.Camera contract by building
 * XML requests and passing them to GlobalVar.PluginInvokeEx. The setter turns a numeric code into
 * a CameraRequest that names one camera location and one CameraPrivacyOn value, so a single call
 * affects at most one of the front and rear cameras.
 */
using System.Windows;

namespace PlugIn_Harmony.DependDlls
{
    public class CameraManager
    {
        public CameraManager()
        { }

        public string isSupportEx()
        {
            string strRequest = "<ContractRequest name='SystemManagement.Camera'>";
            strRequest += "<Command name='Get-Capability' requestType=''>";
            strRequest += "<Parameter><![CDATA[]]></Parameter>";
            strRequest += " </Command>";
            strRequest += "</ContractRequest>";

            return GlobalVar.PluginInvokeEx(strRequest);
        }

        /// <summary>
        /// Reads the settings that SetCameraStatusEx writes, through the paired
        /// Get/Set-CameraControlSettings commands.
        /// </summary>
        public string GetCameraStatusEx()
        {
            string strRequest = "<ContractRequest name='SystemManagement.Camera'>";
            strRequest += "<Command name='Get-CameraControlSettings' requestType=''>";
            strRequest += "<Parameter><![CDATA[]]></Parameter>";
            strRequest += " </Command>";
            strRequest += "</ContractRequest>";

            return GlobalVar.PluginInvokeEx(strRequest);
        }

        public string SetCameraStatusEx(int type)
        {
            // Codes: 0 is front privacy on, 1 is front privacy off, 2 is rear privacy on, 3 is
            // rear privacy off. Turning a camera off means setting CameraPrivacyOn to True. Any
            // other code leaves status empty and sends an empty CDATA payload.
            string status = "";
            if (type == 0)   //关闭前置摄像头
            {
                status = "<CameraRequest><CameraSettingList><Camera Location='Front'><Setting key='CameraPrivacyOn'>True</Setting></Camera></CameraSettingList></CameraRequest>";
            }
            else if (type == 1) //打开前置摄像头
            {
                status = "<CameraRequest><CameraSettingList><Camera Location='Front'><Setting key='CameraPrivacyOn'>False</Setting></Camera></CameraSettingList></CameraRequest>";
            }
            // This test and the next are plain ifs rather than else-ifs, but the codes are
            // distinct, so at most one branch assigns status.
            if (type == 2) //关闭后置摄像头
            {
                status = "<CameraRequest><CameraSettingList><Camera Location='Rear'><Setting key='CameraPrivacyOn'>True</Setting></Camera></CameraSettingList></CameraRequest>";
            }
            if (type == 3) //打开后置摄像头
            {
                status = "<CameraRequest><CameraSettingList><Camera Location='Rear'><Setting key='CameraPrivacyOn'>False</Setting></Camera></CameraSettingList></CameraRequest>";
            }

            string strRequest = "<ContractRequest name='SystemManagement.Camera'>";
            strRequest += "<Command name='Set-CameraControlSettings' requestType=''>";
            strRequest += "<Parameter><![CDATA[";
            strRequest += status;
            strRequest += "]]></Parameter>";
            strRequest += " </Command>";
            strRequest += "</ContractRequest>";

            return GlobalVar.PluginInvokeEx(strRequest);
        }
    }
}
