/*
 * Serializable request pairing a document Id with a Treatment string, both set by the constructor.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
  [Serializable]
  public class QueryDocumentWithTreatmentRequest
  {
    public QueryDocumentWithTreatmentRequest(string id, string treatment)
    {
      Id = id;
      Treatment = treatment;
    }

    public string Id;
    public string Treatment;
  }
}
