/*
 * Asks for wagon tech info for several wagons at once, passed as a list of wagon number strings.
 */
using System;
using System.Collections.Generic;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class QueryWagonTechInfoHTMLRequest
    {
        public List<string> wagonNumbers;
    }
}
