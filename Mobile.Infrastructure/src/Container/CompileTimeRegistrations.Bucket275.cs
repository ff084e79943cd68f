namespace Mobile.Infrastructure.Container
{
	using Core.Container.Attributes;
	using Core.Container.Build;

	public partial class CompileTimeRegistrations
	{
		/// <summary>
		/// Bucket 275 had no case in the switch; it holds the service names whose hash is 275.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations275(System.Type serviceType)
		{
			if (serviceType.FullName == "Mobile.ViewModels.CId.Solsato.ISolsatoCIdCreateAccountViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.CId.Solsato.SolsatoCIdCreateAccountViewModel), InstanceKind.Disposable, Owned.ExternallyDisposableByChildScope, new System.Type[] { typeof(global::Mobile.ViewModels.CId.Solsato.ISolsatoCIdCreateAccountViewModel) });
			}
			return EmptyArray;
		}
	}
}
