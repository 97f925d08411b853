// Stand-in for PluginModel of IMCSubReader.dll, the subscription reader of the maker's plugin
// service, which no registry serves. Only the member that the plug-in reads.

namespace IMCSubReader
{
    /// <summary>
    /// The plugin that serves a contract.
    /// </summary>
    public class PluginModel
    {
        /// <summary>
        /// Full path of the plugin's assembly.
        /// </summary>
        public string PluginPath { get; set; }
    }
}
