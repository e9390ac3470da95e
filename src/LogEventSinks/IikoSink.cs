/*
 * Serilog sink that forwards each rendered event to the host plugin log by level. Error goes to
 * Error, with the exception when present, and Information goes to Info. Every other level,
 * including Fatal, Debug and Verbose, goes to Warn.
 */
using System;

using Serilog.Core;
using Serilog.Events;
using Resto.Front.Api;

namespace Plugin.LogEventSinks
{
	public class IikoSink : ILogEventSink
	{
		private readonly IFormatProvider _formatProvider;

		public IikoSink(IFormatProvider formatProvider)
		{
			_formatProvider = formatProvider;
		}

		public void Emit(LogEvent logEvent)
		{
			var messageToLog = logEvent.RenderMessage(_formatProvider);
			if (logEvent.Level == LogEventLevel.Error && logEvent.Exception != null) PluginContext.Log.Error(messageToLog, logEvent.Exception);
			else if (logEvent.Level == LogEventLevel.Error) PluginContext.Log.Error(messageToLog);
			else if (logEvent.Level == LogEventLevel.Information) PluginContext.Log.Info(messageToLog);
			else PluginContext.Log.Warn(messageToLog);
		}
	}
}
