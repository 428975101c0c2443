/*
 * Defines plain data types for the client. WagonTechInfo copies a WagTechInfo record field by
 * field and turns each of its four special-condition collections into its own list of WagSpecCond.
 * Client exposes a certificate folder path built under the common application data directory.
 * ETechPdSaldo is a bag of string balance fields. Values are set at construction or at type load,
 * and nothing here validates them.
 */
using System;
using System.Collections.Generic;

namespace LordaLia.Gohub.Client.Core
{
    public class WagonTechInfo
    {
        /// <summary>
        /// Internal, so only code in this assembly that holds a WagTechInfo can create one. Each
        /// scalar is assigned as-is, with no trimming or parsing.
        /// </summary>
        internal WagonTechInfo(WagTechInfo info)
        {
            Num = info.Num;
            AdmOwnerName = info.AdmOwnerName;
            Owner = info.Owner;
            AdmRenterName = info.AdmRenterName;
            Renter = info.Renter;
            Operator = info.Operator;
            Tare = info.Tare;
            Capacity = info.Capacity;
            ResourceBeforeRepair = info.ResourceBeforeRepair;
            PlanRepairDateText = info.PlanRepairDateText;
            LongBaseText = info.LongBaseText;
            RtpBan = info.RtpBan;
            // A null source collection leaves the matching property null, not an empty list, so
            // callers must tell "absent" apart from "no conditions". An empty source gives an
            // empty list. The same rule holds for the three blocks below.
            if (info.CloseRouteSpecialCond != null)
            {
                CloseRouteSpecialCond = new List<WagSpecCond>();
                foreach (WagSpecCondInfo cond in info.CloseRouteSpecialCond)
                {
                    // Each condition is wrapped in a new WagSpecCond, so later edits to these
                    // lists or their items do not reach the WagTechInfo source.
                    CloseRouteSpecialCond.Add(new WagSpecCond(cond));
                }
            }
            if (info.NewBuildSpecialCond != null)
            {
                NewBuildSpecialCond = new List<WagSpecCond>();
                foreach (WagSpecCondInfo cond in info.NewBuildSpecialCond)
                {
                    NewBuildSpecialCond.Add(new WagSpecCond(cond));
                }
            }
            if (info.ExitBanSpecialCond != null)
            {
                ExitBanSpecialCond = new List<WagSpecCond>();
                foreach (WagSpecCondInfo cond in info.ExitBanSpecialCond)
                {
                    ExitBanSpecialCond.Add(new WagSpecCond(cond));
                }
            }
            if (info.OtherBanAndNoteSpecialCond != null)
            {
                OtherBanAndNoteSpecialCond = new List<WagSpecCond>();
                foreach (WagSpecCondInfo cond in info.OtherBanAndNoteSpecialCond)
                {
                    OtherBanAndNoteSpecialCond.Add(new WagSpecCond(cond));
                }
            }
        }

        public string Num { get; set; }

        public string AdmOwnerName { get; set; }

        public string Owner { get; set; }

        public string AdmRenterName { get; set; }

        public string Renter { get; set; }

        public string Operator { get; set; }

        public string Tare { get; set; }

        public string Capacity { get; set; }

        public string ResourceBeforeRepair { get; set; }

        public string PlanRepairDateText { get; set; }

        public string LongBaseText { get; set; }

        public string RtpBan { get; set; }

        public List<WagSpecCond> CloseRouteSpecialCond { get; set; }

        public List<WagSpecCond> NewBuildSpecialCond { get; set; }

        public List<WagSpecCond> ExitBanSpecialCond { get; set; }

        public List<WagSpecCond> OtherBanAndNoteSpecialCond { get; set; }
    }

    public class Client
    {
        /// <summary>
        /// Built once, when Client is first touched. Only the path string is computed, and the
        /// folder is not created here.
        /// </summary>
        public static readonly string CerificateDir = MakeCerificateDir();

        private static string MakeCerificateDir()
        {
            string comm = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            // On a typical Windows install this gives C:\ProgramData\LordaLia\Certificates.
            return System.IO.Path.Combine(comm, "LordaLia\\Certificates");
        }
    }

    /// <summary>
    /// Public string fields with no conversion, so amounts and the date-time stay in whatever text
    /// form the producer supplied.
    /// </summary>
    public class ETechPdSaldo
    {
        public string PayerCode;
        public string RwCode;
        public string RwName;
        public string AgreeId;
        public string Saldo_UAH;
        public string Saldo_USD;
        public string Saldo;
        public string SaldoDateTime;
    }
}
