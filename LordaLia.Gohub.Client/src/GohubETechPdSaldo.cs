/*
 * Presents a core saldo record as read-only strings. Each property reads one field from the
 * wrapped core object and converts a core ClientException into a GohubException. Instances come
 * only from library code through the internal constructor, which refuses null, so every getter has
 * a core object to read. A static constructor calls ClienAgent.Activate before the type is first
 * used.
 */
using System;
using LordaLia.Gohub.Client.Agent;
using Core = LordaLia.Gohub.Client.Core;


namespace LordaLia.Gohub.Client
{
    public class GohubETechPdSaldo
    {
        private Core.ETechPdSaldo m;
        /// <summary>
        /// Runs once per application domain, before the first instance is created or a static
        /// member is used. If it throws, the runtime raises TypeInitializationException, and the
        /// type cannot be used afterwards.
        /// </summary>
        static GohubETechPdSaldo() { ClienAgent.Activate(); }

        public string PayerCode 
        { 
            get
            {
                try
                {
                    // Nothing is cached, so each read asks the core object again.
                    return m.PayerCode;
                }
                catch (Core.ClientException ex)
                {
                    throw new GohubException(ex);
                } 
            } 
        }

        public string RwCode
        {
            get 
            {
                try
                {
                    return m.RwCode;
                }
                catch (Core.ClientException ex)
                {
                    throw new GohubException(ex);
                } 
            }
        }

        public string RwName
        {
            get
            {
                try
                {
                    return m.RwName;
                }
                catch (Core.ClientException ex)
                {
                    throw new GohubException(ex);
                }
            }
        }

        public string AgreeId
        {
            get
            {
                try
                {
                    return m.AgreeId;
                }
                catch (Core.ClientException ex)
                {
                    throw new GohubException(ex);
                }
            }
        }

        public string Saldo_UAH
        {
            get
            {
                try
                {
                    // The saldo values are passed on as the strings the core returns, with no
                    // parsing or currency conversion done here.
                    return m.Saldo_UAH;
                }
                catch (Core.ClientException ex)
                {
                    throw new GohubException(ex);
                }
            }
        }

        public string Saldo_USD
        {
            get
            {
                try
                {
                    return m.Saldo_USD;
                }
                catch (Core.ClientException ex)
                {
                    throw new GohubException(ex);
                }
            }
        }

        public string Saldo
        {
            get
            {
                try
                {
                    return m.Saldo;
                }
                catch (Core.ClientException ex)
                {
                    throw new GohubException(ex);
                }
            }
        }

        public string SaldoDateTime
        {
            get
            {
                try
                {
                    return m.SaldoDateTime;
                }
                catch (Core.ClientException ex)
                {
                    throw new GohubException(ex);
                }
            }
        }

        internal GohubETechPdSaldo(Core.ETechPdSaldo coreDoc)
        {
            if (coreDoc == null) { throw new ArgumentNullException("coreDoc"); }

            m = coreDoc;
        }
        /// <summary>
        /// Gives library code the same core record that was passed to the constructor.
        /// </summary>
        internal Core.ETechPdSaldo CoreDoc { get { return m; } }
    }
}
