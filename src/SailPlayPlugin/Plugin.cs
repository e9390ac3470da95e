using System;
using System.Collections.Generic;

namespace SailPlayPlugin
{
	public static class Plugin
	{
		private static string _projectName;

		public static void Run(Stack<IDisposable> subscriptions, string projectName, string releaseType, string releaseVersion)
		{
			_projectName = projectName;
			PluginContext.Log.Information("{ProjectName} {ReleaseVersion} ({ReleaseType}) started.", projectName, releaseVersion, releaseType);
		}

		public static void Stop()
		{
			PluginContext.Log.Information("{ProjectName} stopped.", _projectName);
		}
	}
}
