// Replaces the Sentry.Serilog package, not served: a sink on the served Sentry SDK.
using System;
using Serilog.Core;
using Serilog.Events;

namespace Sentry.Serilog
{
	public class SentrySink : ILogEventSink, IDisposable
	{
		private readonly SentrySerilogOptions _options;
		private readonly IDisposable _sdk;

		public SentrySink(SentrySerilogOptions options)
		{
			_options = options;
			_sdk = SentrySdk.Init(options);
		}

		public void Emit(LogEvent logEvent)
		{
			var message = logEvent.RenderMessage();
			// Serilog's Verbose and Debug are Sentry's Debug; each level above is one lower in Sentry.
			var level = (SentryLevel)Math.Max(0, (int)logEvent.Level - 1);
			if (logEvent.Level >= _options.MinimumEventLevel)
			{
				if (logEvent.Exception != null) SentrySdk.CaptureException(logEvent.Exception);
				else SentrySdk.CaptureMessage(message, level);
			}
			if (logEvent.Level >= _options.MinimumBreadcrumbLevel) SentrySdk.AddBreadcrumb(message, level: (BreadcrumbLevel)(level - 1));
		}

		public void Dispose()
		{
			_sdk.Dispose();
		}
	}
}
