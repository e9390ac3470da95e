using Serilog;

namespace SailPlayPlugin
{
	public static class PluginContext
	{
		public static ILogger Log { get; private set; }

		/// <summary>
		/// Takes the Serilog logger that EntryPoint built just before.
		/// </summary>
		public static void Initialize()
		{
			Log = Serilog.Log.Logger;
		}
	}
}
