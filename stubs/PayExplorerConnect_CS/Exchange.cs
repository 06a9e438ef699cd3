// Stand-in for the payment terminal SDK: one exchange with a terminal over TCP, the choice of the
// terminal, and the one generic reader that fills any result struct from an answer's fields.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;

namespace PayExplorerConnect_CS
{
    internal class ExchangeException : Exception
    {
        public readonly int Code;
        public ExchangeException(int code, String message) : base(message) { Code = code; }
    }

    internal static class Exchange
    {
        public static void Run(CRequest source, Dictionary<String, String> request, Delegate onResult, Delegate onError)
        {
            String address;
            Dictionary<String, String> answer;
            try
            {
                address = Destination(source, request);
                answer = Send(address, request);
            }
            catch (ExchangeException e)
            {
                onError.DynamicInvoke(e.Code, e.Message);
                return;
            }
            if (answer["type"] == "Error")
            {
                onError.DynamicInvoke(int.Parse(answer["code"]), answer["message"]);
                return;
            }
            Settings.Remember(address);
            Type resultType = onResult.GetType().GetMethod("Invoke").GetParameters()[0].ParameterType;
            onResult.DynamicInvoke(Fill(resultType, answer, ""));
        }

        /// <summary>
        /// The request's own LAN address, else its SN, else the global LAN address, else the global
        /// SN, else the remembered terminal, else the first of TERMINAL_ADDRESSES.
        /// </summary>
        private static String Destination(CRequest source, Dictionary<String, String> request)
        {
            if (!Settings.LanEnabled())
            {
                throw new ExchangeException(-3, "The enabled connection method is not available");
            }
            String address, lanIp = Settings.Get("lanIp"), sn = Settings.Get("sn"), remembered = Settings.Get("remembered");
            if (source.lanAddress.Length > 0)
            {
                address = source.lanAddress;
            }
            else if (source.destinationSn.Length > 0)
            {
                address = FindSn(source.destinationSn);
                request["serviceId"] = source.destinationServiceId;
            }
            else if (lanIp.Length > 0)
            {
                address = lanIp + ":" + Settings.Get("lanPort");
            }
            else if (sn.Length > 0)
            {
                address = FindSn(sn);
                request["serviceId"] = Settings.Get("serviceId");
            }
            else if (remembered.Length > 0)
            {
                address = remembered;
            }
            else
            {
                address = Settings.Addresses()[0];
            }
            if (Settings.AccessList().Count > 0)
            {
                String terminalSn = Discover(address).sn;
                if (!Settings.Listed(terminalSn))
                {
                    throw new ExchangeException(-2, "Terminal " + terminalSn + " is not on the access list");
                }
            }
            return address;
        }

        private static String FindSn(String sn)
        {
            foreach (DiscoveredTerminalInfo terminal in DiscoverAll())
            {
                if (terminal.sn == sn)
                {
                    return terminal.address;
                }
            }
            throw new ExchangeException(-4, "No terminal answers with SN " + sn);
        }

        /// <summary>The listed terminals of TERMINAL_ADDRESSES that answer, none unless LAN is enabled.</summary>
        public static List<DiscoveredTerminalInfo> DiscoverAll()
        {
            List<DiscoveredTerminalInfo> terminals = new List<DiscoveredTerminalInfo>();
            foreach (String address in Settings.LanEnabled() ? Settings.Addresses() : new String[0])
            {
                try
                {
                    DiscoveredTerminalInfo terminal = Discover(address);
                    if (Settings.Listed(terminal.sn))
                    {
                        terminals.Add(terminal);
                    }
                }
                catch (ExchangeException)
                {
                }
            }
            return terminals;
        }

        private static DiscoveredTerminalInfo Discover(String address)
        {
            return (DiscoveredTerminalInfo)Fill(typeof(DiscoveredTerminalInfo), Send(address, Message("Discover")), "");
        }

        public static Dictionary<String, String> Message(String type)
        {
            Dictionary<String, String> message = new Dictionary<String, String>();
            message["type"] = type;
            return message;
        }

        /// <summary>
        /// Sends one request to host:port and returns the terminal's Result or Error. Events that
        /// come before it go to the CEventToNotify listener.
        /// </summary>
        public static Dictionary<String, String> Send(String address, Dictionary<String, String> request)
        {
            List<Dictionary<String, String>> events = new List<Dictionary<String, String>>();
            Dictionary<String, String> answer = null;
            try
            {
                int colon = address.LastIndexOf(':');
                using (TcpClient client = new TcpClient())
                {
                    if (client.ConnectAsync(address.Substring(0, colon), int.Parse(address.Substring(colon + 1))).Wait(3000))
                    {
                        client.ReceiveTimeout = 30000;
                        NetworkStream stream = client.GetStream();
                        Wire.Write(new StreamWriter(stream, new UTF8Encoding(false)), request);
                        StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                        while ((answer = Wire.Read(reader)) != null && answer["type"] == "Event")
                        {
                            events.Add(answer);
                        }
                    }
                }
            }
            catch (Exception)
            {
                answer = null;
            }
            foreach (Dictionary<String, String> message in events)
            {
                CEventToNotify.Notify(message);
            }
            if (answer == null)
            {
                throw new ExchangeException(-1, "No terminal answers at " + address);
            }
            return answer;
        }

        /// <summary>Records a value under name: structs field by field as name.field, enums by name.</summary>
        public static void Put(Dictionary<String, String> fields, String name, Object value)
        {
            if (value == null)
            {
                return;
            }
            if (value is String || value is Enum || value.GetType().IsPrimitive)
            {
                fields[name] = Convert.ToString(value, CultureInfo.InvariantCulture);
                return;
            }
            foreach (FieldInfo field in value.GetType().GetFields())
            {
                Put(fields, name + "." + field.Name, field.GetValue(value));
            }
        }

        /// <summary>
        /// Fills a struct of the given type from the fields named prefix + field name: nested
        /// structs as name.field, arrays as name.i.field for as many i as the message holds.
        /// </summary>
        public static Object Fill(Type type, Dictionary<String, String> fields, String prefix)
        {
            Object result = Activator.CreateInstance(type);
            foreach (FieldInfo field in type.GetFields())
            {
                String name = prefix + field.Name;
                String value;
                if (field.FieldType == typeof(String) || field.FieldType == typeof(int))
                {
                    if (fields.TryGetValue(name, out value))
                    {
                        field.SetValue(result, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
                    }
                }
                else if (field.FieldType.IsArray)
                {
                    Type element = field.FieldType.GetElementType();
                    int count = 0;
                    while (fields.Keys.Any(key => key.StartsWith(name + "." + count + ".")))
                    {
                        count++;
                    }
                    Array items = Array.CreateInstance(element, count);
                    for (int i = 0; i < count; i++)
                    {
                        items.SetValue(Fill(element, fields, name + "." + i + "."), i);
                    }
                    field.SetValue(result, items);
                }
                else
                {
                    field.SetValue(result, Fill(field.FieldType, fields, name + "."));
                }
            }
            return result;
        }
    }
}
