/*
 * Two serializable holders of optional document extras; nullable fields keep an unset value
 * distinct from false or zero, and the dictionary maps integers to integers.
 */
using System;
using System.Collections.Generic;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class DocumentAdditionalInfo
    {
        public string MeasureEquipNum;
        public string BusinessUnitNum;
        public Dictionary<int, int> WagonVerifiedEmptyWeightDictionary;
        public Boolean? ForeignNotAccept;
        public Int32? WarrantType;
    }

    [Serializable]
    public class ArrivedDocumentAdditionalInfo
    {
        public Int32? WarrantType;
    }
}
