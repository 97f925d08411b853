/*
 * Exposes one COM-visible entry point that forwards each device call (audio profile, keyboard
 * backlight, touchpad, camera, paper display, hotspot, battery) to a manager object, which builds
 * the request and returns the plugin's string reply. With ClassInterfaceType.None, COM clients
 * reach the class only through IContractInterface. The managers are static, so every instance of
 * this class shares one set. Microphone calls are answered here with a fixed string.
 */
using System;
using PlugIn_Harmony;
using System.Runtime.InteropServices;
using PlugIn_Harmony.DependDlls;

namespace PluginsContract
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B85D79DD-1341-42CD-882E-2B52C7B27627")]
    public class CContractInterface : IContractInterface
    {
        //定义全局句柄
        private static TouchPadManager obj_touchpad_ = new TouchPadManager();
        /// <summary>
        /// Created once when the class is initialized; the managers keep no fields, so sharing them
        /// across instances and callers carries no per-call state.
        /// </summary>
        private static KeyboardManager obj_backlight_ = new KeyboardManager();
        private static AudioProfileManager obj_dolby_ = new AudioProfileManager();
        private static CameraManager obj_camera_ = new CameraManager();
        private static PaperDisplayManager obj_paperDisplay_ = new PaperDisplayManager();
        private static MicroPhoneManager obj_micphone_ = new MicroPhoneManager();
        private static HotSpotManager obj_hotspot_ = new HotSpotManager();
        private static BatteryManager obj_battery_ = new BatteryManager();

        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public CContractInterface()
        { }

        /// <summary>
        /// 杜比是否支持
        /// </summary>
        /// <returns></returns>
        public string IsSupportDolbyEx()
        {
            // Like most calls here, this ends in GlobalVar.PluginInvokeEx, so the first such call
            // also runs GlobalVar's machine brand lookups.
            return obj_dolby_.isSupportEx();
        }

        /// <summary>
        /// 获取杜比状态
        /// </summary>
        /// <returns></returns>
        public string GetDolbyStatusEx()
        {
            // Returns the plugin's reply text, "no found" when no plugin matches the request, or
            // an exception message.
            return obj_dolby_.GetAudioStatusEx();
        }

        /// <summary>
        /// 设置杜比状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public string SetDolbyStatusEx(int state)
        {
            // state 0 disables the audio profile and 1 enables it; other values send an empty
            // payload.
            return obj_dolby_.SetAudioStatusEx(state);
        }

        /// <summary>
        /// 键盘背光是否支持
        /// </summary>
        /// <returns></returns>
        public string IsSupportBacklightEx()
        {
            // Capability replies come straight from the plugin; nothing is parsed on this side.
            return obj_backlight_.isSupportEx();
        }

        /// <summary>
        /// 获取键盘背光状态
        /// </summary>
        /// <returns></returns>
        public string GetBacklightStatusEx()
        {
            return obj_backlight_.GetBacklightStatusEx();
        }

        /// <summary>
        /// 设置键盘背光状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public string SetBacklightStatusEx(int state) 
        {
            // state 0 turns the backlight off; 1 and 2 pick levels 1 and 2.
            return obj_backlight_.SetBacklightStatusEx(state);
        }

        /// <summary>
        /// 触控板是否支持
        /// </summary>
        /// <returns></returns>
        public string IsSupportTouchPadEx()
        {
            return obj_touchpad_.isSupportEx();
        }

        /// <summary>
        /// 获取触控板状态
        /// </summary>
        /// <returns></returns>
        public string GetTouchPadStatusEx()
        {
            // On 64-bit machines whose brand is "think", this runs the touchpad helper and may
            // wait up to 5 seconds.
            return obj_touchpad_.GetTouchPadStatusEx();
        }

        /// <summary>
        /// 设置触控板状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public string SetTouchPadStatusEx(int state)
        {
            // On those machines this only launches the helper and returns a fixed message without
            // waiting for the result.
            return obj_touchpad_.SetTouchPadStatusEx(state);
        }

        /// <summary>
        /// 摄像头是否支持
        /// </summary>
        /// <returns></returns>
        public string IsSupportCameraEx()
        {
            return obj_camera_.isSupportEx();
        }

        /// <summary>
        /// 获取摄像头状态
        /// </summary>
        /// <returns></returns>
        public string GetCameraStatusEx()
        {
            return obj_camera_.GetCameraStatusEx();
        }

        /// <summary>
        /// 设置摄像头状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public string SetCameraStatusEx(int state)
        {
            // state 0 and 1 turn privacy on and off for the front camera; 2 and 3 do the same for
            // the rear camera.
            return obj_camera_.SetCameraStatusEx(state);
        }

        /// <summary>
        /// 麦克风是否支持
        /// </summary>
        /// <returns></returns>
        public string IsSupportMicphoneEx()
        {
            // Answered here without any plugin call; the microphone manager has no methods to
            // forward to.
            return "no support";
        }

        /// <summary>
        /// 获取麦克风状态
        /// </summary>
        /// <returns></returns>
        public string GetMicphoneStatusEx()
        {
            return "no support";
        }

        /// <summary>
        /// 设置麦克风状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public string SetMicphoneStatusEx(int state)
        {
            return "no support";
        }
        
        /// <summary>
        /// 本方式是否支持
        /// </summary>
        /// <returns></returns>
        public string IsSupportPapaerdisplayEx()
        {
            return obj_paperDisplay_.isSupportEx();
        }

        /// <summary>
        /// 获取本方式状态
        /// </summary>
        /// <returns></returns>
        public string GetPapaerdisplayStatusEx()
        {
            return obj_paperDisplay_.GetPaperDisplayStatusEx();
        }

        /// <summary>
        /// 设置本方式状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public string SetPapaerdisplayStatusEx(int state)
        {
            // state 0 sets automatic paper display Off and 1 sets it On.
            return obj_paperDisplay_.SetPaperDisplayStatusEx(state);
        }

        /// <summary>
        /// 获取热点是否支持
        /// </summary>
        /// <returns></returns>
        public string IsSupportHotSoptEx()
        {
            return obj_hotspot_.isSupportEx();
        }

        /// <summary>
        /// 热点状态
        /// </summary>
        /// <returns></returns>
        public string GetHotSoptStatusEx()
        {
            return obj_hotspot_.GetHotSpotStatusEx();
        }

        /// <summary>
        /// 设置热点状态
        /// </summary>
        /// <param name="state"></param>
        /// <param name="shareName"></param>
        /// <param name="shareKey"></param>
        /// <returns></returns>
        public string SetHotSoptStatusEx(int state, string shareName, string shareKey) 
        {
            // shareName and shareKey take effect only when state is 1, which starts the hotspot; 0
            // stops it.
            return obj_hotspot_.SetHotSpotStatusEx(state, shareName, shareKey);
        }

        /// <summary>
        /// 充电管理是否支持
        /// </summary>
        /// <returns></returns>
        public string IsSupportBatteryEx()
        {
            return obj_battery_.isSupportEx();
        }

        /// <summary>
        /// 获取电池状态
        /// </summary>
        /// <returns></returns>
        public string GetBatteryStatusEx()
        {
            // Battery status and charge mode come from separate plugin requests.
            return obj_battery_.GetBatteryStatusEx();
        }

        /// <summary>
        /// 获取充电状态
        /// </summary>
        /// <returns></returns>
        public string GetBatteryChargeModeEx()
        {
            return obj_battery_.GetBatteryChargeModeEx();
        }

        /// <summary>
        /// 设置充电状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public string SetBatteryChargeModeEx(int state)
        {
            // state 0, 1 and 2 each select a different charge mode; other values send an empty
            // payload.
            return obj_battery_.SetBatteryChargeModeEx(state);
        }
    }
}
