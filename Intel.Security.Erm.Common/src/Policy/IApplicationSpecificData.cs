using System.Collections.Generic;

namespace Intel.Security.Erm.Common.Policy
{
    /// <summary>
    /// The application-specific name/value pairs that a policy carries.
    /// </summary>
    public interface IApplicationSpecificData : IDictionary<string, string>
    {
    }
}
