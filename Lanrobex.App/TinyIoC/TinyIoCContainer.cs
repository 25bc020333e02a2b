/*
 * Declares option enums for a container: how to handle failed named resolution, duplicate
 * implementations and resolving unregistered types.
 */
using System.Collections.Concurrent;
using System.Linq.Expressions;

namespace TinyIoC
{
    public enum NamedResolutionFailureActions
    {
        AttemptUnnamedResolution,
        Fail
    }

    public enum DuplicateImplementationActions
    {
        RegisterSingle,
        RegisterMultiple,
        Fail,
    }

    public enum UnregisteredResolutionActions
    {
        AttemptResolve,

        Fail,

        GenericsOnly
    }
}
