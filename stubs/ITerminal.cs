// Stand-in for the host's API, not served.
using System;

namespace Resto.Front.Api
{
	public interface ITerminal
	{
		Guid Id { get; }
		string Name { get; }
	}
}
