using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace Valbeza.Nimbus.Core.CommandLine
{
    /// <summary>
    /// How often an argument may be given.
    /// </summary>
    public enum ArgumentType
    {
        AtMostOnce
    }

    /// <summary>
    /// Marks a field that is filled from a command-line argument "/name:value" or "-name:value",
    /// where name is the field name or ShortName (case ignored).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ArgumentAttribute : Attribute
    {
        public ArgumentAttribute(ArgumentType type)
        {
            Type = type;
        }

        public ArgumentType Type { get; private set; }

        public string ShortName { get; set; }

        /// <summary>
        /// Set into the field when the argument is absent; null leaves the field as it is.
        /// </summary>
        public object DefaultValue { get; set; }

        public string HelpText { get; set; }
    }

    /// <summary>
    /// Fills the fields of an object marked with ArgumentAttribute from command-line arguments.
    /// An argument without "/" or "-" goes to the field marked with DefaultArgumentAttribute.
    /// </summary>
    public static class Parser
    {
        /// <summary>
        /// Returns false, after writing the error and the usage to standard error, when an argument
        /// is unknown, repeated, or has a value that does not convert to the field's type.
        /// </summary>
        public static bool ParseArgumentsWithUsage(string[] arguments, object destination)
        {
            var fields = new List<KeyValuePair<FieldInfo, ArgumentAttribute>>();
            foreach (FieldInfo field in destination.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var attribute = (ArgumentAttribute)Attribute.GetCustomAttribute(field, typeof(ArgumentAttribute));
                if (attribute != null)
                    fields.Add(new KeyValuePair<FieldInfo, ArgumentAttribute>(field, attribute));
            }

            string error = Parse(arguments, destination, fields);
            if (error == null)
                return true;

            Console.Error.WriteLine(error);
            Console.Error.WriteLine(Usage(fields));
            return false;
        }

        private static string Parse(string[] arguments, object destination, List<KeyValuePair<FieldInfo, ArgumentAttribute>> fields)
        {
            var seen = new List<FieldInfo>();
            foreach (string argument in arguments)
            {
                bool named = argument.StartsWith("/") || argument.StartsWith("-");
                string name = null;
                string value = argument;
                if (named)
                {
                    int colon = argument.IndexOf(':');
                    name = colon < 0 ? argument.Substring(1) : argument.Substring(1, colon - 1);
                    value = colon < 0 ? null : argument.Substring(colon + 1);
                }

                var match = fields.Find(f => named
                    ? !(f.Value is DefaultArgumentAttribute) && (string.Equals(name, f.Key.Name, StringComparison.OrdinalIgnoreCase) || string.Equals(name, f.Value.ShortName, StringComparison.OrdinalIgnoreCase))
                    : f.Value is DefaultArgumentAttribute);
                if (match.Key == null)
                    return "Unrecognized command line argument '" + argument + "'";
                if (seen.Contains(match.Key))
                    return "Duplicate '" + argument + "' argument";
                if (value == null)
                    return "Missing value for argument '" + argument + "'";

                try
                {
                    match.Key.SetValue(destination, Convert.ChangeType(value, match.Key.FieldType, CultureInfo.InvariantCulture));
                }
                catch (Exception)
                {
                    return "'" + value + "' is not a valid value for the '" + argument + "' argument";
                }
                seen.Add(match.Key);
            }

            foreach (var field in fields)
            {
                if (!seen.Contains(field.Key) && field.Value.DefaultValue != null)
                    field.Key.SetValue(destination, field.Value.DefaultValue);
            }
            return null;
        }

        private static string Usage(List<KeyValuePair<FieldInfo, ArgumentAttribute>> fields)
        {
            var usage = new StringBuilder("Usage:");
            foreach (var field in fields)
            {
                usage.AppendLine();
                usage.AppendFormat(field.Value is DefaultArgumentAttribute ? "  <{0}>" : "  /{0}:<{1}>",
                    field.Value.ShortName ?? field.Key.Name, field.Key.FieldType.Name);
                if (field.Value.HelpText != null)
                    usage.Append("  " + field.Value.HelpText);
                if (field.Value.DefaultValue != null)
                    usage.AppendFormat(" (default {0})", field.Value.DefaultValue);
            }
            return usage.ToString();
        }
    }
}
