/*
 * Serializable request carrying one EData item and the target PiPackage id.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class AddEDataToPiPackageRequest
    {
        public EDataInfo EData;
        public string PiPackageId;
    }
}
