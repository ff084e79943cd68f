/*
 * Defines the state shared by every persisted drawing, plus two abstract layers that add opacity
 * and then a levels array.
 */
using System;
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Persistence.Drawings
{
	public abstract class DrawingMemento
	{
		/// <summary>
		/// New mementos start with width 1, a fresh ColorMemento and a unique id; Guid format "N"
		/// gives 32 hex digits without hyphens.
		/// </summary>
		protected DrawingMemento()
		{
			LineWidth = 1;
			Color = new ColorMemento();
			InstanceId = Guid.NewGuid().ToString("N");
		}

		public string InstanceId { get; set; }
		public string SymbolName { get; set; }
		public int LineDash { get; set; }
		public int LineWidth { get; set; }
		public ColorMemento Color { get; set; }
		public bool IsLocked { get; set; }
		public MagnetType MagnetType { get; set; }
	}

	public abstract class DrawingMementoWithOpacity : DrawingMemento
	{
		public int OpacityPercent { get; set; }
	}

	public abstract class DrawingMementoWithOpacityAndLevels : DrawingMementoWithOpacity
	{
		/// <summary>
		/// Level-based mementos start with an empty array rather than null.
		/// </summary>
		public DrawingLevelMemento[] Levels { get; set; } = Array.Empty<DrawingLevelMemento>();
	}
}
