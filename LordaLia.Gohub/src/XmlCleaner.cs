namespace LordaLia.Gohub {
    using System.Collections.Generic;
    using System.Xml;

    /// <summary>
    /// Класс для очистки xml от лишних нодов
    /// </summary>
    public class XmlCleaner {
        /// <summary>
        /// Очистка Xml на пустых нод
        /// </summary>
        /// <param name="xml">Xml</param>
        public static void CleanXml(XmlDocument xml) {
            CleanXml(xml.DocumentElement);
        }

        /// <summary>
        /// Очистка Xml на пустых нод
        /// </summary>
        /// <param name="xmlElement">Xml</param>
        public static void CleanXml(XmlElement xmlElement) {
            // Removals are collected and applied after the loop, because removing nodes while
            // enumerating ChildNodes would disturb the enumeration.
            List<XmlNode> toCleanList = new List<XmlNode>();
            foreach (XmlNode child in xmlElement.ChildNodes) {
                XmlElement childElement = child as XmlElement;
                if (childElement != null) {
                    // Children are cleaned first, so an element left empty by that step is removed
                    // too. For example, <a><b/></a> loses b and then a. The element passed in is
                    // never removed itself.
                    CleanXml(childElement);
                    if (!childElement.HasChildNodes && !childElement.HasAttributes) {
                        toCleanList.Add(childElement);
                    }
                } else if (child is XmlWhitespace) {
                    toCleanList.Add(child);
                }
            }

            foreach (var item in toCleanList) {
                xmlElement.RemoveChild(item);
            }
        }
    }
}
