// Stand-in for PluginSeeker of IMCSubReader.dll, the subscription reader of the maker's plugin
// service, which no registry serves. It finds the plugin serving a request's contract in
// subscription.xml beside this assembly.
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace IMCSubReader
{
    public class PluginSeeker
    {
        /// <summary>
        /// The plugin that subscription.xml lists for the contract named by the request's
        /// root &lt;ContractRequest name='…'&gt;, or null when no plugin lists it.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static PluginModel GetMatchedPlugin(string request)
        {
            string contractName = (string)XElement.Parse(request).Attribute("name");
            string folder = Path.GetDirectoryName(typeof(PluginSeeker).Assembly.Location);
            XElement plugin = XDocument.Load(Path.Combine(folder, "subscription.xml")).Root.Elements("Plugin")
                .FirstOrDefault(p => p.Elements("Contract").Any(c => (string)c.Attribute("name") == contractName));
            if (plugin == null)
                return null;

            return new PluginModel { PluginPath = Path.Combine(folder, (string)plugin.Attribute("path")) };
        }
    }
}
