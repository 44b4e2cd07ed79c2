// Stand-in for the string table that the shipped build carries hidden. It gives no text: every
// id reads as the empty string.
namespace StringResources
{
    internal static class LogStrings
    {
        internal static string GetString(int id) => string.Empty;
    }
}
