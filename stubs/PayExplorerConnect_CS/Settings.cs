// Stand-in for the payment terminal SDK: terminal discovery, the global settings (destination,
// remember strategy, connection method, access list) and event notifications. The settings live
// in one small name=value file beside this assembly, so they last from one run to the next.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace PayExplorerConnect_CS
{
    internal static class Settings
    {
        private static readonly Object sync = new Object();
        private static readonly String file = Path.Combine(Path.GetDirectoryName(typeof(Settings).Assembly.Location), "PayExplorerConnect_CS.settings");

        public static String Get(String name)
        {
            String value;
            return Load().TryGetValue(name, out value) ? value : "";
        }

        /// <summary>Sets name, value, name, value… and saves the file.</summary>
        public static void Set(params String[] namesAndValues)
        {
            lock (sync)
            {
                Dictionary<String, String> settings = Load();
                for (int i = 0; i < namesAndValues.Length; i += 2)
                {
                    settings[namesAndValues[i]] = namesAndValues[i + 1];
                }
                using (StreamWriter writer = new StreamWriter(file))
                {
                    Wire.Write(writer, settings);
                }
            }
        }

        private static Dictionary<String, String> Load()
        {
            lock (sync)
            {
                if (!File.Exists(file))
                {
                    return new Dictionary<String, String>();
                }
                using (StreamReader reader = new StreamReader(file))
                {
                    return Wire.Read(reader) ?? new Dictionary<String, String>();
                }
            }
        }

        /// <summary>The host:port list of the setting TERMINAL_ADDRESSES, by default 127.0.0.1:9100.</summary>
        public static String[] Addresses()
        {
            String setting = Environment.GetEnvironmentVariable("TERMINAL_ADDRESSES");
            String[] addresses = (setting ?? "").Split(',').Select(a => a.Trim()).Where(a => a.Length > 0).ToArray();
            return addresses.Length > 0 ? addresses : new String[] { "127.0.0.1:9100" };
        }

        public static bool LanEnabled()
        {
            String method = Get("connectMethod");
            return method == "" || method == ((int)ConnectionMethod.LAN).ToString();
        }

        public static List<String> AccessList()
        {
            return Get("accessList").Split(',').Where(sn => sn.Length > 0).ToList();
        }

        public static bool Listed(String sn)
        {
            List<String> accessList = AccessList();
            return accessList.Count == 0 || accessList.Contains(sn);
        }

        public static void Remember(String address)
        {
            if (Get("rememberStrategy") != "NoRemember")
            {
                Set("remembered", address);
            }
        }
    }

    public class CEventToNotify
    {
        private static Func_onEventToNotifyResult listener;

        /// <summary>Every Event that arrives on any exchange goes to this listener, on the library thread.</summary>
        public void startAsyncExchange(Func_onEventToNotifyResult onEvent) { listener = onEvent; }

        internal static void Notify(Dictionary<String, String> message)
        {
            Func_onEventToNotifyResult onEvent = listener;
            if (onEvent != null)
            {
                onEvent((stEventToNotifyParam)Exchange.Fill(typeof(stEventToNotifyParam), message, ""));
            }
        }
    }

    public class CRetailerSettingManager
    {
        private ManualResetEvent discoveryStop;

        /// <summary>Asks every address of TERMINAL_ADDRESSES every 2 s and reports who answered, until stopped.</summary>
        public void startDiscoverServices(ST_DiscoverDeviceInfo_Callback_Func callbacks)
        {
            stopDiscoverServices();
            ManualResetEvent stop = new ManualResetEvent(false);
            discoveryStop = stop;
            Thread thread = new Thread(() =>
            {
                do
                {
                    DiscoveredTerminalInfo[] terminals = Exchange.DiscoverAll().ToArray();
                    int count = terminals.Length;
                    if (stop.WaitOne(0))
                    {
                        break;
                    }
                    callbacks.onDiscoverDeviceInfo(terminals, ref count);
                } while (!stop.WaitOne(2000));
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public void stopDiscoverServices()
        {
            if (discoveryStop != null)
            {
                discoveryStop.Set();
            }
        }

#pragma warning disable 649 // filled by Exchange.Fill
        private struct ServicesAnswer { public TerminalServiceInfo[] services; }
#pragma warning restore 649

        /// <summary>Asks the terminals that answer discovery for their services and calls back once.</summary>
        public void showAllService(ST_TerminalServiceInfo_Callback_Func callbacks)
        {
            Thread thread = new Thread(() =>
            {
                List<TerminalServiceInfo> services = new List<TerminalServiceInfo>();
                foreach (DiscoveredTerminalInfo terminal in Exchange.DiscoverAll())
                {
                    try
                    {
                        ServicesAnswer answer = (ServicesAnswer)Exchange.Fill(typeof(ServicesAnswer), Exchange.Send(terminal.address, Exchange.Message("Services")), "");
                        services.AddRange(answer.services);
                    }
                    catch (ExchangeException)
                    {
                    }
                }
                TerminalServiceInfo[] list = services.ToArray();
                int count = list.Length;
                callbacks.onTerminalServiceInfo(list, ref count);
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public void serviceDestination(String serviceId, String sn) { Settings.Set("lanIp", "", "lanPort", "", "sn", sn, "serviceId", serviceId); }

        public void terminal(String sn) { Settings.Set("lanIp", "", "lanPort", "", "sn", sn, "serviceId", ""); }

        public void terminalOnLan(String ip, String port) { Settings.Set("lanIp", ip, "lanPort", port, "sn", "", "serviceId", ""); }

        public List<WhiteDeviceInfo> getDeviceAcessList()
        {
            return Settings.AccessList().Select(sn => new WhiteDeviceInfo { sn = sn }).ToList();
        }

        public void addDeviceAcessList(WhiteDeviceInfo[] devices, int count)
        {
            List<String> accessList = Settings.AccessList();
            accessList.AddRange(devices.Take(count).Select(d => d.sn).Where(sn => !String.IsNullOrEmpty(sn) && !accessList.Contains(sn)).Distinct().ToList());
            Settings.Set("accessList", String.Join(",", accessList));
        }

        public void delDeviceAcessList(WhiteDeviceInfo[] devices, int count)
        {
            List<String> removed = devices.Take(count).Select(d => d.sn).ToList();
            Settings.Set("accessList", String.Join(",", Settings.AccessList().Where(sn => !removed.Contains(sn))));
        }

        /// <summary>"RememberLast" (the default) or "NoRemember".</summary>
        public void chooseRememberStrategy(String strategy) { Settings.Set("rememberStrategy", strategy); }

        public void enableConnectMethod(ConnectionMethod method) { Settings.Set("connectMethod", ((int)method).ToString()); }
    }

    public static class DLLProgram
    {
        public static void DeleteRememberParameter() { Settings.Set("remembered", ""); }

        public static void ClearSettingOption()
        {
            Settings.Set("lanIp", "", "lanPort", "", "sn", "", "serviceId", "", "connectMethod", "", "rememberStrategy", "");
        }

        public static void ClearWhiteListOption() { Settings.Set("accessList", ""); }
    }
}
