/*
 * Defines two read models. PSDTInfo is a plain holder of four public string fields with no
 * behaviour. GohubEOrderLoadNumber wraps a core EOrderLoadNumber and exposes each of its fields as
 * a read-only string property; every read calls the core again and rethrows any ClientException as
 * GohubException. Its static constructor runs ClienAgent.Activate before the type is first used,
 * and its internal constructor rejects null, so the core object is always present.
 */
using System;
using LordaLia.Gohub.Client.Core;
using System.Runtime.Remoting;
namespace LordaLia.Gohub.Client
{
    /// <summary>
    /// Fields start as null and are set directly by whoever fills the object. Dates stay strings,
    /// with no parsing or format check.
    /// </summary>
    public class PSDTInfo
    {
        public String Number;
        public String ReqDate;
        public String DepartureDate;
        public String ArrivalDate;
    }

    /// <summary>
    /// Holds no cache: every property is a fresh call into the core, so two reads of the same
    /// property can differ if the core object changes between them.
    /// </summary>
    public class GohubEOrderLoadNumber
    {
        static GohubEOrderLoadNumber()
        {
            ClienAgent.Activate();
        }

        /// <summary>
        /// None of the properties below has a setter; this wrapper only reads.
        /// </summary>
        public String EONumber
        {
            get
            {
                try
                {
                    return m.EONumber;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }                
            }
        }

        public String Number
        {
            get
            {
                try
                {
                    return m.Number;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }                
            }            
        }

        /// <summary>
        /// Counts are strings exactly as the core delivers them. Nothing here parses them, so a
        /// caller doing arithmetic must convert them and cope with null or non-numeric text.
        /// </summary>
        public String WagonCount
        {
            get
            {
                try
                {
                    return m.WagonCount;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }            
        }

        /// <summary>
        /// WagonCountApproved and WagonCountAvailable follow the same string rule, so comparing
        /// either with WagonCount needs parsing by the caller.
        /// </summary>
        public String WagonCountApproved
        {
            get
            {
                try
                {
                    return m.WagonCountApproved;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }                
            }            
        }

        /// <summary>
        /// ConditionType and ConditionText are read in two separate core calls; this wrapper does
        /// not tie one to the other.
        /// </summary>
        public String ConditionType
        {
            get
            {
                try
                {
                    return m.ConditionType;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }                
            }            
        }

        public String ConditionText
        {
            get
            {
                try
                {
                    return m.ConditionText;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }            
        }

        /// <summary>
        /// Codes and names come as separate properties: KRSCode with KRSName, WagonOwnerCode with
        /// WagonOwnerName, and the cargo, sender, recipient and payer pairs. Each name is read from
        /// the core independently of its code.
        /// </summary>
        public String KRSCode
        {
            get
            {
                try
                {
                    return m.KRSCode;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }            
        }

        public String KRSName
        {
            get
            {
                try
                {
                    return m.KRSName;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }            
        }

        public String WagonOwnerCode
        {
            get
            {
                try
                {
                    return m.WagonOwnerCode;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }            
        }

        public String WagonOwnerName
        {
            get
            {
                try
                {
                    return m.WagonOwnerName;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }            
        }

        public String CargoEtsngCode
        {
            get
            {
                try
                {
                    return m.CargoEtsngCode;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }            
        }

        public String CargoEtsngName
        {
            get
            {
                try
                {
                    return m.CargoEtsngName;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }            
        }

        public String WagonCountAvailable
        {
            get
            {
                try
                {
                    return m.WagonCountAvailable;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }            
        }

        /// <summary>
        /// DoubleOper and ShuttleTrain are strings, not Booleans, and return whatever text the core
        /// holds, so callers must interpret it themselves.
        /// </summary>
        public String DoubleOper
        {
            get
            {
                try
                {
                    return m.DoubleOper;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }            
        }

        public String ShuttleTrain
        {
            get
            {
                try
                {
                    return m.ShuttleTrain;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }            
        }

        /// <summary>
        /// The date comes back as text with no DateTime parsing, so its format and any culture
        /// handling are left to the caller.
        /// </summary>
        public String Date
        {
            get
            {
                try
                {
                    return m.Date;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }            
        }

        public String SenderCode
        {
            get
            {
                try
                {
                    return m.SenderCode;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }            
        }

        public String SenderName
        {
            get
            {
                try
                {
                    return m.SenderName;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }            
        }

        public String RecipientCode
        {
            get
            {
                try
                {
                    return m.RecipientCode;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }            
        }

        public String RecipientName
        {
            get
            {
                try
                {
                    return m.RecipientName;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }            
        }

        public String PayerCode
        {
            get
            {
                try
                {
                    return m.PayerCode;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }            
        }

        public String PayerName
        {
            get
            {
                try
                {
                    return m.PayerName;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }            
        }

        public String WagonProperty
        {
            get 
            {
                try
                {
                    return m.WagonProperty;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }            
        }

        /// <summary>
        /// EOrderId, EOrderIdMessplane and EOrderLoadId are three separate values, each read with
        /// its own core call; none is derived from another here.
        /// </summary>
        public String EOrderId
        {
            get 
            {
                try
                {
                    return m.EOrderId;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }            
        }

        public String EOrderIdMessplane
        {
            get
            {
                try
                {
                    return m.EOrderIdMessplane;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }            
        }

        public String EOrderLoadId
        {
            get
            {
                try
                {
                    return m.EOrderLoadId;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }            
        }

        /// <summary>
        /// Assigned only in the constructor, so every property reads from the same core object for
        /// the wrapper's lifetime.
        /// </summary>
        EOrderLoadNumber m;

        /// <summary>
        /// A null coreDoc throws ArgumentNullException before any property can run. Because the
        /// constructor is internal, only assembly code creates these wrappers.
        /// </summary>
        internal GohubEOrderLoadNumber(EOrderLoadNumber coreDoc)
        {
            if (coreDoc == null)
            {
                throw new ArgumentNullException("coreDoc");
            }
            else
            {
                this.m = coreDoc;
            }
        }


        /// <summary>
        /// Returns the wrapped core object itself to assembly code, so changes made through it show
        /// up in later property reads here.
        /// </summary>
        internal EOrderLoadNumber CoreDoc
        {
            get
            {
                return this.m;
            }
        }
    }
}
