/*
 * Arrow-line drawing state that adds nothing to the shared beam properties.
 */
namespace Mobile.Domain.Drawings.Beam
{
    public class ArrowLineMemento : BeamMemento
    {
    }
}
