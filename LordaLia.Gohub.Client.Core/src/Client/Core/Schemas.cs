/*
 * Parses XML Schema definitions stored as byte-array resources and groups them into four compiled
 * XmlSchemaSet instances, exposed through static getters. Collection holds the uz_rwc_doc family
 * for versions 1_5 through 1_13. EDataInvoice, Fdu92Collection and Gu46Collection each hold their
 * own smaller group. All loading happens in the static constructor: LoadSchema turns each resource
 * into an XmlSchema, the schema is added to its set, and each set is compiled after its last Add.
 * If any schema is malformed or conflicts with another, type initialization fails, and every later
 * access to Schemas throws a TypeInitializationException.
 */
using System.Xml.Schema;
using System.IO;

namespace LordaLia.Gohub.Client.Core
{
    public class Schemas
    {
        /// <summary>
        /// Assigned only in the static constructor and shared by every caller for the life of the
        /// process.
        /// </summary>
        private static XmlSchemaSet _schemas;
        private static XmlSchemaSet _edata_invoice;
        private static XmlSchemaSet _fdu92_schemas;
        private static XmlSchemaSet _gu46_schemas;

        /// <summary>
        /// Returns the same instance on every call, so a schema a caller adds to it becomes visible
        /// to every other caller and leaves the set uncompiled until Compile runs again.
        /// </summary>
        public static XmlSchemaSet Collection
        {
            get
            {
                return _schemas;
            }
        }

        /// <summary>
        /// Contains only the EData_Invoice schema, so validating against this set checks nothing
        /// from Collection.
        /// </summary>
        public static XmlSchemaSet EDataInvoice
        {
            get
            {
                return _edata_invoice;
            }
        }

        /// <summary>
        /// Contains the three fdu92 resources, v1_0, v1_1 and v1_2, compiled together as one set.
        /// </summary>
        public static XmlSchemaSet Fdu92Collection
        {
            get
            {
                return _fdu92_schemas;
            }
        }

        /// <summary>
        /// Contains the two gu46 resources, v1_01 and v1_11, compiled together as one set.
        /// </summary>
        public static XmlSchemaSet Gu46Collection
        {
            get
            {
                return _gu46_schemas;
            }
        }

