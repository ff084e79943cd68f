using System;

namespace Mobile.Domain.TestInstrumentation
{
    public class ExposedAttribute
    {
    }
}
