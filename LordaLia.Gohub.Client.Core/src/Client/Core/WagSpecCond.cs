/*
 * Copies a special-condition record's Code, Name and MnemoCode into an object with public settable
 * properties.
 */
namespace LordaLia.Gohub.Client.Core
{
    public class WagSpecCond
    {
        internal WagSpecCond(WagSpecCondInfo info)
        {
            Code = info.Code;
            Name = info.Name;
            MnemoCode = info.MnemoCode;
        }

        public string Code { get; set; }

        public string Name { get; set; }

        public string MnemoCode { get; set; }
    }
}
