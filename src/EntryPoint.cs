/*
 * Host-loaded plugin entry point that builds Serilog logging and then starts the SailPlay plugin,
 * handing it a shared stack of subscriptions. Logging goes to an HTTP endpoint, to Sentry and to
 * the host's own log. Setup failures are logged to the host log rather than thrown. Dispose tears
 * things down in reverse: it stops the plugin, releases the subscriptions, shuts down the view
 * session and flushes Serilog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Awesome.Iiko.ViewSession;
using Plugin.Extensions;
using Resto.Front.Api;
using Resto.Front.Api.Attributes;
using Sentry.Serilog;
using Serilog;

namespace Plugin
{
	[PluginLicenseModuleId(Consts.PluginLicenseModuleId)]
	public sealed class EntryPoint : IFrontPlugin
	{
		/// <summary>
		/// Filled by Plugin.Run and emptied in Dispose; as a stack, the most recently added
		/// subscription is released first.
		/// </summary>
		private readonly Stack<IDisposable> subscriptions;
		public EntryPoint()
		{
			subscriptions = new Stack<IDisposable>();
			try
			{
				// Logging is configured before the view session and plugin start, so their log
				// calls find the sinks already in place.
				InitializeComponents();
				ViewSession.Initialize();
				SailPlayPlugin.Plugin.Run(subscriptions, Consts.ProjectName, Consts.ReleaseType, Consts.ReleaseVersion);
			}
			catch (Exception e)
			{
				// The exception is not rethrown, so the plugin object is still created even if
				// setup stopped partway through.
				PluginContext.Log.Error(e.Message, e);
			}
		}

		private void InitializeComponents()
		{
			InitializeLogger();
			SailPlayPlugin.PluginContext.Initialize();
		}

		private static void InitializeLogger()
		{
			Serilog.Log.Logger = new Serilog.LoggerConfiguration()
				.Enrich.WithProperty("ProjectName", Consts.ProjectName)
				.Enrich.WithProperty("SourceName", Consts.SourceName)
				.Enrich.WithProperty("ReleaseVersion", Consts.ReleaseVersion)
				.Enrich.WithProperty("ReleaseType", Consts.ReleaseType)
				.WriteTo.Http(Consts.ElkUrl, null)
				.WriteTo.Sentry(item =>
					{
						item.Dsn = Consts.SentryDsn;
						item.SendDefaultPii = true;
						item.StackTraceMode = Sentry.StackTraceMode.Enhanced;
						item.MaxBreadcrumbs = 100;
						item.Environment = Consts.ReleaseType;
						item.Release = Consts.ReleaseVersion;
						item.MinimumBreadcrumbLevel = Serilog.Events.LogEventLevel.Information;
						// Information and above become Sentry breadcrumbs, while only Warning and
						// above are sent as Sentry events.
						item.MinimumEventLevel = Serilog.Events.LogEventLevel.Warning;
						item.DefaultTags.Add("ProjectName", Consts.ProjectName);
						item.DefaultTags.Add("SourceName", Consts.SourceName);
						item.DefaultTags.Add("ReleaseVersion", Consts.ReleaseVersion);
						item.DefaultTags.Add("ReleaseType", Consts.ReleaseType);
						// The host terminal and restaurant are read once here, so these tags keep
						// their values for the logger's lifetime.
						AddIikoTags(item);
					})
				.WriteTo.IikoSink()
				.CreateLogger();
		}

		private static void AddIikoTags(SentrySerilogOptions item)
		{
			var terminal = PluginContext.Operations.GetHostTerminal();
			item.DefaultTags.Add("TerminalId", terminal.Id.ToString());
			item.DefaultTags.Add("TerminalName", terminal.Name);

			var restaurant = PluginContext.Operations.GetHostRestaurant();
			item.DefaultTags.Add("RestaurantName", restaurant.Name);
			item.DefaultTags.Add("DepartmentCode", restaurant.DepartmentCode);
		}

		public void Dispose()
		{
			try
			{
				SailPlayPlugin.Plugin.Stop();
			}
			catch (InvalidComObjectException)
			{
			}
			catch (Exception e)
			{
				PluginContext.Log.Error(e.Message, e);
			}

			while (subscriptions.Any())
			{
				// Each subscription is disposed in its own try, so one failing disposal does not
				// leave the rest undisposed.
				try
				{
					subscriptions.Pop().Dispose();
				}
				catch (InvalidComObjectException)
				{
				}
				catch (Exception e)
				{
					PluginContext.Log.Error(e.Message, e);
				}
			}

			try
			{
				ViewSession.Shutdown();
			}
			catch (Exception e)
			{
				PluginContext.Log.Error(e.Message, e);
			}
			// Flushed only after teardown, so events logged while stopping are still delivered;
			// the last message uses the host log directly.
			Serilog.Log.CloseAndFlush();
			PluginContext.Log.Info("Plugin stopped.");
		}
	}
}
