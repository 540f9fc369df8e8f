/*
 * Builds the query string and base URL for contacting the alert web service. The request is tagged
 * with this machine's name and a list of its IP addresses with their MAC addresses.
 * BuildQueryString gathers those addresses through GetIPAddressesAndMACs, which resolves local
 * addresses through DNS and asks the Windows ARP helper for each MAC. BuildUrl then puts scheme,
 * host and port in front of whatever parameter text the caller passes.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Web;
using ZalroLio;

public static class NetworkInfo
{
    private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// SendARP takes an IPv4 address as a 32-bit integer and fills pMacAddr with up to PhyAddrLen
    /// bytes.
    /// </summary>
    [DllImport("iphlpapi.dll", ExactSpelling = true)]
    static extern int SendARP(int DestIP, int SrcIP, byte[] pMacAddr, ref int PhyAddrLen);
    /// <summary>
    /// Builds the url to the alert web service url
    /// </summary>
    /// <param name="alertID">The id of the alert</param>
    /// <param name="galdedorSessionID">the current Session ID</param>
    /// <param name="alertToken">Full encrypted Token</param>
    /// <param name="alertPreview">weather or not this is for preview, perview can be send to the alert using the queues so aware</param>
    /// <param name="endPage">The page the alert service ends on</param>
    /// <param name="alertCAPText">The raw CAP Xml</param>
    /// <returns></returns>
    public static string BuildQueryString(int alertID, string galdedorSessionID, string alertToken, bool alertPreview, string endPage, string alertCAPText, bool useIPv6, bool useIPv4)
    {
		Dictionary<string, string> parameters = new Dictionary<string, string>(10);

		parameters.Add("lib_AlertID", alertID.ToString());
        parameters.Add("lib_Session", galdedorSessionID);
        parameters.Add("lib_Client", alertToken);

		string val = GetIPAddressesAndMACs(useIPv6,useIPv4);
		string converted = string.Empty;
		if(val != null)
        {
			converted = val.Replace(" ", string.Empty);
		}
		parameters.Add("lib_ClientMAC", converted);
		
		if (alertPreview)
        {
			parameters.Add("lib_Preview", "1");
        } 
        else
        {
			parameters.Add("lib_Preview", "0");
		}
		parameters.Add("lib_EndPage", endPage);
		parameters.Add("lib_CAPXml", alertCAPText);
		parameters.Add("lib_ClientName", Environment.MachineName);

		// Only the values are URL-encoded, since the keys are fixed names; each pair is followed
		// by '&' and the last one is removed, giving e.g. "lib_AlertID=5&lib_Session=abc&...".
		StringBuilder parsBuilder = new StringBuilder(600);
        if (parameters != null && parameters.Count > 0)
        {
            foreach (KeyValuePair<string, string> pair in parameters)
            {
				parsBuilder.Append(pair.Key);
				parsBuilder.Append('=');
				parsBuilder.Append(HttpUtility.UrlEncode(pair.Value));
				parsBuilder.Append('&');
            }
			parsBuilder.Remove(parsBuilder.Length - 1, 1);
        }
        return parsBuilder.ToString();
    }

    public static string BuildUrl (string serverName, int serverPort, bool useSSL, string parameters)
    {
		StringBuilder urlBuilder = new StringBuilder(600);

		if (serverPort == 443 || serverPort == 8443 || useSSL)
        {
			urlBuilder.Append("https://");
		} 
        else
        {
			urlBuilder.Append("http://");
		}
        urlBuilder.Append(serverName);
        if (serverPort != 80)
        {
			urlBuilder.Append(':');
			urlBuilder.Append(serverPort);
		}
		// Captured before the parameters are appended, so the logged URL holds only scheme, host
		// and port and keeps session and token values out of the log.
		string serverUrl = urlBuilder.ToString();
		// The parameters are appended verbatim, so the caller must supply any path and the '?'
		// separator.
		urlBuilder.Append(parameters);
		Log.Info("Contacting alert service with the following URL:" + serverUrl);

		return urlBuilder.ToString();
    }

    private static PhysicalAddress GetMacAddress(IPAddress openIP)
    {
		// SendARP takes an IPv4 address, so other addresses, and IPv4 addresses that ARP cannot
		// resolve, are looked up among the local network interfaces; if none matches, the MAC
		// prints as twelve zeros.
		int len = 6;
		byte[] buff = new byte[6];
		if (openIP.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork
			&& NetworkInfo.SendARP(BitConverter.ToInt32(openIP.GetAddressBytes(), 0), 0, buff, ref len) == 0)
		{
			return new PhysicalAddress(buff);
		}
		foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
		{
			foreach (UnicastIPAddressInformation ua in nic.GetIPProperties().UnicastAddresses)
			{
				if (ua.Address.Equals(openIP))
				{
					return nic.GetPhysicalAddress();
				}
			}
		}
		return new PhysicalAddress(new byte[6]);
	}

	private static string GetIPAddressesAndMACs(bool includeIpv6, bool includeIpv4)
	{
		string ipAddressesAndMacs = string.Empty;
		IPAddress[] addressList = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
		List<string> addresses = new List<string>();
		for (int i = 0; i < addressList.Length; i++)
		{
			string ipAddress = string.Empty;
			// Link-local IPv6 addresses (text starting "fe80") are skipped; when IPv6 is not
			// wanted, IPv6 entries fall through to the IPv4 check below.
			if (includeIpv6 && (addressList[i].AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6))
			{
				if(!addressList[i].ToString().StartsWith("fe80"))
                {
					ipAddress = GetIPv6AddressWithColon(addressList[i]);
				}				
			}
			else if (includeIpv4 && (MessageMonitorCXF.IsValidIP(addressList[i].ToString())))
			{
				ipAddress = addressList[i].ToString();
				
			}
			if (!string.IsNullOrEmpty(ipAddress))
            {
				PhysicalAddress mac = NetworkInfo.GetMacAddress(addressList[i]);
				addresses.Add(ipAddress + "," + mac.ToString());
			}
		}

		// Entries are joined with ';' with no trailing separator; when no address qualifies, the
		// result is an empty string.
		for (int j = 0; j < addresses.Count; j++)
		{
			ipAddressesAndMacs += addresses[j];
			if (j < addresses.Count - 1)
            {
				ipAddressesAndMacs += ";";
			}
		}
		if(String.IsNullOrEmpty(ipAddressesAndMacs))
        {
			ipAddressesAndMacs = string.Empty;
		}
		return ipAddressesAndMacs;
	}
	// writes an IPv6 address as colon separated groups of hex digits
	private static string GetIPv6AddressWithColon(IPAddress longAddress)
	{
		// All eight groups are written in full with no "::" shortening, so ::1 becomes
		// "0000:0000:0000:0000:0000:0000:0000:0001".
		byte[] bytes = longAddress.GetAddressBytes();

		var sb = new StringBuilder();
		for (var i = 0; i < 16; i += 2)
		{
			sb.AppendFormat("{0:x2}{1:x2}:", bytes[i], bytes[i + 1]);
		}

		// Remove trailing colon
		sb.Length--;

		return sb.ToString();
	}
}
