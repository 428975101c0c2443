namespace LordaLia.Gohub
{
    /// <summary>
    /// Every facade class calls Activate once, in its static constructor, before first use (the
    /// native driver's start-up calls it as LordaLia.Gohub.ClienAgent too). The callers pass
    /// nothing and read nothing back, so it checks no key or licence here.
    /// </summary>
    public static class ClienAgent
    {
        public static void Activate()
        {
        }
    }
}

// GohubException.cs, GohubFdu92.cs, GohubETechPdSaldo.cs and GohubPiPackageToEData.cs open this
// namespace and take no type from it.
namespace LordaLia.Gohub.Client.Agent { }
