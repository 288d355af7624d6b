using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;

namespace PeripheralCommunications {
	/// <summary>
	/// The host's side of the device's USB network adapter: the address it must hold, and the
	/// check and setting of that address.
	/// </summary>
	public static class FunctionComTCCP_UM {
		public const string DefaultLocalIPAddress = "192.168.1.2";
		public const string DefaultLocalSubnetMask = "255.255.255.0";

		/// <summary>
		/// Descriptions the installed driver gives the adapter; under Mono on Linux the description
		/// is the interface name.
		/// </summary>
		public static readonly string[] Descriptions = { "Remote NDIS Compatible Device", "usb0" };

		/// <summary>
		/// True when an adapter with one of the descriptions holds the address with the mask.
		/// </summary>
		public static bool CheckLocalIP(string ip, string mask, string[] descriptions) =>
			Adapters(descriptions).Any(adapter => adapter.GetIPProperties().UnicastAddresses
				.Any(address => address.Address.ToString() == ip && address.IPv4Mask?.ToString() == mask));

		/// <summary>
		/// Gives every adapter with one of the descriptions the static address and mask, through
		/// netsh, waiting for each.
		/// </summary>
		public static void SetLocalIP(string ip, string mask, string[] descriptions) {
			foreach (var adapter in Adapters(descriptions)) {
				var startInfo = new ProcessStartInfo("netsh", $"interface ip set address name=\"{adapter.Name}\" static {ip} {mask}") {
					CreateNoWindow = true,
					UseShellExecute = false
				};
				using (var process = Process.Start(startInfo)) {
					process.WaitForExit();
				}
			}
		}

		private static IEnumerable<NetworkInterface> Adapters(string[] descriptions) =>
			NetworkInterface.GetAllNetworkInterfaces().Where(adapter => descriptions.Contains(adapter.Description));
	}
}
