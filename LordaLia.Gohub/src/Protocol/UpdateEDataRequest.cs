/*
 * Asks to update one EData record, carried whole as an EDataInfo.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class UpdateEDataRequest
    {
        public EDataInfo EData;
    }
}
