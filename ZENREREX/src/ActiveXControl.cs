using System;
using System.Runtime.InteropServices;

namespace ZENREREX
{
    /// <summary>
    /// Base of every HR* class: COM-visible, and tells a host through IObjectSafety that the control is
    /// safe for scripting and for initialisation.
    /// </summary>
    [ComVisible(true)]
    public class ActiveXControl : IObjectSafety
    {
        const int INTERFACESAFE_FOR_UNTRUSTED_CALLER = 0x00000001;
        const int INTERFACESAFE_FOR_UNTRUSTED_DATA = 0x00000002;
        const int S_OK = 0;
        const int E_FAIL = unchecked((int)0x80004005);
        const int Safe = INTERFACESAFE_FOR_UNTRUSTED_CALLER | INTERFACESAFE_FOR_UNTRUSTED_DATA;

        public int GetInterfaceSafetyOptions(ref Guid riid, ref int pdwSupportedOptions, ref int pdwEnabledOptions)
        {
            pdwSupportedOptions = Safe;
            pdwEnabledOptions = Safe;
            return S_OK;
        }

        /// <summary>Accepts any request within the supported options.</summary>
        public int SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnableOptions)
        {
            return (dwOptionSetMask & ~Safe) == 0 ? S_OK : E_FAIL;
        }
    }
}
