// Stand-in for LordaLia.UzDocuments, a library of another product that can't be had. The service
// opens its namespace ("using LordaLia.UzDocuments;") and takes no type from it: the versioned
// railway documents it converts to (UzRwcDoc_v1_2 ... UzRwcDoc_v1_13) are CryptoLib2's stand-in's.
// A namespace only exists in an assembly through a type, so this one type is all it holds.
namespace LordaLia.UzDocuments
{
    internal static class Namespace
    {
    }
}
