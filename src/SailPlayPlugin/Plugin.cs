/*
 * Logs the plug-in's start and stop through the Serilog logger in PluginContext, so Initialize
 * must run first; Run keeps the project name that Stop then logs.
 */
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
			PluginContext.Log.Information("{ProjectName:l} {ReleaseVersion:l} ({ReleaseType:l}) started.", projectName, releaseVersion, releaseType);
		}

		public static void Stop()
		{
			PluginContext.Log.Information("{ProjectName:l} stopped.", _projectName);
		}
	}
}
