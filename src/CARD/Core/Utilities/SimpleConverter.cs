using System;

namespace CARD.Core.Utilities
{
    /// <summary>
    /// Converts loose values such as database fields to a typed value, falling back to a
    /// caller-chosen default instead of throwing.
    /// </summary>
    public static class SimpleConverter
    {
        [System.Diagnostics.DebuggerStepThrough]
        public static T ConvertTo<T>(object o, T defaultValue)
        {
            // Null and DBNull both map to the default, so a missing database column never reaches
            // ChangeType.
            if (o == null || DBNull.Value.Equals(o)) return defaultValue;

            // If it's a nullable type, get the underlying type (otherwise return the given type)
            Type t = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);

            try
            {
                // ChangeType cannot target Nullable<T> directly, which is why the underlying type
                // is used; for example "42" to int? gives 42.
                return (T) Convert.ChangeType(o, t);
            }
            catch
            {
                // Any conversion failure, such as format or overflow, yields the default, so bad
                // input is indistinguishable from a real default value.
                return defaultValue;
            }
        }

        public static bool CanConvertTo<T>(object o)
        {
            return CanConvertTo(typeof(T), o);
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static bool CanConvertTo(Type type, object o)
        {
            // If it's a nullable type, get the underlying type (otherwise return the given type)
            Type t = Nullable.GetUnderlyingType(type) ?? type;

            try
            {
                // A null argument succeeds here for reference targets and throws for value types,
                // so null gives false when the target is a struct.
                Convert.ChangeType(o, t);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Maps a sentinel value to null, for example ToNullable(0, 0) returns null and
        /// ToNullable(5, 0) returns 5.
        /// </summary>
        public static T? ToNullable<T>(T o, T nullValue) where T : struct
        {
            return o.Equals(nullValue) ? null : (T?) o;
        }
    }
}
