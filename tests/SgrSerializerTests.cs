/*
 * Checks that SgrSerializer reads a consignment XML sample into ConsignmentDocumentData and writes
 * it back out. ReadSample loads the sample file, and AssertSample holds the expected values. Both
 * the direct read and the serialize-then-read round trip go through AssertSample, so a mapping
 * change shows in both tests. A third test gives the serializer an in-memory document with an
 * unexpected root and expects a non-null but empty model. No state is shared; each test builds its
 * own serializer and stream.
 */
using System.IO;
using System.Text;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Core;
using LordaLia.WebOffice.ExternalFormats;
using Xunit;

namespace Gohub.Tests
{
    /// <summary>
    /// 002's SgrSerializer: ARMGO consignment XML into the consignment data model and back.
    /// </summary>
    public class SgrSerializerTests
    {

        /// <summary>
        /// The using block closes the file when Deserialize returns, so the model it hands back is
        /// used after its source stream is gone.
        /// </summary>
        static ConsignmentDocumentData ReadSample()
        {
            using (var stream = File.OpenRead(TestCertificates.DataFile("armgo_consignment.xml")))
                return new SgrSerializer().Deserialize(stream);
        }

        [Fact]
        public void ArmgoSampleDeserializesIntoTheModel()
        {
            AssertSample(ReadSample());
        }

        [Fact]
        public void SerializedModelReadsBackTheSame()
        {
            var serializer = new SgrSerializer();
            // Serialize writes into this buffer and Deserialize then reads from it. Writing moves
            // the position to the end of the data, so without the rewind on the next lines there
            // would be nothing left to read.
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, ReadSample());
                stream.Position = 0;
                AssertSample(serializer.Deserialize(stream));
            }
        }

        [Fact]
        public void DocumentWithoutArmgoGivesAnEmptyModel()
        {
            // A CONSIGNMENT element is present but sits under an OTHER root, so the test shows the
            // serializer ignores it outside the root it expects.
            var xml = "<?xml version=\"1.0\"?><OTHER><CONSIGNMENT ident=\"x\" rel=\"1\"/></OTHER>";
            var data = new SgrSerializer().Deserialize(new MemoryStream(Encoding.UTF8.GetBytes(xml)));

            // The expected result is an object whose fields stay unset, not a null return.
            Assert.NotNull(data);
            Assert.Null(data.OID);
            Assert.Null(data.Content);
        }

        /// <summary>
        /// These values mirror the contents of armgo_consignment.xml, so a change to that file
        /// needs the same change here.
        /// </summary>
        static void AssertSample(ConsignmentDocumentData data)
        {
            Assert.Equal("OID-42", data.OID);
            Assert.Equal(7, data.Revision);
            Assert.Equal("DraftStateName", data.StateName);
            // The @ prefix is needed because new is a C# keyword.
            Assert.Equal(Treatment.@new, data.Treatment);

            var content = data.Content;
            Assert.Equal("510042", content.DocumentNumber);
            Assert.Equal("AA", content.DocumentSeries);
            Assert.True(content.BySenderWarrant);

            Assert.Equal("Sender Ltd", content.Sender.Name);
            Assert.Equal("1001", content.Sender.Code);
            Assert.Equal("12345678", content.Sender.EdrpouCode);
            Assert.False(content.Sender.IsRailwayDepartment);
            Assert.Equal("Sender Ltd (en)", content.Sender.EnglishName);
            Assert.Equal("Recipient LLC", content.Recipient.Name);
            Assert.Equal("Lviv, Side st. 2", content.Recipient.Address);
            // An element absent from the sample reads back as null, as with JointsAfter and
            // ReaddressationInfo below.
            Assert.Null(content.Consignee);

            Assert.Equal("320006", content.CurrentRoute.StartStation.EsrCode);
            Assert.Equal("Lviv", content.CurrentRoute.EndStation.Name);
            Assert.Equal(2, content.Joints.Count);
            // The u suffix gives both arguments the uint type Assert.Equal infers.
            Assert.Equal(1u, content.Joints[0].Number);
            Assert.Equal("331005", content.Joints[0].Station.EsrCode);
            Assert.False(content.Joints[0].IsExit); // direction "1" is the entry, "0" the exit
            Assert.Equal("2026-12-01 10:00", content.Joints[0].JointDateTime);
            Assert.True(content.Joints[1].IsExit);
            Assert.Null(content.JointsAfter);
            Assert.Null(content.ReaddressationInfo);

            // Assert.Single fails unless there is exactly one wagon, and returns it.
            var wagon = Assert.Single(content.LoadingStructure.Wagons);
            Assert.Equal("52345678", wagon.Number);
            Assert.Equal(23500u, wagon.RollingStock.EmptyWeight);
            Assert.Equal(PromotedBy.Requestor, wagon.PromotedBy);
            var cargo = Assert.Single(wagon.Cargos);
            Assert.Equal("161005", cargo.EtsngInfo.Code);
            Assert.Equal("27011900", cargo.GngInfo.Code);
            Assert.Equal(60000u, cargo.Weight);
            Assert.False(cargo.InPackets);
            Assert.Equal("4.1", cargo.Danger.DangerCode);
            // The index checks rely on the seals keeping their document order.
            Assert.Equal(2, wagon.SealCollection.Count);
            Assert.Equal("ZP-17", wagon.SealCollection[0].SealInfo.Code);
            Assert.Equal(2u, wagon.SealCollection[0].Count);
            Assert.Equal("320006", wagon.SealCollection[0].Station.EsrCode);
            Assert.Equal("ZP-18", wagon.SealCollection[1].SealInfo.Code);

            var container = Assert.Single(content.LoadingStructure.Containers);
            Assert.Equal("MSCU1234567", container.Number);
            Assert.Equal("52345678", container.CarriageNumber);
            var containerCargo = Assert.Single(container.Cargos);
            Assert.Equal("Grain", containerCargo.EtsngInfo.Name);
            Assert.Equal(18000u, containerCargo.Weight);

            // SPECIAL_COND code 26 carries the scrap metal, which lands on every cargo.
            foreach (var c in new[] { cargo, containerCargo })
            {
                Assert.Equal("3A", c.ScrapType.Code);
                Assert.Equal("Steel scrap", c.ScrapType.Name);
                Assert.Equal("Scrap Owner Co", c.ScrapOwner);
            }

            var departure = Assert.Single(content.PayInfo.DeparturePayments);
            // Decimal equality ignores trailing zeros, so 1250.50m also matches a parsed value of
            // 1250.5.
            Assert.Equal(1250.50m, departure.Amount);
            Assert.Equal(250.10m, departure.VAT);
            Assert.Equal("980", departure.Currency.Code);
            Assert.Equal("001", departure.PaymentInfo.SgrCode);
            var arrival = Assert.Single(content.PayInfo.ArrivalPayments);
            Assert.Equal(75m, arrival.Amount);
            // A payment without VAT keeps VAT null rather than 0.
            Assert.Null(arrival.VAT);
            Assert.Equal("643", arrival.Currency.Code);
        }
    }
}
