/*
 * Holds helpers for the service: binding a delegate to a same-named method on another object,
 * rendering an ErrorsFault as numbered text, and building the list of hub connections from
 * endpoint settings, falling back to the application defaults.
 */
#region Using 

using System;
using System.Collections.Generic;
using System.Text;
using LordaLia.WCFErrorHandlers;
using System.ServiceModel;
using System.Reflection;
using LordaLia.Gohub.Service.Settings;

#endregion

namespace LordaLia.Gohub.Service
{
    static class Utility
    {
        /// <summary>
        /// Binds a delegate of type T to the method on adaptee that has the same name as
        /// facadeMethod's target and the same parameter types as T's Invoke method. If no
        /// such method exists, mi is null and CreateDelegate throws.
        /// </summary>
        public static T CreateDelegate<T>(object adaptee, T facadeMethod)
        {
            // T is unconstrained, so the conversion to Delegate goes through object; only the name
            // of the method the delegate points to is used, not its target instance.
            Delegate d = (Delegate)(object)facadeMethod;
            ParameterInfo[] parameters = typeof(T).GetMethod("Invoke").GetParameters();
            Type[] types = new Type[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                types[i] = parameters[i].ParameterType;
            }
            // GetMethod with a type array matches only public methods whose parameter types are
            // exactly those of T's Invoke.
            MethodInfo mi = adaptee.GetType().GetMethod(d.Method.Name, types);
            return (T)(object)Delegate.CreateDelegate(typeof(T), adaptee, mi);
        }

        #region Errors

        public static string ErrorsFaultToString(ErrorsFault err)
        {
            StringBuilder sb = new StringBuilder();
            // The header line comes first, then one line per error numbered from 1; two errors
            // give lines starting "1." and "2.".
            sb.AppendFormat("LordaLia.WCFErrorHandlers.ErrorsFault: DN={0}, IssuerID={1}", err.DN, err.IssueID);
            int i = 0;
            foreach (Error error in err.Errors)
            {
                sb.AppendFormat("\r\n{0}. Severity[{1}] ({2}): {3}",
                    ++i, error.Severity, error.Code, error.Message);
            }
            return sb.ToString();
        }

        public static string ErrorsFromASClientToString(ErrorsFault err)
        {
            StringBuilder sb = new StringBuilder();
            StringBuilder sbw = new StringBuilder();
            int i = 0;
            int j = 0;
            foreach (Error error in err.Errors)
            {
                // Critical and Error entries go to the Errors group and Warning entries to a
                // separate Warnings group; entries of any other severity are dropped.
                if (error.Severity == System.Diagnostics.TraceEventType.Critical || error.Severity == System.Diagnostics.TraceEventType.Error)
                {
                    // Each group heading is written only before that group's first entry, and the
                    // groups are numbered separately: Error, Warning, Error gives errors 1 and 2
                    // and warning 1.
                    if (i == 0)
                    {
                        sb.AppendFormat("\r\nErrors:");
                    }
                    sb.AppendFormat("\r\n{0}. Error {1}: {2}",
                        ++i, error.Code, error.Message);
                }
                else if (error.Severity == System.Diagnostics.TraceEventType.Warning)
                {
                    if (j == 0)
                    {
                        sbw.AppendFormat("\r\nWarnings:");
                    }
                    sbw.AppendFormat("\r\n{0}. Warning {1}: {2}",
                        ++j, error.Code, error.Message);
                }
            }
            // Warnings always follow the errors after a line break, so a fault with no errors or
            // warnings yields just "\r\n".
            sb.AppendFormat("\r\n{0}", sbw.ToString());
            return sb.ToString();
        }

        public static string FaultExceptionErrorsFaultToString(FaultException<ErrorsFault> err)
        {
            return string.Format("FaultException<ErrorsFault>:{0}.\r\n{1}", err.Message, ErrorsFaultToString(err.Detail));
        }

        #endregion

        public static List<GohubConnect> LoadConnections(ServicesSettingsSection _servicesSettings)
        {
            List<GohubConnect> Connects = new List<GohubConnect>();
            if (_servicesSettings.Endpoints != null)
            {
                for (int i = 0; i < _servicesSettings.Endpoints.Count; i++)
                {
                    // Null entries are skipped; the sixth argument is true exactly when the
                    // endpoint has no hubServiceUri.
                    if (_servicesSettings.Endpoints[i] != null)
                    {
                        Connects.Add(new GohubConnect(_servicesSettings.Endpoints[i].instanceCertificateSubject,
                            _servicesSettings.Endpoints[i].userCertificateSubject, _servicesSettings.Endpoints[i].tcpPort,
                            _servicesSettings.Endpoints[i].endPointPasswordHash, _servicesSettings.Endpoints[i].hubServiceUri,
                            string.IsNullOrEmpty(_servicesSettings.Endpoints[i].hubServiceUri), _servicesSettings.Endpoints[i].utlcHubServiceUri));
                    }
                }
            }
            // With no usable endpoints (a null or empty collection, or only null entries), one
            // connection is built from the default settings, with both hub URIs null and the flag
            // true, as an endpoint without a hubServiceUri would get.
            if (Connects.Count == 0)
            {
                Connects.Add(new GohubConnect(LordaLia.Gohub.Service.Properties.Settings.Default.InstanceCertificateSubject,
                            LordaLia.Gohub.Service.Properties.Settings.Default.UserCertificateSubject, LordaLia.Gohub.Service.Properties.Settings.Default.TcpPort.ToString(),
                            LordaLia.Gohub.Service.Properties.Settings.Default.UserPasswordHash, null, true, null));
            }
            return Connects;
        }
    }
}
