// Stand-in for the host's API, not served: the host sets Log and Operations before it creates the plug-in.
namespace Resto.Front.Api
{
	public static class PluginContext
	{
		public static ILog Log { get; set; }
		public static IOperationService Operations { get; set; }
	}
}
