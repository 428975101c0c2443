/*
 * Maps a text command and its string arguments onto a public method of a type by reflection, and
 * lists the commands that type offers. Dispatch normalizes the command name and compares it with
 * each method's normalized name. For each name match it converts the arguments with TryConvert and
 * invokes the first method they fit. Property accessors are public methods too, so a get_ or set_
 * prefix is dropped on both sides. That lets one command name reach a getter with no arguments and
 * the matching setter with one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Text.RegularExpressions;

namespace LordaLia.gohubtest
{
        class CommandDispatcher
    {
        /// <summary>
        /// Allows an optional get or set prefix followed by _ or -, then captures a run of word
        /// characters and hyphens in group 1. The match is not anchored at the end, so anything
        /// after the first other character, such as a space, is ignored.
        /// </summary>
        private static readonly Regex MethodNamePatern = new Regex(@"^(?:(?:get|set)[_-])?([\w-]+)", RegexOptions.IgnoreCase);

        public static object Dispatch<T>(T target, string commandName, params string[] argStrings) where T : class
        {
            string normalizedCommandName = NormalizeMethodName(commandName);
            if (argStrings == null)
                argStrings = new string[0];

            // A null target searches static methods only. DeclaredOnly leaves out inherited
            // members, and the lookup uses the declared type T, not the target's runtime type.
            BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Public | (target != null ? BindingFlags.Instance : BindingFlags.Static);
            MethodInfo[] methods = typeof(T).GetMethods(flags);
            foreach (MethodInfo method in methods)
            {
                // A method with the same normalized name but the wrong argument count, or a failed
                // conversion, is skipped in favour of the next one.
                if (normalizedCommandName == NormalizeMethodName(method.Name))
                {
                    Type[] types = GetParameterTypes(method.GetParameters());
                    object[] args = TryConvert(argStrings, types);
                    if (args != null)
                        return method.Invoke(target, args);
                }
            }
            throw new ArgumentException(string.Format("Substitution is failed for method: {0} with {1} parameter(s)", normalizedCommandName, argStrings.Length));
        }

        public static string[] GetCommandList<T>() 
        {
            return GetCommandList<T>(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance);
        }

        public static string[] GetCommandList<T>(BindingFlags bindingFlags)
        {
            // Case-insensitive sorted keys both remove duplicate display names and order the list.
            // The int values are never read.
            SortedList<string, int> result = new SortedList<string, int>(StringComparer.InvariantCultureIgnoreCase);
            MethodInfo[] methods = typeof(T).GetMethods(bindingFlags);
            foreach (MethodInfo method in methods)
                result[GetDisplayName(method)] = 0;
            return new List<string>(result.Keys).ToArray();
        }

        /// <summary>
        /// Example: set_WarrantType(int value) becomes "set_WarrantType value" and then
        /// "WarrantType value". Only the underscore form of the prefix is stripped, and any
        /// underscores left, including those in parameter names, become hyphens.
        /// </summary>
        private static string GetDisplayName(MethodInfo method)
        {
            StringBuilder sb = new StringBuilder(method.Name);
            foreach (ParameterInfo info in method.GetParameters())
                sb.AppendFormat(" {0}", info.Name);
            string result = Regex.Replace(sb.ToString(), @"^(?:get|set)_", "", RegexOptions.IgnoreCase);
            return result.Replace('_', '-');
        }

        public static Type[] GetParameterTypes(ParameterInfo[] parameters)
        {
            List<Type> result = new List<Type>();
            foreach (ParameterInfo info in parameters)
                result.Add(info.ParameterType);
            return result.ToArray();
        }

        /// <summary>
        /// Example: "get-Sign-Length" captures "Sign-Length", lower-cases it to "sign-length" and
        /// ends as "signlength", the same result as "SignLength" or "get_SignLength". An empty name
        /// does not match and throws.
        /// </summary>
        public static string NormalizeMethodName(string commandName)
        {
            Match m = MethodNamePatern.Match(commandName);
            if (! m.Success)
                throw new ArgumentException("Invalid command name: " + commandName);
            string result = m.Groups[1].Value.ToLower();
            result = Regex.Replace(result, "[-_]", "");
            return result;
        }

        /// <summary>
        /// Returns null instead of throwing when the counts differ or any element fails
        /// Convert.ChangeType, which lets Dispatch try the next candidate. For example, "12"
        /// becomes 12 for an Int32 parameter, while "abc" makes the whole call return null.
        /// </summary>
        public static object[] TryConvert(string[] argStrings, Type[] types)
        {
            if (argStrings == null)
                argStrings = new string[0];
            if (types == null)
                types = new Type[0];
            if (argStrings.Length != types.Length)
                return null;
            object[] result = new object[argStrings.Length];
            for (int i = 0; i < result.Length; i++)
            {
                try
                {
                    result[i] = Convert.ChangeType(argStrings[i], types[i]);
                }
                catch 
                {
                    return null;
                }
            }
            return result;
        }
    }
}
