/*
 * A parameterless Start hook for bootstrapping a feature.
 */
namespace Mobile.Infrastructure.Features
{
	public interface IFeatureBootstrapper
	{
		void Start();
	}
}
