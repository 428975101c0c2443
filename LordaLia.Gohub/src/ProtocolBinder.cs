namespace LordaLia.Gohub {
    using System;
    using System.Linq;
    using System.Runtime.Remoting;
    using System.Runtime.Serialization;

    /// <summary>
    /// Lets BinaryFormatter build only what the protocol sends: this assembly's types, primitives,
    /// DateTime, Version, the RemotingException that carries an error, and generic collections of these
    /// </summary>
    public class ProtocolBinder : SerializationBinder {
        public override Type BindToType(string assemblyName, string typeName) {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (!IsProtocolType(type))
                throw new SerializationException(String.Format("Type {0} is not a protocol type", typeName));
            return type;
        }

        static bool IsProtocolType(Type type) {
            if (type == null)
                return false;
            if (type.IsArray)
                return IsProtocolType(type.GetElementType());
            if (type.IsGenericType && type.Namespace == "System.Collections.Generic")
                return type.GetGenericArguments().All(IsProtocolType);
            return type.Assembly == typeof(ProtocolBinder).Assembly || type.IsPrimitive || type == typeof(string)
                || type == typeof(DateTime) || type == typeof(Version) || type == typeof(RemotingException);
        }
    }
}
