/*
 * Reads and writes a device identifier as a string under a fixed key in the current user's
 * registry, returning Guid.Empty when it is absent or unparsable.
 */
using System;
using Microsoft.Win32;

namespace TeltaTro.MelsaNex.SolvoVio
{
    class RegistryInfo
    {
		const string _root = "Software\\TeltaTro\\TeltaTro\\Professional";
		const string _deviceId = "DeviceID";

		public static Guid DeviceId
		{
			get
			{
				Guid deviceID = Guid.Empty;
				var val = GetValue(_deviceId);
				if (val != null)
                {
					// On parse failure TryParse sets deviceID to Guid.Empty, as with the empty
					// string returned when the key is missing.
					Guid.TryParse(val, out deviceID);
                }
				return deviceID;
			}
			set
			{
				SetValue(_deviceId, value.ToString());
			}
		}

		static string GetValue(string name)
		{
			string result = string.Empty;
			using (RegistryKey rkApp = Registry.CurrentUser.OpenSubKey(_root))
			{
				if (rkApp != null)
				{
					// A missing or non-string value gives null.
					result = rkApp.GetValue(name) as string;
					rkApp.Close();
				}
			}
			return result;
		}

		static void SetValue(string name, string value)
		{
			try
			{
				// OpenSubKey does not create the key, so nothing is written if it is absent; any
				// exception is discarded.
				using (RegistryKey rkApp = Registry.CurrentUser.OpenSubKey(_root, true))
				{
					if (rkApp != null)
						rkApp.SetValue(name, value);
				}
			}
			catch (Exception)
			{
			}
        }
    }
}
