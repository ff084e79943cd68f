#pragma warning disable

using System.CodeDom.Compiler;
using Core.Container.Build;
using Core.Container.Modules;

namespace Mobile.Connection
{
	[GeneratedCode("cDeployer", null)]
	public class GeneratedAssemblyModule : IAssemblyModule
	{
		#region IAssemblyModule Members

		public void RegisterServices(IContainerBuilder builder)
		{}

		#endregion
	}
}
