using System;

namespace GooglePlayGames {

  /// <summary>
  /// Version constants.  Tools use these constants to keep track
  /// of which version of the plugin is running.
  /// Update MinGmsCoreVersionCode if you change the version of GMS that the
  /// plugin uses.
  /// </summary>
  public class PluginVersion {
    /// <summary>
    /// Version constant for this release of the CPP plugin (used for tool-integration).
    /// </summary>
    public const string VersionKeyCPP = "00911";

    /// <summary>
    /// Version constant for this release of the U5 plugin (used for tool-integration).
    /// </summary>
    public const string VersionKeyU5 = "00915";

    /// <summary>
    /// Version constant for this release of the U5 27 patch(used for tool-integration).
    /// </summary>
    public const string VersionKey27Patch = "00927a";

    /// <summary>
    /// Version constant for this release of the jar resolver (used for tool-integration).
    /// </summary>
    public const string VersionKeyJarResolver = "00928";

    /// <summary>
    /// Version constant for this release of GPGS NativeCRM (used for integration tests)
    /// </summary>
    public const string VersionKeyNativeCRM = "00930";

    /// <summary>
    /// Version constant for this release of GPGS JNIStats (used for integration tests)
    /// </summary>
    public const string VersionKeyJNIStats = "00934";
    /// <summary>
    /// Version constant for this release of the jar resolver DLL (used for integration tests).
    /// </summary>
    public const string VersionKeyJarResolverDLL = "00935";

    /// <summary>
    /// The internal build version.
    /// </summary>
    public const int VersionInt = 2358;

    /// <summary>
    /// This version of the plugin.
    /// </summary>
    public const string VersionString = "0.9.36";

    /// <summary>
    /// Version key for the plugin (used for integration tests).
    /// </summary>
    public const string VersionKey = "00936";

    /// <summary>
    /// The minimum gms core version code.
    /// </summary>
    public const int MinGmsCoreVersionCode = 8487000;

    /// <summary>
    /// Minimum Google play services version for this plugin source.
    /// This can be kept in sync with the MinGmsCoreVersionCode as needed.
    /// </summary>
    public const string PlayServicesVersionConstraint = "9+";
  }
}
