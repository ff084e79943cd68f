/*
 * Holds every saved drawing in one root memento and describes how that list is persisted. The map
 * writes Drawings as a collection of mixed memento types. Each element is tagged with a "Type"
 * field whose text selects the concrete class when the list is read back.
 */
using System;
using System.Collections.Generic;
using Core.Mapper.Configuration;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.Ellipse;
using Mobile.Domain.Drawings.EquidistantChannel;
using Mobile.Domain.Drawings.FibonacciArc;
using Mobile.Domain.Drawings.FibonacciExpansion;
using Mobile.Domain.Drawings.FibonacciFan;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.Domain.Drawings.FibonacciTimezones;
using Mobile.Domain.Drawings.Pitchfork;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.Domain.Drawings.Text;
using Mobile.Domain.Drawings.Triangle;

namespace Mobile.Domain.Persistence.Drawings
{
	public class AllDrawingsMemento : IRootMemento, IStorableMemento
	{
		/// <summary>
		/// Starts as an empty list, so a new root has no null collection.
		/// </summary>
		public List<DrawingMemento> Drawings { get; set; } = new List<DrawingMemento>();
	}

	public class AllDrawingsMementoMap : ClassMap<AllDrawingsMemento>
	{
		public AllDrawingsMementoMap()
		{
			// The discriminator strings are written with each element and matched when reading, so
			// renaming one changes how that type is stored and recognised. They do not follow the
			// class names: for example, TrendLineMemento is tagged "TrendLineLineSettings". All
			// three pitchfork kinds share "PitchforkMemento", since the factory builds each one as
			// PitchforkMemento and tells them apart by PitchforkType.
			MapAsCollection(
				nameof(AllDrawingsMemento.Drawings),
				memento => memento.Drawings,
				(vm, value) => vm.Drawings = value)
				.DiscriminateOnField("Type")
				.DiscriminatorValueFor<HorizontalLineMemento>("HorizontalLineSettings")
				.DiscriminatorValueFor<VerticalLineMemento>("VerticalLineSettings")
				.DiscriminatorValueFor<TrendLineMemento>("TrendLineLineSettings")
				.DiscriminatorValueFor<RayMemento>("RaySettings")
				.DiscriminatorValueFor<EquidistantPriceChannelMemento>("EquidistantPriceChannelSettings")
				.DiscriminatorValueFor<FibonacciRetracementMemento>("FibonacciRetracementMementoSettings")
				.DiscriminatorValueFor<FibonacciExpansionMemento>("FibonacciExpansionMementoSettings")
				.DiscriminatorValueFor<TextMemento>("TextMementoSettings")
				.DiscriminatorValueFor<RectangleMemento>("RectangleMementoSettings")
				.DiscriminatorValueFor<EllipseMemento>("EllipseMementoSettings")
				.DiscriminatorValueFor<ArrowLineMemento>("ArrowLineSettings")
				.DiscriminatorValueFor<TriangleMemento>("TriangleMemento")
				.DiscriminatorValueFor<PitchforkMemento>("PitchforkMemento")
				.DiscriminatorValueFor<FibonacciArcMemento>("FibonacciArcSettings")
				.DiscriminatorValueFor<FibonacciTimezonesMemento>("FibonacciTimezonesMementoSettings")
				.DiscriminatorValueFor<FibonacciFanMemento>("FibonacciFanSettings");
		}
	}
}
