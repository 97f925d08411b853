// Stand-in for the device-side plugins of the maker's plugin service, which carry each contract to
// the machine's hardware. It keeps the device's state in device.xml beside this assembly: a Get
// answers the settings stored now, a Set stores the settings of its parameter and writes the file.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SystemManagementPlugin
{
    public class PluginEntry
    {
        /// <summary>
        /// Answers one &lt;ContractRequest&gt; from the device's state in device.xml.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="callback"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public string HandleAppRequest(string request, Func<string, bool> callback, object context)
        {
            XElement contractRequest = XElement.Parse(request);
            string contractName = (string)contractRequest.Attribute("name");
            XElement command = contractRequest.Element("Command");
            string commandName = (string)command.Attribute("name");
            XElement response = new XElement("ContractResponse", new XAttribute("name", contractName), new XAttribute("command", commandName));

            string devicePath = Path.Combine(Path.GetDirectoryName(typeof(PluginEntry).Assembly.Location), "device.xml");
            XDocument device = XDocument.Load(devicePath);
            XElement contract = device.Root.Elements("Contract").FirstOrDefault(c => (string)c.Attribute("name") == contractName);
            if (commandName == "Get-Capability")
            {
                return Answer(response, new XElement("Capability", contract == null ? "NotSupported" : "Supported"));
            }

            XElement state = contract?.Elements().FirstOrDefault(e => (string)e.Attribute("get") == commandName || (string)e.Attribute("set") == commandName);
            if (state == null)
                return Answer(response, new XElement("Error", "unknown command"));

            if ((string)state.Attribute("set") == commandName)
            {
                string parameter = command.Element("Parameter").Value;
                XElement[] settings = parameter.Length == 0 ? new XElement[0] : XElement.Parse(parameter).Descendants("Setting").ToArray();
                if (settings.Length == 0)
                    return Answer(response, new XElement("Error", "no Setting in the parameter"));

                foreach (XElement setting in settings)
                {
                    XElement stored = state.Descendants("Setting").FirstOrDefault(s => (string)s.Attribute("key") == (string)setting.Attribute("key")
                        && (string)s.Parent.Attribute("Location") == (string)setting.Parent.Attribute("Location"));
                    if (stored == null)
                        return Answer(response, new XElement("Error", "unknown setting " + (string)setting.Attribute("key")));
                    stored.Value = setting.Value;
                }
                device.Save(devicePath);
            }

            return Answer(response, new XElement(state.Name, state.Elements()));
        }

        /// <summary>
        /// The answer: the response holding its content, as one line of XML.
        /// </summary>
        /// <param name="response"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        private static string Answer(XElement response, XElement content)
        {
            response.Add(content);
            return response.ToString(SaveOptions.DisableFormatting);
        }
    }
}
