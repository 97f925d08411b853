/*
 * Drives the IContractInterface implementation end to end: each test mostly calls a Set method,
 * then the matching Get, and checks the answered XML. Setting pulls one value out of an answer by
 * key and, for cameras, by Location, while Device reads device.xml itself so that values no test
 * sets can be compared with what is stored. The Set calls share device.xml, so tests run one at a
 * time, and each writes a value before reading it back rather than assuming a starting state.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using PlugIn_Harmony;
using PluginsContract;
using Xunit;

// The tests share the device's state in device.xml.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PlugIn_Harmony.Tests
{
    public class ContractInterfaceTests
    {
        /// <summary>
        /// xUnit makes a new instance of the test class for each test, so each test gets its own
        /// CContractInterface.
        /// </summary>
        private readonly IContractInterface contract_ = new CContractInterface();

        /// <summary>
        /// The value of the Setting with this key in an answer, inside the camera of this location when one is named.
        /// </summary>
        private static string Setting(string answer, string key, string location = null)
        {
            // Single throws on zero or several matches, so a missing key fails the test, and so
            // does "CameraPrivacyOn" with no location, because it matches both the Front and Rear
            // settings.
            return XElement.Parse(answer).Descendants("Setting")
                .Single(s => (string)s.Attribute("key") == key && (location == null || (string)s.Parent.Attribute("Location") == location)).Value;
        }

        /// <summary>
        /// The device's state as the stand-in plugin keeps it beside the tests.
        /// </summary>
        private static XElement Device()
        {
            // Loaded again on every call, so it shows the file as last saved.
            return XElement.Load(Path.Combine(Path.GetDirectoryName(typeof(ContractInterfaceTests).Assembly.Location), "device.xml"));
        }

        private static void AssertSupported(string answer)
        {
            // An answer without a Capability element throws here rather than failing the
            // assertion.
            Assert.Equal("Supported", XElement.Parse(answer).Element("Capability").Value);
        }

        [Fact]
        public void ContractThatNoPluginServesAnswersNoFound()
        {
            // The expected answer is the bare string "no found", not a ContractResponse.
            string request = "<ContractRequest name='SystemManagement.Nothing'><Command name='Get-Capability' requestType=''><Parameter><![CDATA[]]></Parameter> </Command></ContractRequest>";
            Assert.Equal("no found", GlobalVar.PluginInvokeEx(request));
        }

        [Fact]
        public void DolbyIsSetAndReadBack()
        {
            AssertSupported(contract_.IsSupportDolbyEx());
            // Setting 0 and then 1 makes the test pass whatever value was stored before; per the
            // assertions, 0 reads back "false" and 1 reads back "true".
            contract_.SetDolbyStatusEx(0);
            Assert.Equal("false", Setting(contract_.GetDolbyStatusEx(), "IsAudioProfileEnabled"));
            contract_.SetDolbyStatusEx(1);
            Assert.Equal("true", Setting(contract_.GetDolbyStatusEx(), "IsAudioProfileEnabled"));
        }

        [Fact]
        public void UnknownStateAnswersErrorAndKeepsSetting()
        {
            contract_.SetDolbyStatusEx(1);
            // State 7 must come back as an answer holding an Error element, not as an exception.
            Assert.NotNull(XElement.Parse(contract_.SetDolbyStatusEx(7)).Element("Error"));
            Assert.Equal("true", Setting(contract_.GetDolbyStatusEx(), "IsAudioProfileEnabled"));
        }

        [Fact]
        public void BacklightIsSetAndReadBack()
        {
            AssertSupported(contract_.IsSupportBacklightEx());
            contract_.SetBacklightStatusEx(2);
            Assert.Equal("Level_2", Setting(contract_.GetBacklightStatusEx(), "KeyboardBacklightStatus"));
            contract_.SetBacklightStatusEx(1);
            Assert.Equal("Level_1", Setting(contract_.GetBacklightStatusEx(), "KeyboardBacklightStatus"));
        }

        [Fact]
        public void TouchPadIsSetAndReadBack()
        {
            AssertSupported(contract_.IsSupportTouchPadEx());
            contract_.SetTouchPadStatusEx(0);
            // Unlike Dolby, the touch pad answers "False" and "True" with capitals, and the
            // comparison is case-sensitive.
            Assert.Equal("False", Setting(contract_.GetTouchPadStatusEx(), "TouchPadEnabled"));
            contract_.SetTouchPadStatusEx(1);
            Assert.Equal("True", Setting(contract_.GetTouchPadStatusEx(), "TouchPadEnabled"));

            // On a "think" machine a helper that never signals must not hang the queries.
            string brand = GlobalVar.machineTypeBrand_;
            // Restored in the finally block, because MachineBrandComesFromTheDevice expects the
            // brand read from the device.
            GlobalVar.machineTypeBrand_ = "think";
            try
            {
                Task support = Task.Run(() => contract_.IsSupportTouchPadEx());
                Task status = Task.Run(() => contract_.GetTouchPadStatusEx());
                // WaitAll returns false after 30 seconds, which fails the test, but a hung task
                // keeps running in the background.
                Assert.True(Task.WaitAll(new[] { support, status }, 30000));
            }
            finally
            {
                GlobalVar.machineTypeBrand_ = brand;
            }
        }

        [Fact]
        public void FrontAndRearCameraPrivacyAreSetApart()
        {
            AssertSupported(contract_.IsSupportCameraEx());
            // After 0 and then 3 the front camera reads True and the rear False; after 1 and then
            // 2 it is the reverse, so each code must change only its own camera's setting.
            contract_.SetCameraStatusEx(0);
            contract_.SetCameraStatusEx(3);
            string answer = contract_.GetCameraStatusEx();
            Assert.Equal("True", Setting(answer, "CameraPrivacyOn", "Front"));
            Assert.Equal("False", Setting(answer, "CameraPrivacyOn", "Rear"));
            contract_.SetCameraStatusEx(1);
            contract_.SetCameraStatusEx(2);
            answer = contract_.GetCameraStatusEx();
            Assert.Equal("False", Setting(answer, "CameraPrivacyOn", "Front"));
            Assert.Equal("True", Setting(answer, "CameraPrivacyOn", "Rear"));
        }

        [Fact]
        public void MicrophoneAnswersNoSupport()
        {
            // Each of the three calls must return the plain string, with no XML around it.
            Assert.Equal("no support", contract_.IsSupportMicphoneEx());
            Assert.Equal("no support", contract_.GetMicphoneStatusEx());
            Assert.Equal("no support", contract_.SetMicphoneStatusEx(1));
        }

        [Fact]
        public void PaperDisplayIsSetAndReadBack()
        {
            AssertSupported(contract_.IsSupportPapaerdisplayEx());
            contract_.SetPapaerdisplayStatusEx(1);
            Assert.Equal("On", Setting(contract_.GetPapaerdisplayStatusEx(), "AutoPaperDisplay"));
            contract_.SetPapaerdisplayStatusEx(0);
            Assert.Equal("Off", Setting(contract_.GetPapaerdisplayStatusEx(), "AutoPaperDisplay"));
        }

        [Fact]
        public void HotspotStartsWithShareNameAndKeyAndStops()
        {
            AssertSupported(contract_.IsSupportHotSoptEx());
            // The '&' and '<' must be escaped on the way into XML and come back unchanged, because
            // Setting reads the unescaped Value.
            contract_.SetHotSoptStatusEx(1, "Lab & <5>", "k&y<1");
            string answer = contract_.GetHotSoptStatusEx();
            Assert.Equal("Lab & <5>", Setting(answer, "ShareName"));
            Assert.Equal("k&y<1", Setting(answer, "ShareKey"));
            Assert.Equal("true", Setting(answer, "MobileHotspotStart"));
            // Stopping passes null for the name and key.
            contract_.SetHotSoptStatusEx(0, null, null);
            Assert.Equal("false", Setting(contract_.GetHotSoptStatusEx(), "MobileHotspotStart"));
        }

        [Fact]
        public void BatteryStatusAndChargeModeAreRead()
        {
            AssertSupported(contract_.IsSupportBatteryEx());
            // Compared with device.xml rather than a fixed number, because no test sets the
            // battery percentage.
            Assert.Equal(Setting(Device().ToString(), "RemainingPercentage"), Setting(contract_.GetBatteryStatusEx(), "RemainingPercentage"));
            // Per the assertions, 2 reads back "Storage" and 1 reads back "Quick".
            contract_.SetBatteryChargeModeEx(2);
            Assert.Equal("Storage", Setting(contract_.GetBatteryChargeModeEx(), "BatteryChargeMode"));
            contract_.SetBatteryChargeModeEx(1);
            Assert.Equal("Quick", Setting(contract_.GetBatteryChargeModeEx(), "BatteryChargeMode"));
        }

        [Fact]
        public void MachineBrandComesFromTheDevice()
        {
            // device.xml must hold exactly one Brand and one SubBrand element, or Single throws.
            Assert.Equal(Device().Descendants("Brand").Single().Value, GlobalVar.machineTypeBrand_);
            Assert.Equal(Device().Descendants("SubBrand").Single().Value, GlobalVar.machineTypeSubBrand_);
        }
    }
}
