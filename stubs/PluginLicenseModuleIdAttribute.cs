// Stand-in for the host's API, not served.
using System;

namespace Resto.Front.Api.Attributes
{
	public sealed class PluginLicenseModuleIdAttribute : Attribute
	{
		public PluginLicenseModuleIdAttribute(int moduleId)
		{
		}
	}
}
