/*
 * Defines no members; CContractInterface answers every microphone call itself.
 */
using System.Windows;

namespace PlugIn_Harmony.DependDlls
{
    public class MicroPhoneManager
    {
        public MicroPhoneManager()
        { }
    }
}
