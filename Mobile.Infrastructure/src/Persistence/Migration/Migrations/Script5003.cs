/*
 * Migration that renames five drawing keys inside the stored drawing parameters JSON: Ray,
 * EquidistantPriceChannel and the three pitchfork names. It reads the raw JSON, edits the object
 * found at DrawingParametersCollectionMemento[0].Value in place, and writes the whole document
 * back to DrawingParametersCollectionMemento.json in the settings directory. Invalid JSON, or
 * drawings that are not an object, leave everything as it was. If the directory cannot be created
 * or the write fails, the file is deleted instead.
 */
using System.IO;
using System.Linq;
using Mobile.Domain.Application;
using Core.Tools.FileManagement;
using Core.Tools.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
	//Migration for DrawingParametersCollectionMemento.json file.
	public class Script5003
	{
		//ApplicationVersion = 4.3003, Ray = "переписать строчку 4.3003"
		//ApplicationVersion = 4.3003, EquidistantPriceChannel = "переписать строчку 4.3003"
		//ApplicationVersion = 4.3003, PitchforkAndrews = "переписать строчку 4.3003"
		//ApplicationVersion = 4.3003, PitchforkSchiff = "переписать строчку 4.3003"
		//ApplicationVersion = 4.3003, PitchforkModifiedSchiff = "переписать строчку 4.3003"
		public static void MigrateDrawingsEnums(IStorageCollection storageCollection)
		{
			if (!storageCollection.TryGetRawJson("DrawingParametersCollectionMemento", out var serializedDrawings))
				return;

			JObject memento;
			try
			{
				memento = JObject.Parse(serializedDrawings);
			}
			catch (JsonReaderException)
			{
				return;
			}

			if (!(memento["DrawingParametersCollectionMemento"]?[0]?["Value"] is JObject drawingsProperties))
				return;

			var properties = drawingsProperties.Properties();
			if (properties == null)
				return;
			
			// ToList takes a snapshot first because the loop adds and removes properties on the
			// same object, which would otherwise disturb the enumeration.
			foreach (var drawingProperty in properties.ToList())
			{
				switch (drawingProperty.Name)
				{
					case "Ray":
						// The new property is inserted right after the old one before the old one
						// is removed, so the renamed entry keeps its position. For example,
						// {"Ray": {...}, "Text": {...}} becomes {"RayLine": {...}, "Text": {...}}.
						drawingsProperties.Property("Ray")
							?.AddAfterSelf(
								new JProperty("RayLine", drawingProperty.Value));
						drawingsProperties.Property("Ray")?.Remove();
						break;
					case "EquidistantPriceChannel":
						drawingsProperties.Property("EquidistantPriceChannel")
							?.AddAfterSelf(
								new JProperty("EquidistantChannel", drawingProperty.Value));
						drawingsProperties.Property("EquidistantPriceChannel")?.Remove();
						break;
					case "PitchforkAndrews":
						drawingsProperties.Property("PitchforkAndrews")
							?.AddAfterSelf(
								new JProperty("AndrewsPitchfork", drawingProperty.Value));
						drawingsProperties.Property("PitchforkAndrews")?.Remove();
						break;
					case "PitchforkSchiff":
						drawingsProperties.Property("PitchforkSchiff")
							?.AddAfterSelf(
								new JProperty("SchiffPitchfork", drawingProperty.Value));
						drawingsProperties.Property("PitchforkSchiff")?.Remove();
						break;
					case "PitchforkModifiedSchiff":
						drawingsProperties.Property("PitchforkModifiedSchiff")
							?.AddAfterSelf(
								new JProperty("ModifiedSchiffPitchfork", drawingProperty.Value));
						drawingsProperties.Property("PitchforkModifiedSchiff")?.Remove();
						break;
				}
			}
			
			// JObject.ToString writes indented JSON, and the whole memento is written, not only
			// the drawings.
			var migratedContent = memento.ToString();
			// The method is static and receives only the storage collection, so its services are
			// resolved from the global RootResolver here.
			var fileService = Domain.Application.RootResolver.Instance.Resolve<IFileService>();
			var filePath = Path.Combine(Domain.Application.RootResolver.Instance.Resolve<IApplicationSettingsFolderPathService>()
				.GetSettingsDirectory(), "DrawingParametersCollectionMemento.json");
			// If the directory cannot be created, any existing file at this path is deleted and
			// the method ends.
			if (!fileService.CreateDirectoryIfNeeded(Path.GetDirectoryName(filePath).NotNull()))
			{
				fileService.TryDeleteFile(filePath);
				return;
			}
			
			try
			{
				fileService.WriteAllText(filePath, migratedContent);
			}
			catch (System.Exception)
			{
				// A failed write deletes the file, and the exception is swallowed, so the caller
				// continues as if the migration had run.
				fileService.TryDeleteFile(filePath);
			}
		}
	}
}
