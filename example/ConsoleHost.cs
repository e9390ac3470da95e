using System;
using Resto.Front.Api;

namespace Example
{
	/// <summary>
	/// The host's part: its log on the console, and a terminal and restaurant from the command line.
	/// </summary>
	public class ConsoleHost : ILog, IOperationService, ITerminal, IRestaurant
	{
		private readonly string[] _args;

		public ConsoleHost(string[] args)
		{
			_args = args;
		}

		public Guid Id { get; } = Guid.NewGuid();
		string ITerminal.Name => _args[0];
		string IRestaurant.Name => _args[1];
		public string DepartmentCode => _args[2];

		public void Info(string message) => Console.WriteLine("INFO " + message);
		public void Warn(string message) => Console.WriteLine("WARN " + message);
		public void Error(string message) => Console.WriteLine("ERROR " + message);
		public void Error(string message, Exception exception) => Console.WriteLine("ERROR " + message + Environment.NewLine + exception);

		public ITerminal GetHostTerminal() => this;
		public IRestaurant GetHostRestaurant() => this;
	}
}
