// Stand-in for the view library, not served: it shows nothing.
namespace Awesome.Iiko.ViewSession
{
	public static class ViewSession
	{
		public static void Initialize()
		{
		}

		public static void Shutdown()
		{
		}
	}
}
