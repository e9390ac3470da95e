// Replaces the Sentry.Serilog package, not served: WriteTo.Sentry(...).
using System;
using Serilog;
using Serilog.Configuration;

namespace Sentry.Serilog
{
	public static class SentrySinkExtensions
	{
		public static LoggerConfiguration Sentry(this LoggerSinkConfiguration loggerConfiguration,
			Action<SentrySerilogOptions> configure)
		{
			var options = new SentrySerilogOptions();
			configure(options);
			return loggerConfiguration.Sink(new SentrySink(options));
		}
	}
}
