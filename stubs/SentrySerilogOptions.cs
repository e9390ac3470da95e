// Replaces the Sentry.Serilog package, not served: its options.
using Serilog.Events;

namespace Sentry.Serilog
{
	public class SentrySerilogOptions : SentryOptions
	{
		public LogEventLevel MinimumBreadcrumbLevel { get; set; }
		public LogEventLevel MinimumEventLevel { get; set; }
	}
}
