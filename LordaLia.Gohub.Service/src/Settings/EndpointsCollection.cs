/*
 * A configuration collection of EndpointsElement entries, keyed by their tcpPort string. Add
 * appends an element, the int indexer replaces the element at a position, and Remove deletes by
 * port only when the element is found in the collection.
 */
namespace LordaLia.Gohub.Service.Settings {
    using System.Configuration;

    public class EndpointsCollection : ConfigurationElementCollection {
        protected override ConfigurationElement CreateNewElement() {
            return new EndpointsElement();
        }

        protected override object GetElementKey(ConfigurationElement element) {
            // The port string is the key that BaseRemove uses in Remove below.
            return ((EndpointsElement)element).tcpPort;
        }

        public EndpointsElement this[int index] {
            get {
                return (EndpointsElement)BaseGet(index);
            }
            set {
                // Any element at the index is removed first, so the new one takes its position
                // rather than shifting the others.
                if (BaseGet(index) != null) {
                    BaseRemoveAt(index);
                }
                BaseAdd(index, value);
            }
        }

        public void Remove(EndpointsElement element) {
            // Presence is checked by the element itself, but removal is by its tcpPort key.
            if (BaseIndexOf(element) >= 0)
                BaseRemove(element.tcpPort);
        }

        public void Add(EndpointsElement element) {
            BaseAdd(element);
        }
    }
}
