using System;
using Plugin;
using Xunit;

namespace Tests
{
	public class EntryPointTests
	{
		private readonly RecordingHost _host = new RecordingHost();

		public EntryPointTests()
		{
			Resto.Front.Api.PluginContext.Log = _host;
			Resto.Front.Api.PluginContext.Operations = _host;
		}

		[Fact]
		public void StartLogsTheCoreStartedLineToTheHostLog()
		{
			using (new EntryPoint())
			{
				Assert.Contains(_host.Lines, line => line.Level == "Info" && line.Message.Contains(Consts.ProjectName) && line.Message.Contains(Consts.ReleaseVersion) && line.Message.Contains("started"));
				Assert.DoesNotContain(_host.Lines, line => line.Level == "Error");
			}
		}
	}
}
