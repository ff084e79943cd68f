/*
 * Ray drawings default to extending to infinity and showing their angle.
 */
namespace Mobile.Domain.Drawings.Beam
{
    public class RayMemento : BeamMemento
    {
        public RayMemento()
        {
            ExtendToInfinity = true;
            ShowAngle = true;
        }
    }
}