        /// <summary>
        /// The runtime runs this once, with thread safety, before the first use of any static
        /// member. As a result, the four getters return fully built sets unless loading threw.
        /// </summary>
        static Schemas()
        {
            // Each block below adds the same eleven document kinds, from uz_rwc_doc through otpr,
            // for one version suffix. The nine suffixes, 1_5 through 1_13, put 99 schemas into
            // this one set.
            _schemas = new XmlSchemaSet();

            // The short Properties name used in this block refers to the same resources class as
            // the fully qualified name used in later blocks, because this code sits in the
            // LordaLia.Gohub.Client.Core namespace.
            _schemas.Add(LoadSchema(Properties.Resources.uz_rwc_doc_1_5));
            _schemas.Add(LoadSchema(Properties.Resources.project_1_5));
            _schemas.Add(LoadSchema(Properties.Resources.accepted_1_5));
            _schemas.Add(LoadSchema(Properties.Resources.exited_1_5));
            _schemas.Add(LoadSchema(Properties.Resources.foreign_1_5));
            _schemas.Add(LoadSchema(Properties.Resources.entered_1_5));
            _schemas.Add(LoadSchema(Properties.Resources.resent_1_5));
            _schemas.Add(LoadSchema(Properties.Resources.arrived_1_5));
            _schemas.Add(LoadSchema(Properties.Resources.reviewed_1_5));
            _schemas.Add(LoadSchema(Properties.Resources.uncredited_1_5));
            _schemas.Add(LoadSchema(Properties.Resources.otpr_1_5));

            // Adding a version means adding a block like this one, with all eleven resources,
            // before the Compile call. Any schema one of them refers to must also be in the set by
            // then.
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.uz_rwc_doc_1_6));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.project_1_6));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.accepted_1_6));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.exited_1_6));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.foreign_1_6));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.entered_1_6));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.resent_1_6));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.arrived_1_6));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.reviewed_1_6));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.uncredited_1_6));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.otpr_1_6));

            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.uz_rwc_doc_1_7));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.project_1_7));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.accepted_1_7));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.exited_1_7));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.foreign_1_7));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.entered_1_7));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.resent_1_7));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.arrived_1_7));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.reviewed_1_7));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.uncredited_1_7));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.otpr_1_7));

            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.uz_rwc_doc_1_8));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.project_1_8));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.accepted_1_8));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.exited_1_8));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.foreign_1_8));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.entered_1_8));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.resent_1_8));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.arrived_1_8));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.reviewed_1_8));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.uncredited_1_8));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.otpr_1_8));

            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.uz_rwc_doc_1_9));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.project_1_9));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.accepted_1_9));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.exited_1_9));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.foreign_1_9));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.entered_1_9));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.resent_1_9));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.arrived_1_9));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.reviewed_1_9));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.uncredited_1_9));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.otpr_1_9));

            // Add order within a set does not affect the result of Compile, which resolves
            // references across every schema added so far.
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.uz_rwc_doc_1_10));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.project_1_10));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.accepted_1_10));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.exited_1_10));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.foreign_1_10));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.entered_1_10));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.resent_1_10));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.arrived_1_10));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.reviewed_1_10));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.uncredited_1_10));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.otpr_1_10));

            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.uz_rwc_doc_1_11));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.project_1_11));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.accepted_1_11));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.exited_1_11));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.foreign_1_11));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.entered_1_11));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.resent_1_11));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.arrived_1_11));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.reviewed_1_11));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.uncredited_1_11));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.otpr_1_11));

            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.uz_rwc_doc_1_12));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.project_1_12));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.accepted_1_12));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.exited_1_12));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.foreign_1_12));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.entered_1_12));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.resent_1_12));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.arrived_1_12));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.reviewed_1_12));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.uncredited_1_12));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.otpr_1_12));

            // The 1_13 block is the last one before Compile, so any newer version has to go
            // between it and that call.
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.uz_rwc_doc_1_13));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.project_1_13));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.accepted_1_13));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.exited_1_13));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.foreign_1_13));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.entered_1_13));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.resent_1_13));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.arrived_1_13));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.reviewed_1_13));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.uncredited_1_13));
            _schemas.Add(LoadSchema(LordaLia.Gohub.Client.Core.Properties.Resources.otpr_1_13));

            // Compile resolves references among all 99 schemas and checks them together. The set
            // has no ValidationEventHandler, so any error is thrown as an XmlSchemaException,
            // which aborts the static constructor.
            _schemas.Compile();

            // EData
            _edata_invoice = new XmlSchemaSet();
            // A separate set, so the invoice schema's global elements and types are compiled
            // without any uz_rwc_doc schema and cannot clash with them.
            _edata_invoice.Add(LoadSchema(Properties.Resources.EData_Invoice));
            _edata_invoice.Compile();

            // FDU92
            _fdu92_schemas = new XmlSchemaSet();
            // The three fdu92 versions share one set, so their global declarations must not
            // conflict when compiled together.
            _fdu92_schemas.Add(LoadSchema(Properties.Resources.fdu92_v1_0));
            _fdu92_schemas.Add(LoadSchema(Properties.Resources.fdu92_v1_1));
            _fdu92_schemas.Add(LoadSchema(Properties.Resources.fdu92_v1_2));
            _fdu92_schemas.Compile();

            // GU46
            _gu46_schemas = new XmlSchemaSet();
            // The two gu46 versions, like the fdu92 ones, are compiled as one group.
            _gu46_schemas.Add(LoadSchema(Properties.Resources.gu46_v1_01));
            _gu46_schemas.Add(LoadSchema(Properties.Resources.gu46_v1_11));
            _gu46_schemas.Compile();
        }

        /// <summary>
        /// Parses one schema from an in-memory stream that is disposed once Read returns. With a
        /// null handler, a parse error is thrown as an XmlSchemaException instead of being reported
        /// and skipped, and a null byte array fails in the MemoryStream constructor.
        /// </summary>
        private static XmlSchema LoadSchema(byte[] content)
        {
            using (MemoryStream m = new MemoryStream(content))
            {
                return XmlSchema.Read(m, null);
            }
        }
    }
}
