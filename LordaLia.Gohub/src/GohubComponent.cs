namespace LordaLia.Gohub {
    using System;
    using System.Reflection;

    /// <summary>
    /// GOHUB Link component class
    /// </summary>
    public class GohubComponent {
        /// <summary>
        /// current Gohub link version
        /// </summary>
        public static readonly Version CurrentVersion = DetectCurrentVersion();

        /// <summary>
        /// required client link version - this version and all above are possible
        /// </summary>
        public static readonly Version RequiredClientVersion = new Version(1, 15, 416);

        /// <summary>
        /// required server link version - equal version only
        /// </summary>
        public static readonly Version RequiredServerVersion = CurrentVersion;

        /// <summary>
        /// Reads this assembly's own version. RequiredServerVersion copies CurrentVersion during
        /// static initialization, which runs in textual order, so CurrentVersion must stay declared
        /// first.
        /// </summary>
        private static Version DetectCurrentVersion() {
            AssemblyName assembly = typeof(GohubComponent).Assembly.GetName();
            Version result = assembly.Version;
            return result;
        }
    }
}
