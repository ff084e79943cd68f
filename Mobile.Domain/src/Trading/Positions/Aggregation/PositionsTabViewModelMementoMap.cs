using Core.Mapper.Configuration;

namespace Mobile.Domain.Trading.Positions.Aggregation
{
    public class PositionsTabViewModelMementoMap : ClassMap<PositionsTabViewModelMemento>
    {
        public PositionsTabViewModelMementoMap()
        {
            // The name is the serialised key, so changing it changes the stored format.
            Map(x => x.IsAggregated);
        }
    }
}
