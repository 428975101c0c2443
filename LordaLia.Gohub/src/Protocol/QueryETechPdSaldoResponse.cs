/*
 * Serializable response whose fields, including the Saldo amounts and SaldoDateTime, are all plain
 * strings, so a value left unset arrives as null.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
  [Serializable]
  public class QueryETechPdSaldoResponse
  {
    public QueryETechPdSaldoResponse()
    {
    }

    public string PayerCode ;
    public string RwCode    ;
    public string RwName    ;
    public string AgreeId   ;
    public string Saldo_UAH ;
    public string Saldo_USD ;
    public string Saldo     ;
    public string SaldoDateTime;

  }
}
