using System;
using System.Collections.Generic;
using Resto.Front.Api;

namespace Tests
{
	/// <summary>
	/// The host's part in a test: records its log and answers a terminal and a restaurant.
	/// </summary>
	public class RecordingHost : ILog, IOperationService, ITerminal, IRestaurant
	{
		public readonly List<(string Level, string Message, Exception Exception)> Lines = new List<(string, string, Exception)>();
		public Exception TerminalFailure;

		public Guid Id { get; } = Guid.NewGuid();
		string ITerminal.Name => "Till 1";
		string IRestaurant.Name => "Cafe Central";
		public string DepartmentCode => "D-01";

		public void Info(string message) => Lines.Add(("Info", message, null));
		public void Warn(string message) => Lines.Add(("Warn", message, null));
		public void Error(string message) => Lines.Add(("Error", message, null));
		public void Error(string message, Exception exception) => Lines.Add(("Error", message, exception));

		public ITerminal GetHostTerminal() => TerminalFailure == null ? this : throw TerminalFailure;
		public IRestaurant GetHostRestaurant() => this;
	}
}
