// Stand-in for the vendor's web service, which this machine cannot reach: the update service answers from the
// releases published to it, and the licence service refuses every key.
using System;
using System.Collections.Generic;

namespace update.jalsavik.com
{
	public class VersionInfo
	{
		public string Version { get; set; }
		public string InfoURL { get; set; }
		public bool Beta { get; set; }
	}

	public class UpdateService
	{
		/// <summary>
		/// The releases published to the service.
		/// </summary>
		public static readonly List<VersionInfo> Releases = new List<VersionInfo>();

		/// <summary>
		/// The newest release above currentVersion, beta releases only when includeBeta is set; null when there
		/// is none.
		/// </summary>
		public VersionInfo GetNewerVersion(string currentVersion, bool includeBeta)
		{
			VersionInfo newest = null;
			Version newestVersion = new Version(currentVersion);
			foreach (VersionInfo release in Releases)
			{
				Version version = new Version(release.Version);
				if ((includeBeta || !release.Beta) && version > newestVersion)
				{
					newest = release;
					newestVersion = version;
				}
			}
			return newest;
		}
	}

	public class LicenseService
	{
		public bool IsValid(string licenseKey)
		{
			return false;
		}
	}
}
