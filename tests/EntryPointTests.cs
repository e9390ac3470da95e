/*
 * Drives the plug-in's EntryPoint against the example's console host and checks three outputs: the
 * host log captured from the console, a log server and Sentry, the last two caught by local HTTP
 * listeners. Before each test creates an entry point, the constructor puts the host into
 * PluginContext, as the host itself would.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Threading.Tasks;
using Example;
using Plugin;
using Plugin.Extensions;
using Resto.Front.Api;
using Serilog;
using Xunit;

namespace Tests
{
	// One class, run one test at a time: the logger, Sentry and the host context are static.
	public class EntryPointTests
	{
		/// <summary>
		/// With NewLine set to \n, each console line ends in \n, so the expected texts match on any
		/// platform.
		/// </summary>
		private readonly StringWriter _hostLog = new StringWriter { NewLine = "\n" };

		// The example's host, its console log recorded.
		public EntryPointTests()
		{
			Console.SetOut(_hostLog);
			// Terminal name, restaurant name and department code, in that order; the Sentry test
			// expects them back as tags.
			var host = new ConsoleHost(new[] { "Till 1", "Cafe Central", "D-01" });
			PluginContext.Log = host;
			PluginContext.Operations = host;
		}

		[Fact]
		public void StartLogsTheCoreStartedLineToTheHostLog()
		{
			using (new EntryPoint())
			{
				Assert.Equal("INFO iiko-sailplay 3.15.0.9742 (dev) started.\n", _hostLog.ToString());
			}
		}

		[Fact]
		public void StopLogsTheCoreStoppedLineThenPluginStopped()
		{
			new EntryPoint().Dispose();
			Assert.EndsWith("INFO iiko-sailplay stopped.\nINFO Plugin stopped.\n", _hostLog.ToString());
		}

		[Fact]
		public void StartFailureGoesToTheHostLogAsAnError()
		{
			// With no args, reading any name or the department code throws
			// IndexOutOfRangeException, and that exception's message must open the host log as an
			// ERROR line.
			PluginContext.Operations = new ConsoleHost(new string[0]);
			using (new EntryPoint())
			{
				Assert.StartsWith("ERROR " + new IndexOutOfRangeException().Message, _hostLog.ToString());
			}
		}

		[Fact]
		public void HostLogSinkMapsEachLevel()
		{
			// A Debug minimum lets e through; the expected text shows Debug written as WARN, and
			// an exception on its own line after its message.
			using (var logger = new LoggerConfiguration().MinimumLevel.Debug().WriteTo.IikoSink().CreateLogger())
			{
				logger.Error(new Exception("boom"), "a");
				logger.Error("b");
				logger.Information("c");
				logger.Warning("d");
				logger.Debug("e");
			}
			Assert.Equal("ERROR a\nSystem.Exception: boom\nERROR b\nINFO c\nWARN d\nWARN e\n", _hostLog.ToString());
		}

		[Fact]
		public void LogServerReceivesEventsWithTheirProperties()
		{
			// Port 9200 is the log server; the first body that holds the started line must carry
			// these properties.
			var body = Receive("http://localhost:9200/", "started.", () => new EntryPoint().Dispose());
			Assert.Contains("\"ProjectName\":\"iiko-sailplay\"", body);
			Assert.Contains("\"ReleaseVersion\":\"3.15.0.9742\"", body);
			Assert.Contains("\"SourceName\":\"plugin\"", body);
		}

		[Fact]
		public void SentryReceivesWarningsWithTheHostTags()
		{
			var body = Receive("http://localhost:9000/", "disk is full", () =>
			{
				using (new EntryPoint()) Log.Warning("disk is full");
			});
			Assert.Contains("\"TerminalName\":\"Till 1\"", body);
			Assert.Contains("\"RestaurantName\":\"Cafe Central\"", body);
			Assert.Contains("\"DepartmentCode\":\"D-01\"", body);
		}

		// Gives the first request body at prefix, while run runs, that holds the expected text.
		private static string Receive(string prefix, string expected, Action run)
		{
			using (var listener = new HttpListener())
			{
				listener.Prefixes.Add(prefix);
				listener.Start();
				// Requests are read on a worker so that run can go on; each one is answered, and
				// only a body that holds expected ends the loop.
				var received = Task.Run(() =>
				{
					while (true)
					{
						var context = listener.GetContext();
						var body = context.Request.Headers["Content-Encoding"] == "gzip" ? new GZipStream(context.Request.InputStream, CompressionMode.Decompress) : context.Request.InputStream;
						var text = new StreamReader(body).ReadToEnd();
						context.Response.Close();
						if (text.Contains(expected)) return text;
					}
				});
				run();
				Assert.True(received.Wait(TimeSpan.FromSeconds(10)));
				return received.Result;
			}
		}
	}
}
