// Stand-in for namespaces of outside code the game names in using lines but takes no types from.
namespace AK
{
    /// <summary>Placeholder: C# needs one type for the namespace to exist.</summary>
    internal static class Placeholder { }
}

namespace UI
{
    /// <summary>Placeholder: C# needs one type for the namespace to exist.</summary>
    internal static class Placeholder { }
}

namespace AS.Serialization
{
    /// <summary>Placeholder: C# needs one type for the namespace to exist.</summary>
    internal static class Placeholder { }
}
