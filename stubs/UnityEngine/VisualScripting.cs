// Stand-in for Unity's Visual Scripting package: the scripts name its namespace and use none of it.
namespace Unity.VisualScripting
{
    internal static class Namespace
    {
    }
}
