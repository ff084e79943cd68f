using System;

namespace Mobile.Domain.Countries
{
    public interface ICountryService
    {
    }
}
