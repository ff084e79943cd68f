/*
 * Holds a parameter value as an object, together with a type full name that defaults to double's.
 */
namespace Mobile.ViewModels.Persistence.Mementoes
{
	public class ParameterValueMemento
	{
		#region Properties

		public string TypeFullName { get; set; } = typeof(double).FullName;

		public object Value { get; set; } = 0;

		#endregion
	}
}
