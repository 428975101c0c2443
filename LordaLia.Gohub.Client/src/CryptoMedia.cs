/*
 * Copies Index and Name from a Core.CryptoMedias item and wraps each of its Devices in a
 * CryptoDevices.
 */
using LordaLia.Gohub.Client.Core;
using System;
using System.Collections.Generic;

namespace LordaLia.Gohub.Client {
    /// <summary>
    /// Представляет cryptomedia
    /// </summary>
    public class CryptoMedia {
        public List<CryptoDevices> devices = new List<CryptoDevices>();

        public CryptoMedia(Core.CryptoMedias item) {
            this.index = item.Index;
            this.name = item.Name;
            // Null or empty Devices skip the loop, so devices stays the empty list from its
            // initializer and is never null.
            if (item.Devices != null && item.Devices.Count > 0) {
                foreach (var m in item.Devices) {
                    devices.Add(new CryptoDevices(m));
                }
            }
        }

        public int index { get; set; }
        public string name { get; set; }
    }

}
