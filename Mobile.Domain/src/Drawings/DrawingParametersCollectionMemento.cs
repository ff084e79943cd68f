/*
 * Root persistence record holding the saved style parameters for each drawing type; a new instance
 * starts with an empty dictionary.
 */
using System.Collections.Generic;
using Mobile.Domain.Persistence;

namespace Mobile.Domain.Drawings
{
    public class DrawingParametersCollectionMemento : IRootMemento
    {
        public Dictionary<DrawingType, DrawingParametersMemento> Parameters { get; set; } = new Dictionary<DrawingType, DrawingParametersMemento>();
    }
}
