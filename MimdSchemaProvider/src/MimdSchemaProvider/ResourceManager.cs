/*
 * Reads strings from a XAML resource dictionary inside the executing assembly, loaded lazily and
 * cached in a static field. GetString looks keys up through that cache and formats them with any
 * arguments.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;

namespace MimdSchemaProvider {

	public static class ResourceManager {

		private static ResourceDictionary _dictionary = null;

		private static ResourceDictionary ResourceDictionary {
			get {
				if (_dictionary == null) {
					_dictionary = new ResourceDictionary();
					string path = "/" + Assembly.GetExecutingAssembly().GetName().Name + ";component/MimdSchemaResourceDictionary.xaml";

					try {
						// First tries an absolute pack URI; on failure, the relative path is
						// loaded through Application.LoadComponent.
						_dictionary.Source = new Uri("pack://application:,,," + path, UriKind.RelativeOrAbsolute);
					} catch (Exception) {
						_dictionary = null;
					}

					try {
						if (_dictionary == null) {
							_dictionary = (ResourceDictionary)Application.LoadComponent(new Uri(path, UriKind.Relative));
						}
					} catch (Exception e) {
						Debug.WriteLine(e.Message);
					}
				}
				// If both loads fail this is null, and the next access retries loading.
				return _dictionary;
			}
		}

		public static string GetString(string key, params object[] args) {
			string value = "";

			try {
				value = ResourceDictionary[key].ToString();
				if (args != null && args.Length > 0)
					value = String.Format(value, args);
			} catch (Exception) {
				// Any failure, including a missing key, null dictionary or bad format arguments,
				// returns this text rather than throwing.
				return "Error: string '" + key + "' not found in ResourceDictionary";
			}

			return value;
		}
	}
}
