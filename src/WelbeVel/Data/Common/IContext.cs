using System.Collections.Generic;

namespace WelbeVel.Data.Common
{
    /// <summary>
    /// A set of entries that a repository reads from.
    /// </summary>
    public interface IContext
    {
        IEnumerable<T> Set<T>();
    }
}
