/*
 * Copies the index and name of a core crypto device into a public object whose settable properties
 * can then change without touching the core object.
 */
using Core = LordaLia.Gohub.Client.Core;

namespace LordaLia.Gohub.Client
{
    public class CryptoDevices
    {
        public CryptoDevices(Core.CryptoDevices item) 
        {
            this.index = item.index;
            this.name = item.name;
        }

        /// <summary>индекс объекта</summary>
        public int index { get; set; }

        /// <summary>наименование устройства</summary>
        public string name { get; set; }
    }
}
