/*
 * Runs the entry point on a console host that takes its terminal name, restaurant name and
 * department code from args, until Enter is pressed.
 */
using System;
using Resto.Front.Api;

namespace Example
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			var host = new ConsoleHost(args);
			PluginContext.Log = host;
			PluginContext.Operations = host;
			var entryPoint = new Plugin.EntryPoint();
			Console.ReadLine();
			entryPoint.Dispose();
		}
	}
}
