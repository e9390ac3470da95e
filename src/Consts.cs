/*
 * Compile-time settings: the license module id on EntryPoint, logging endpoints, and release and
 * project identifiers used to tag log output.
 */
namespace Plugin
{
	public static class Consts
	{
		public const int PluginLicenseModuleId = 21016318;
		public const string SentryDsn = "http://public@localhost:9000/1";
		public const string ElkUrl = "http://localhost:9200/";

		public const string ReleaseVersion = "3.15.0.9742";
		public const string ReleaseType = "dev";
		public const string ProjectName = "iiko-sailplay";
		public const string SourceName = "plugin";
		public const string PluginName = "SailPlayPlugin";
	}
}
