// Stand-in for namespaces of the maker's libraries that 002's and 006's files import (`using`)
// without using any of their types: a namespace exists in an assembly only through a type, so each
// gets one empty type.
namespace LordaLia.WebOffice.Dom.Nsi
{
    // Target of SgrSerializer.ConditionAndPaymentReaders.cs's alias `EnumParsers`.
    public static class EnumParsers { }
}

namespace LordaLia.WebOffice.Dom.Nsi.Numks
{
    internal static class NamespaceAnchor { }
}

namespace LordaLia.WebOffice.Dom.UzDocuments
{
    internal static class NamespaceAnchor { }
}

namespace LordaLia.WebOffice.ExternalFormats.Base
{
    internal static class NamespaceAnchor { }
}
