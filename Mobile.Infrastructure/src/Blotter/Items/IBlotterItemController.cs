/*
 * Controller for blotter items whose only member is a parameterless Initialize call.
 */
namespace Mobile.Infrastructure.Blotter.Items
{
	public interface IBlotterItemController
	{
		void Initialize();
	}
}
