using System;
using Resto.Front.Api;

namespace Example
{
	/// <summary>
	/// The host's part: its log on the console, and a terminal and restaurant from the command line.
	/// </summary>
	public class ConsoleHost(string[] args) : ILog, IOperationService, ITerminal, IRestaurant
	{
		public Guid Id { get; } = Guid.NewGuid();
		string ITerminal.Name => args[0];
		string IRestaurant.Name => args[1];
		public string DepartmentCode => args[2];

		public void Info(string message) => Console.WriteLine("INFO " + message);
		public void Warn(string message) => Console.WriteLine("WARN " + message);
		public void Error(string message) => Console.WriteLine("ERROR " + message);
		public void Error(string message, Exception exception) => Console.WriteLine("ERROR " + message + Environment.NewLine + exception);

		public ITerminal GetHostTerminal() => this;
		public IRestaurant GetHostRestaurant() => this;
	}
}
