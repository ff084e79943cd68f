/*
 * Registers TypeFullName and Value of a ParameterValueMemento with the mapper, each with a getter
 * and a setter.
 */
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Persistence.Mementoes
{
    public class ParameterValueMementoMap : ClassMap<ParameterValueMemento>
    {
        public ParameterValueMementoMap()
        {
            Map(m => m.TypeFullName, m => m.TypeFullName, (m, v) => m.TypeFullName = v);
            Map(m => m.Value, m => m.Value, (m, v) => m.Value = v);
        }
    }
}
