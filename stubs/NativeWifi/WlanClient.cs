// Plain stand-in for the managed wrapper of the Windows Native Wifi API (NativeWifi), which no
// registry serves: the wireless adapters are a device that only Windows' WLAN service reports.
// It holds the members FormCommonCode calls; without that service this machine has no
// interfaces, so nothing is read.
using System;

namespace NativeWifi
{
    public class WlanClient : IDisposable
    {
        public WlanClient.WlanInterface[] Interfaces
        {
            get { return new WlanInterface[0]; }
        }

        public void Dispose()
        {
        }

        public class WlanInterface
        {
            public Wlan.WlanConnectionAttributes CurrentConnection { get; private set; }

            public Wlan.WlanAvailableNetwork[] GetAvailableNetworkList(int flags)
            {
                return new Wlan.WlanAvailableNetwork[0];
            }
        }
    }

    public static class Wlan
    {
        public struct WlanConnectionAttributes
        {
            public string profileName;
            public WlanAssociationAttributes wlanAssociationAttributes;
        }

        public struct WlanAssociationAttributes
        {
            public byte[] dot11Bssid;
        }

        public struct WlanAvailableNetwork
        {
            public string profileName;
        }
    }
}
