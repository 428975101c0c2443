/*
 * Read-only client view of a PiPackageInfo received from the server: its properties forward to the
 * info object, and its entry list is converted once at construction. A private Query helper sends
 * a request through an ICommutator, waits for the reply, and throws the reply if the server
 * returned an Exception object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LordaLia.Gohub.Protocol;

namespace LordaLia.Gohub.Client.Core
{
    public class PiPackage
    {
        private readonly PiPackageInfo _info;

        internal PiPackage(PiPackageInfo info)
        {
            _info = info;

            PiPackageToEDataList = new List<PiPackageToEData>();
            // Each entry is wrapped in order, so the list matches the info's order; a null source
            // list makes the foreach throw.
            foreach (PiPackageToEDataInfo i in _info.PiPackageToEDataList)
            {
                PiPackageToEDataList.Add(new PiPackageToEData(i));
            }
        }

        public string Id
        {
            get { return _info.Id; }
        }

        public ulong? Revision
        {
            get { return _info.Revision; }
        }

        public DateTime? RevisionDate
        {
            get { return _info.RevisionDate; }
        }

        public string ConsignmentId
        {
            get { return _info.ConsignmentId; }
        }

        public int? Status
        {
            get { return _info.Status; }
        }

        public List<PiPackageToEData> PiPackageToEDataList { get; private set; }

        public byte[] Data
        {
            get { return _info.Data; }
        }

        public void Save(string path)
        {
            // Writes the package bytes as they are; a null Data makes File.WriteAllBytes throw.
            File.WriteAllBytes(path, Data);
        }

        private object Query(ICommutator commutator, object request)
        {
            // first, we send a request
            commutator.Send(request);

            // and then wait until we finally receive a response
            object response = commutator.Receive();

            // A reply that is an Exception is thrown as the error itself, so callers see the
            // server's exception type and never get it as a return value.
            var ex = response as Exception;
            if (ex != null)
            {
                throw ex;
            }

            return response;
        }
    }
}
