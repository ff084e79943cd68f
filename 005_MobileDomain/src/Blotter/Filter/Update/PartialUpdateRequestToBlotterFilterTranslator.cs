namespace Mobile.Domain.Blotter.Filter.Update
{
    public class PartialUpdateRequestToBlotterFilterTranslator : IPartialUpdateRequestToBlotterFilterTranslator
    {
    }
}
