/*
 * Declares the COM-facing contract that CContractInterface implements; the fixed Guid gives COM
 * clients a stable interface ID. Every member returns a string: the plugin's reply, a fallback
 * text or an error message.
 */
using System;
using System.Runtime.InteropServices;

namespace PluginsContract
{
    /// <summary>
    /// contract interface for comunicating with com component. 
    /// </summary>
    [Guid("8014C9CD-5A15-41F0-889C-CB9EE0CC2284")]
    public interface IContractInterface
    {
        string IsSupportDolbyEx();

        string GetDolbyStatusEx();
       
        /// <summary>
        /// Set members take small integer codes, which the managers behind CContractInterface
        /// decode.
        /// </summary>
        string SetDolbyStatusEx(int state);

        string IsSupportBacklightEx();

        string GetBacklightStatusEx();

        string SetBacklightStatusEx(int state);

        string IsSupportTouchPadEx();

        string GetTouchPadStatusEx();

        string SetTouchPadStatusEx(int state);

        string IsSupportCameraEx();

        string GetCameraStatusEx();

        string SetCameraStatusEx(int state);    
        
        string IsSupportMicphoneEx();

        string GetMicphoneStatusEx();

        string SetMicphoneStatusEx(int state);

        string IsSupportPapaerdisplayEx();

        string GetPapaerdisplayStatusEx();

        string SetPapaerdisplayStatusEx(int state);

        string IsSupportHotSoptEx();

        string GetHotSoptStatusEx();

        /// <summary>
        /// shareName and shareKey are used only when state starts the hotspot.
        /// </summary>
        string SetHotSoptStatusEx(int state, string shareName, string shareKey);

        string IsSupportBatteryEx();

        string GetBatteryStatusEx();

        string GetBatteryChargeModeEx();

        string SetBatteryChargeModeEx(int state);
    }
}
