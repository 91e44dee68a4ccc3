// Stand-in for the PaperPlaneTools library: only its namespace, which the game imports but does not use.
namespace PaperPlaneTools
{
    internal static class Placeholder { }
}
