// Stand-in for the host's API, not served.
namespace Resto.Front.Api
{
	public interface IOperationService
	{
		ITerminal GetHostTerminal();
		IRestaurant GetHostRestaurant();
	}
}
