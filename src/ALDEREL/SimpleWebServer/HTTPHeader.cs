using System;

namespace ALDEREL.SimpleWebServer
{
    /// <summary>
    /// One HTTP header field and its value.
    /// </summary>
    public class HTTPHeader
    {
        public string Field;
        public string Value;

        public HTTPHeader(string Field, string Value)
        {
            this.Field = Field;
            this.Value = Value;
        }

        /// <summary>
        /// Sets the field's value, adding the field when the array does not hold it; a null array
        /// becomes a new one.
        /// </summary>
        public static void Set(ref HTTPHeader[] Headers, string Field, string Value)
        {
            if (Headers == null)
            {
                Headers = new HTTPHeader[0];
            }
            foreach (HTTPHeader h in Headers)
            {
                if (string.Equals(h.Field, Field, StringComparison.OrdinalIgnoreCase))
                {
                    h.Value = Value;
                    return;
                }
            }
            Array.Resize(ref Headers, Headers.Length + 1);
            Headers[Headers.Length - 1] = new HTTPHeader(Field, Value);
        }

        /// <summary>
        /// The field's value, or DefaultValue when the array does not hold it.
        /// </summary>
        public static string Get(ref HTTPHeader[] Headers, string Field, string DefaultValue)
        {
            if (Headers != null)
            {
                foreach (HTTPHeader h in Headers)
                {
                    if (string.Equals(h.Field, Field, StringComparison.OrdinalIgnoreCase))
                    {
                        return h.Value;
                    }
                }
            }
            return DefaultValue;
        }
    }
}
