/*
 * Payload types carried in packets. Dispatch lets each payload select the dispatcher's matching
 * Handle overload, and DocumentContent maps an XML document with id and revision attributes.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace LordaLia.Gohub.Service
{
	/// <summary>
	/// Полезный груз абстрактного пакета.
	/// </summary>
	public abstract class Content
	{
		/// <summary>
		/// Payload types that do not override this are rejected with an exception naming their
		/// runtime type.
		/// </summary>
		public virtual Content Dispatch(IRequestDispatcher dispatcher)
		{
			throw new InvalidOperationException("Invalid request content type: '" + GetType() + "'");
		}

		public override String ToString() { return CryptoLib2.Asfpd.Canonicals2.XmlParser.ToString(this); }
	}

	/// <summary>
	/// Полезный груз, содержащий документ.
	/// </summary>
	public class DocumentContent : Content
	{
		[XmlAttribute]
		public String id;
		[XmlAttribute("revision")]
		public String revision_string;
		[XmlAnyElement]
		public XmlElement content;

		[XmlIgnore]
		public Int32 revision
		{
			// A missing attribute reads as 0, and setting 0 removes it. For example, revision 5 is
			// written as "5" and revision 0 is omitted. Non-numeric text throws on read.
			get { return revision_string == null ? 0 : Int32.Parse(revision_string); }
			set { revision_string = (value == 0 ? null : value.ToString()); }
		}

		public override Content Dispatch(IRequestDispatcher dispatcher) { return dispatcher.Handle(this); }
	}
}
