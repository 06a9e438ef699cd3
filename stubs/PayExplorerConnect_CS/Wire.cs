// Stand-in code: the message format between the SDK stand-in and the terminal stand-in (also used
// for the SDK's settings file). A message is UTF-8 lines "name=value" ended by an empty line; in a
// value "\" is written "\\" and a line break "\n" ("\r" likewise).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PayExplorerConnect_CS
{
    internal static class Wire
    {
        /// <summary>Reads one message; null when the stream ends before one starts.</summary>
        public static Dictionary<String, String> Read(TextReader reader)
        {
            Dictionary<String, String> message = null;
            String line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.Length == 0)
                {
                    if (message != null)
                    {
                        return message;
                    }
                    continue;
                }
                if (message == null)
                {
                    message = new Dictionary<String, String>();
                }
                int equals = line.IndexOf('=');
                message[line.Substring(0, equals)] = Unescape(line.Substring(equals + 1));
            }
            return message;
        }

        public static void Write(TextWriter writer, Dictionary<String, String> message)
        {
            foreach (KeyValuePair<String, String> field in message)
            {
                writer.Write(field.Key + "=" + field.Value.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r") + "\n");
            }
            writer.Write("\n");
            writer.Flush();
        }

        private static String Unescape(String value)
        {
            StringBuilder text = new StringBuilder(value.Length);
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '\\' && i + 1 < value.Length)
                {
                    i++;
                    text.Append(value[i] == 'n' ? '\n' : value[i] == 'r' ? '\r' : value[i]);
                }
                else
                {
                    text.Append(value[i]);
                }
            }
            return text.ToString();
        }
    }
}
