/*
 * Serializable request without fields; its type alone tells the call.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class MPMonthRequest
    {
    }
}
