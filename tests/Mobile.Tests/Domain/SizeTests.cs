/*
 * Checks Size arithmetic and volume constraints. Quantity is volume in lots, and sizes of the same
 * kind add, subtract and compare. Volume and stake sizes refuse to mix, and constraints convert to
 * lots by dividing by the lot size.
 */
using System;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Xunit;

namespace Mobile.Tests.Domain
{
    public class SizeTests
    {
        [Fact]
        public void Quantity_is_volume_in_lots()
        {
            // 0.5 lots of 100000 units is 50000 units.
            var size = Size.FromQuantity(0.5m, 100000m);

            Assert.Equal(50000m, size.Volume);
            Assert.Equal(0.5m, size.Quantity);
        }

        [Fact]
        public void Sizes_of_the_same_kind_add_subtract_and_compare()
        {
            var position = Size.FromVolume(5000m, 1000m);
            var desired = Size.FromVolume(2000m, 1000m);

            // 5000 minus 2000 units is 3000. The sum is 7000 units, which over a 1000 lot is 7
            // lots.
            Assert.Equal(Size.FromVolume(3000m), position - desired);
            Assert.Equal(7m, (position + desired).Quantity);
            Assert.True(desired < position);
        }

        [Fact]
        public void Volume_and_stake_sizes_do_not_mix()
        {
            // Mixing kinds throws InvalidOperationException for arithmetic and for comparison
            // alike.
            Assert.Throws<InvalidOperationException>(() => Size.FromVolume(1000m) + Size.FromStake(2m));
            Assert.Throws<InvalidOperationException>(() => Size.FromVolume(1000m) < Size.FromStake(2m));
        }

        [Fact]
        public void Volume_constraints_in_lots_are_divided_by_the_lot_size()
        {
            // With a lot size of 100000, min 1000 becomes 0.01 lots, max 10000000 becomes 100 and
            // step 1000 becomes 0.01. The unit constraints keep the raw values.
            var constraints = new VolumeConstraints(1000m, 10000000m, 1000m, 100000m);

            var lots = constraints.ToLotsConstraints();

            Assert.Equal(0.01m, lots.Min);
            Assert.Equal(100m, lots.Max);
            Assert.Equal(0.01m, lots.Step);
            Assert.Equal(1000m, constraints.ToUnitsConstraints().Min);
        }
    }
}
