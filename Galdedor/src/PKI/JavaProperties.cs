using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Galdedor.PKI
{
    /// <summary>
    /// A java.util.Properties style map of string keys to string values, read from the text the
    /// middleware's JSP pages answer with: "key=value" lines, '#' or '!' comments, backslash escapes
    /// and continued lines.
    /// </summary>
    public class JavaProperties : Dictionary<string, string>
    {
        public JavaProperties()
        {
        }

        /// <summary>
        /// A missing key gives null, as in Java.
        /// </summary>
        public string GetProperty(string pKey)
        {
            return GetProperty(pKey, null);
        }

        public string GetProperty(string pKey, string pDefault)
        {
            string value;
            return pKey != null && TryGetValue(pKey, out value) ? value : pDefault;
        }

        public int GetPropertyAsInt(string pKey)
        {
            return GetPropertyAsInt(pKey, 0);
        }

        /// <summary>
        /// A missing or non-numeric value gives the default.
        /// </summary>
        public int GetPropertyAsInt(string pKey, int pDefault)
        {
            int value;
            return int.TryParse(GetProperty(pKey), out value) ? value : pDefault;
        }

        public bool GetPropertyAsBool(string pKey)
        {
            return GetPropertyAsBool(pKey, false);
        }

        /// <summary>
        /// "true" and "false" in any case; anything else gives the default.
        /// </summary>
        public bool GetPropertyAsBool(string pKey, bool pDefault)
        {
            bool value;
            return bool.TryParse((GetProperty(pKey) ?? string.Empty).Trim(), out value) ? value : pDefault;
        }

        public static JavaProperties Parse(string pText)
        {
            JavaProperties props = new JavaProperties();
            props.Load(new StringReader(pText ?? string.Empty));
            return props;
        }

        public void Load(TextReader pReader)
        {
            string line;
            while ((line = pReader.ReadLine()) != null)
            {
                string logical = line.TrimStart();
                if (logical.Length == 0 || logical[0] == '#' || logical[0] == '!')
                    continue;
                // an odd number of trailing backslashes continues the line on the next one
                while (EndsWithContinuation(logical))
                {
                    string next = pReader.ReadLine();
                    logical = logical.Substring(0, logical.Length - 1) + (next == null ? string.Empty : next.TrimStart());
                    if (next == null)
                        break;
                }

                int i = 0;
                StringBuilder key = new StringBuilder();
                while (i < logical.Length && logical[i] != '=' && logical[i] != ':' && !char.IsWhiteSpace(logical[i]))
                {
                    if (logical[i] == '\\' && i + 1 < logical.Length)
                        i = Unescape(logical, i, key);
                    else
                        key.Append(logical[i++]);
                }
                while (i < logical.Length && char.IsWhiteSpace(logical[i]))
                    i++;
                if (i < logical.Length && (logical[i] == '=' || logical[i] == ':'))
                    i++;
                while (i < logical.Length && char.IsWhiteSpace(logical[i]))
                    i++;

                StringBuilder value = new StringBuilder();
                while (i < logical.Length)
                {
                    if (logical[i] == '\\' && i + 1 < logical.Length)
                        i = Unescape(logical, i, value);
                    else
                        value.Append(logical[i++]);
                }
                this[key.ToString()] = value.ToString();
            }
        }

        private static bool EndsWithContinuation(string pLine)
        {
            int count = 0;
            for (int i = pLine.Length - 1; i >= 0 && pLine[i] == '\\'; i--)
                count++;
            return count % 2 == 1;
        }

        /// <summary>
        /// Appends the character that the escape at pIndex stands for and returns the index after it.
        /// </summary>
        private static int Unescape(string pText, int pIndex, StringBuilder pOut)
        {
            char c = pText[pIndex + 1];
            switch (c)
            {
                case 'n': pOut.Append('\n'); break;
                case 'r': pOut.Append('\r'); break;
                case 't': pOut.Append('\t'); break;
                case 'f': pOut.Append('\f'); break;
                case 'u':
                    if (pIndex + 6 <= pText.Length)
                    {
                        pOut.Append((char)Convert.ToInt32(pText.Substring(pIndex + 2, 4), 16));
                        return pIndex + 6;
                    }
                    pOut.Append(c);
                    break;
                default: pOut.Append(c); break;
            }
            return pIndex + 2;
        }
    }
}
