/*
 * Serializable reply returning the EData item together with its PiPackage.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class AddEDataToPiPackageResponse
    {
        public EDataInfo EData;
        public PiPackageInfo PiPackage;
    }
}
