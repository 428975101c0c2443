/*
 * Extracts cover-document content ids from an RWC document by converting its CONSIGNMENT model to
 * ConsignmentDocumentData through an XML round trip. The model is wrapped in an ARMGO root,
 * written as UTF-8 XML and read back with SgrSerializer, and a mirror path converts in the other
 * direction. After each conversion a Fix step rewrites the loading code. On the
 * ConsignmentDocumentData side it sets "12" for one wagon carrying several cargos, and on the
 * CONSIGNMENT side it turns category "12" back into "2".
 */
namespace LordaLia.Gohub {
    using System;
    using System.IO;
    using System.Text;
    using System.Xml.Serialization;

    using LordaLia.CryptoLib2.Asfpd.Canonicals2;
    using LordaLia.CryptoLib2.Asfpd.Tvklib.Net;
    using LordaLia.WebOffice.Dom;
    using LordaLia.WebOffice.Dom.Core;
    using LordaLia.WebOffice.ExternalFormats;

    /// <summary>
    /// Class for extracting information from
    /// Consignment xml
    /// </summary>
    public class DocumentInfo {
        /// <summary>
        /// Content ids of attachments in the document
        /// </summary>
        /// <param name="xml">RWC xml document</param>
        /// <returns>List of ids</returns>
        public static string[] DocumentAttachments(UzRwcDoc xml) {
            CONSIGNMENT consignment = CONSIGNMENT.FromUzRwcDoc(xml);

            ConsignmentDocumentData newDoc = ConvertConsignment(consignment);

            string[] result;
            // A null or empty CoverDocs list yields an empty array rather than null, so callers
            // can always iterate the result; ids are copied in list order.
            if (newDoc.Content.CoverDocs != null && newDoc.Content.CoverDocs.Count > 0) {
                result = new string[newDoc.Content.CoverDocs.Count];
                int i = 0;
                foreach (CoverDocInfo cov in newDoc.Content.CoverDocs) {
                    result[i++] = cov.Id;
                }
            } else {
                result = new string[0];
            }

            return result;
        }

        #region XTest's dirty hack

        /// <summary>
        /// Wrapper whose XmlRoot and XmlElement attributes give the XML shape both conversions use:
        /// an ARMGO root with a single CONSIGNMENT child.
        /// </summary>
        [XmlRoot("ARMGO")]
        public class ArmGOConsignment {
            [XmlElement]
            public CONSIGNMENT CONSIGNMENT;
        }

        private static CONSIGNMENT ConvertConsignment(ConsignmentDocumentData consignment) {
            SgrSerializer serializer = new SgrSerializer();

            using (var stream = new MemoryStream()) {
                serializer.Serialize(stream, consignment);

                // ToArray copies the whole buffer regardless of the stream position left by the
                // write, so no rewind is needed before parsing.
                ArmGOConsignment oldConsignment = (ArmGOConsignment)XmlParser.Deserialize<ArmGOConsignment>(stream
                    .ToArray ());
                Fix(oldConsignment.CONSIGNMENT);
                return oldConsignment.CONSIGNMENT;
            }
        }

        private static void Fix(CONSIGNMENT consignment) {
            FixMultipleCargos(consignment);
        }

        /// <summary>
        /// Возвращает признак нескольких отправок в вагоне
        /// к обычной категории отправки
        /// </summary>
        /// <param name="consignment">Consignment to fix</param>
        private static void FixMultipleCargos(CONSIGNMENT consignment) {
            if (consignment == null)
                return;

            // Only the exact value "12" is mapped to "2"; any other category, including null,
            // stays unchanged.
            if (consignment.category == "12")
                consignment.category = "2";
        }

        private static ConsignmentDocumentData ConvertConsignment(CONSIGNMENT consignment) {
            SgrSerializer serializer = new SgrSerializer();

            ArmGOConsignment o = new ArmGOConsignment() {
                CONSIGNMENT = consignment,
            };

            byte[] data = XmlParser.Serialize(o, Encoding.UTF8);
            using (var stream = new MemoryStream(data)) {
                ConsignmentDocumentData result = serializer.Deserialize(stream);

                // The fix runs on the freshly deserialized object before it is returned, so
                // callers of this overload only see the adjusted loading code.
                Fix(result);
                return result;
            }
        }

        private static void Fix(ConsignmentDocumentData consData) {
            FixMultipleCargos(consData);
        }

        /// <summary>
        /// Хитрый (но верный) способ определения, содержит ли вагон несколько
        /// отправок: проверяем, что
        /// 
        /// - есть один вагон с несколькими отправками
        /// - раздельный учет тары
        /// </summary>
        /// <param name="consData">Consignment to fix</param>
        private static void FixMultipleCargos(ConsignmentDocumentData consData) {
            if (consData == null || consData.Content == null || consData.Content.LoadingStructure == null)
                return;

            // Proceeds only when the loading kind code is exactly "2"; a missing LSKindInfo or
            // code leaves the data untouched.
            if (consData.Content.LoadingStructure.LSKindInfo == null || consData.Content.LoadingStructure.LSKindInfo.
                Code == null || consData.Content.LoadingStructure.LSKindInfo.Code != "2")
                return;

            // The change also requires exactly one wagon with at least two cargos. For example,
            // code "2" with one wagon of three cargos becomes "12", while two wagons, or one wagon
            // with a single cargo, keep "2".
            if (consData.Content.LoadingStructure == null || consData.Content.LoadingStructure.Wagons == null || consData.Content
                .LoadingStructure.Wagons.Count != 1)
                return;

            if (consData.Content.LoadingStructure.Wagons[0].Cargos == null || consData.Content.LoadingStructure.Wagons[0]
                .Cargos.Count < 2)
                return;

            consData.Content.LoadingStructure.LSKindInfo.Code = "12";
        }

        #endregion
    }
}
