namespace GooglePlayGames
{

    public class PluginVersion
    {
        /// <summary>
        /// Integer form of the plugin version, usable for numeric comparisons.
        /// </summary>
        public const int VersionInt = 2306;
        public const string VersionString = "0.9.02";

        // These are the Google Play Services library versions that the plugin supports.
        public const long MinGmsCoreVersionCode = 4452000;
    }
}
