/*
 * Callback that receives a Branch error message as a plain string.
 */
namespace Mobile.Infrastructure.Conversion
{
	public interface IBranchErrorListener
	{
		void OnBranchError(string error);
	}
}
