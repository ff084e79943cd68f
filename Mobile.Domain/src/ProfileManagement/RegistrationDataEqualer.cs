/*
 * Compares two RegistrationData objects field by field for equality and is exported both under its
 * own interface and as the generic IEqualer for RegistrationData.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Equality;

namespace Mobile.Domain.ProfileManagement
{
    [Export(typeof (IRegistrationDataEqualer))]
    [Export(typeof (IEqualer<RegistrationData>))]
    public class RegistrationDataEqualer : IRegistrationDataEqualer
    {
        public bool AreEqual(RegistrationData x, RegistrationData y)
        {
            // The same reference, including two nulls, counts as equal before any field is read; a
            // single null counts as unequal.
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            // Strings are compared ordinally and case-sensitively, with null equal to null;
            // DateOfBirth is not part of the comparison.
            return string.Equals(x.FirstName, y.FirstName) && string.Equals(x.Surname, y.Surname) &&
                   string.Equals(x.StreetAddress, y.StreetAddress) && string.Equals(x.City, y.City) &&
                   string.Equals(x.Phone, y.Phone) && string.Equals(x.PostalCode, y.PostalCode) &&
                   string.Equals(x.Country, y.Country) && x.AreAllConditionsAccepted == y.AreAllConditionsAccepted &&
                   string.Equals(x.Email, y.Email);
        }
    }
}
