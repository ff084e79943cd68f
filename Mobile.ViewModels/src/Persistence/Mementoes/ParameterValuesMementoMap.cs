/*
 * Registers the Values dictionary of ParameterValuesMemento with the mapper as a dictionary, whose
 * setter replaces it as a whole.
 */
using Core.Mapper.Configuration;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.ViewModels.Persistence.Mementoes
{
    public class ParameterValuesMementoMap : ClassMap<ParameterValuesMemento>
    {
        public ParameterValuesMementoMap()
        {
            MapAsDictionary(memento => memento.Values, memento => memento.Values, (mementoe, v) => mementoe.Values = v);
        }
    }
}
