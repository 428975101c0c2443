/*
 * Serializable reply listing identifiers; the list stays null unless set.
 */
using System;
using System.Collections.Generic;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class QueryChangesInformServicesUZResponse
    {
        public List<ulong> changesInfServDocIdents;
    }
}
