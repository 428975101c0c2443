/*
 * Application preset with a BinarySerializer and ASClientCommutator as storage.
 */
namespace LordaLia.Gohub.Service
{
    internal class GohubApplication : Application
    {
        public GohubApplication() : base(new BinarySerializer(), typeof(ASClientCommutator))
	    {
	    }
    }
} 
