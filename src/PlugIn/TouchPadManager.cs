/*
 * Controls the touchpad in one of two ways, depending on the machine. When the cached brand equals
 * "think" in any letter case and the OS is 64-bit, it runs a helper executable; for reads, it then
 * waits on a named event and reads the helper's answer from a named memory-mapped file. On every
 * other machine it uses the SystemManagement.PointingDevice contract through
 * GlobalVar.PluginInvokeEx, like the other managers. Checking the brand reads GlobalVar, which on
 * first use triggers the machine-information lookup.
 */
using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Diagnostics;
using System.Threading;
using System.Windows;

namespace PlugIn_Harmony.DependDlls
{
    public class TouchPadManager
    {
        public TouchPadManager()
        { }

        public static string ReadIsSupport()
        {
            string infor = "";

            // The helper is expected beside the host executable: "QuickSetting.exe" in the host
            // path is replaced with "SetThinkTouchPad.exe".
            string cmdProcessPath = Process.GetCurrentProcess().MainModule.FileName;
            cmdProcessPath = cmdProcessPath.Replace("QuickSetting.exe", "SetThinkTouchPad.exe");

            if (!File.Exists(cmdProcessPath))
            {
                return "SetThinkTouchPad.exe file no found";
            }

            // A named, manual-reset event shared with the helper process. Resetting it before the
            // launch clears any signal left set by an earlier run, so only this run's signal ends
            // the wait.
            EventWaitHandle ThinkTouchPadSupport = new EventWaitHandle(false, EventResetMode.ManualReset, "SupportStateEvent");
            ThinkTouchPadSupport.Reset();
            Process.Start(cmdProcessPath, "Support");

            // Waits at most 5000 ms; on timeout, infor stays empty and the empty string is
            // returned.
            if (ThinkTouchPadSupport.WaitOne(5000))
            {
                MemoryMappedFile memTouchSupport = MemoryMappedFile.OpenExisting("TouchpadSupportState");
                using (MemoryMappedViewStream stream = memTouchSupport.CreateViewStream())
                {
                    // BinaryReader.ReadString expects a length-prefixed string, so the helper must
                    // write its answer in that format at the start of the mapping.
                    BinaryReader reader = new BinaryReader(stream);
                    infor = reader.ReadString();
                    Console.WriteLine(infor);
                }
            }
            return infor;
        }

        public static string ReadStatus()
        {
            string info = "";

            string cmdProcessPath = Process.GetCurrentProcess().MainModule.FileName;
            cmdProcessPath = cmdProcessPath.Replace("QuickSetting.exe", "SetThinkTouchPad.exe");

            if (!File.Exists(cmdProcessPath))
            {
                return "SetThinkTouchPad.exe file no found";
            }

            // The same handshake as ReadIsSupport, but with the GetStateEvent event and the
            // TouchpadState mapping.
            EventWaitHandle ThinkTouchPad = new EventWaitHandle(false, EventResetMode.ManualReset, "GetStateEvent");
            ThinkTouchPad.Reset();
            Process.Start(cmdProcessPath, "State");

            if (ThinkTouchPad.WaitOne(5000))
            {
                MemoryMappedFile memTouch = MemoryMappedFile.OpenExisting("TouchpadState");
                using (MemoryMappedViewStream stream = memTouch.CreateViewStream())
                {
                    BinaryReader reader = new BinaryReader(stream);
                    info = reader.ReadString();
                    Console.WriteLine(info);
                }
            }

            return info;
        }

        public static string SetStatus(int type)
        {
            string cmdProcessPath = Process.GetCurrentProcess().MainModule.FileName;
            cmdProcessPath = cmdProcessPath.Replace("QuickSetting.exe", "SetThinkTouchPad.exe");

            if (!File.Exists(cmdProcessPath))
            {
                return "SetThinkTouchPad.exe file no found";
            }

            // Setting does not wait for the helper: 0 launches it with "False", 1 with "True", and
            // any other code launches nothing. The same fixed message is returned in every case
            // once the helper file exists.
            if (type == 0)
            {
                //close
                Process.Start(cmdProcessPath, "False");
            }
            else if (type == 1)
            {
                //open
                Process.Start(cmdProcessPath, "True");
            }

            return "Machine type is think, starting x64 setting process.";
        }

        public string isSupportEx()
        {
            // String.Compare with ignoreCase true matches "think" in any letter case; the helper
            // path needs both that brand and a 64-bit OS.
            if (String.Compare(GlobalVar.machineTypeBrand_, "think", true) == 0 && Environment.Is64BitOperatingSystem)
                return TouchPadManager.ReadIsSupport();

            string strRequest = "<ContractRequest name='SystemManagement.PointingDevice'>";
            strRequest += "<Command name='Get-Capability' requestType=''>";
            strRequest += "<Parameter><![CDATA[]]></Parameter>";
            strRequest += " </Command>";
            strRequest += "</ContractRequest>";

            return GlobalVar.PluginInvokeEx(strRequest);
        }

        public string GetTouchPadStatusEx()
        {
            if (String.Compare(GlobalVar.machineTypeBrand_, "think", true) == 0 && Environment.Is64BitOperatingSystem)
                return TouchPadManager.ReadStatus();

            string strRequest = "<ContractRequest name='SystemManagement.PointingDevice'>";
            strRequest += "<Command name='Get-TouchPadSettings' requestType=''>";
            strRequest += "<Parameter><![CDATA[]]></Parameter>";
            strRequest += " </Command>";
            strRequest += "</ContractRequest>";

            return GlobalVar.PluginInvokeEx(strRequest);
        }

        public string SetTouchPadStatusEx(int type)
        {
            if (String.Compare(GlobalVar.machineTypeBrand_, "think", true) == 0 && Environment.Is64BitOperatingSystem)
                return TouchPadManager.SetStatus(type);

            // On the contract path, 0 sends TouchPadEnabled False and 1 sends True; other codes
            // send an empty payload.
            string status = "";
            if (type == 0)   //关闭触控板
            {
                status = "<PointingDeviceRequest><SettingList><Setting key='TouchPadEnabled'>False</Setting></SettingList></PointingDeviceRequest>";
            }
            else if (type == 1) //打开触控板
            {
                status = "<PointingDeviceRequest><SettingList><Setting key='TouchPadEnabled'>True</Setting></SettingList></PointingDeviceRequest>";
            }

            string strRequest = "<ContractRequest name='SystemManagement.PointingDevice'>";
            strRequest += "<Command name='Set-TouchPadSettings' requestType=''>";
            strRequest += "<Parameter><![CDATA[";
            strRequest += status;
            strRequest += "]]></Parameter>";
            strRequest += " </Command>";
            strRequest += "</ContractRequest>";

            return GlobalVar.PluginInvokeEx(strRequest);
        }
    }
}
