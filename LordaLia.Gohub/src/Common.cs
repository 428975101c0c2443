namespace LordaLia.Gohub.Common {
    /// <summary>
    /// The service, the admin dialog and both clients open this namespace ("using
    /// LordaLia.Gohub.Common;") and take no type from it. A namespace only exists in an assembly
    /// through a type, so this one type is all it holds.
    /// </summary>
    internal static class Namespace {
    }
}
