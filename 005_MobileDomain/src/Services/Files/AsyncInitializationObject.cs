using System;

namespace Mobile.Domain.Services.Files
{
    public class AsyncInitializationObject
    {
    }
}
