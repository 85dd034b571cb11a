using System;

namespace ZalvoMex.Exceptions
{
    public class RequirementPackageException : Exception
    {
    }
}
