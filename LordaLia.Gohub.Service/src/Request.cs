/*
 * Defines the XML request envelope, whose only content, a DocumentContent, is written as a
 * send-document element.
 */
using System.Xml.Serialization;

namespace LordaLia.Gohub.Service {
    [XmlRoot("request", Namespace = "lordalia:gohub:0.0")]
    public class Request {
        [XmlElement(type: typeof(DocumentContent), ElementName = "send-document")]
        public Content Content;
    }
}
