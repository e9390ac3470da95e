// Stand-in for the host's API, not served.
namespace Resto.Front.Api
{
	public interface IRestaurant
	{
		string Name { get; }
		string DepartmentCode { get; }
	}
}
