// Stand-in for a payment terminal: one process is one terminal listening on 127.0.0.1:PORT. It
// answers each request of the SDK stand-in with values computed from the request, and prints each
// request, and what it prints or displays, to its console.
//   Terminal.exe [--port 9100] [--sn SN] [--model M] [--service ID:TYPE]...
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using PayExplorerConnect_CS;

namespace Terminal
{
    internal class Program
    {
        /// <summary>One exchange, kept by its exchange id with its result.</summary>
        private class Kept
        {
            public Dictionary<String, String> request, result;
            public String brand;
            public bool aborted, reversed;
        }

        private static int port = 9100;
        private static String sn, model = "PT-STANDIN";
        private static readonly List<String[]> services = new List<String[]>();
        private static int counter;
        private static readonly Dictionary<String, Kept> exchanges = new Dictionary<String, Kept>();
        private static readonly Dictionary<String, Kept> transactions = new Dictionary<String, Kept>();
        private static readonly List<Kept> period = new List<Kept>();
        private static readonly String[] totalled = { "Payment", "PreAuthCompletion", "Refund" };
        private static readonly Dictionary<String, String> nestedNames = new Dictionary<String, String>
        {
            { "Payment", "paymentResult" }, { "PreAuth", "preAuthResult" }, { "PreAuthCompletion", "preAuthCompletionResult" },
            { "Refund", "refundResult" }, { "Reversal", "reversalResult" }, { "AuthorizationAdjustment", "authAdjustmentResult" },
        };
        private static readonly String[] requestTypes = { "Payment", "PreAuth", "PreAuthCompletion", "Refund", "Reversal",
            "AuthorizationAdjustment", "CardAuthentication", "Transmission", "Print", "Display", "Abort", "BalanceInquiry",
            "MessageStatus", "Reconciliation", "NFCTag" };

        private static void Main(String[] args)
        {
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--sn": sn = args[i + 1]; break;
                    case "--model": model = args[i + 1]; break;
                    case "--service": services.Add(args[i + 1].Split(new[] { ':' }, 2)); break;
                    default: Console.Error.WriteLine("Unknown option " + args[i]); return;
                }
            }
            sn = sn ?? "SN" + port;
            if (services.Count == 0)
            {
                services.Add(new[] { "1", "Purchase" });
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Terminal {0} ({1}) listening on 127.0.0.1:{2}", sn, model, port);
            for (;;)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                Dictionary<String, String> request = Wire.Read(new StreamReader(stream, Encoding.UTF8));
                if (request == null)
                {
                    return;
                }
                StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false));
                lock (exchanges)
                {
                    Console.WriteLine("request:");
                    Wire.Write(Console.Out, request);
                    foreach (Dictionary<String, String> answer in Answer(request))
                    {
                        Wire.Write(writer, answer);
                    }
                }
            }
        }

        private static String Now()
        {
            return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }

        private static String Field(Dictionary<String, String> message, String name)
        {
            String value;
            return message.TryGetValue(name, out value) ? value : "";
        }

        private static List<Dictionary<String, String>> Answer(Dictionary<String, String> request)
        {
            List<Dictionary<String, String>> answers = new List<Dictionary<String, String>>();
            Dictionary<String, String> result = new Dictionary<String, String>();
            String type = Field(request, "type");
            result["type"] = "Result";
            if (type == "Discover")
            {
                result["sn"] = sn;
                result["address"] = "127.0.0.1:" + port;
                result["model"] = model;
                result["commtype"] = "LAN";
                result["aliasName"] = model + " " + sn;
                result["parameter"] = "services=" + String.Join(",", services.Select(s => s[0] + ":" + s[1]));
            }
            else if (type == "Services")
            {
                for (int i = 0; i < services.Count; i++)
                {
                    result["services." + i + ".sn"] = sn;
                    result["services." + i + ".serviceId"] = services[i][0];
                    result["services." + i + ".serviceType"] = services[i][1];
                    result["services." + i + ".packageName"] = "terminal.standin." + services[i][1].ToLowerInvariant();
                    result["services." + i + ".serviceName"] = services[i][1] + " service";
                    result["services." + i + ".serviceTypeName"] = services[i][1];
                }
                result["servicesNum"] = services.Count.ToString();
            }
            else if (!requestTypes.Contains(type))
            {
                result["type"] = "Error";
                result["code"] = "1";
                result["message"] = "Unknown request type " + type;
            }
            else
            {
                foreach (KeyValuePair<String, String> field in request)
                {
                    result[field.Key] = field.Value;
                }
                result["type"] = "Result";
                result["recipientPartyIdentification"] = sn;
                result["transactionDateTime"] = Now();
                Kept kept = new Kept { request = request, result = result, brand = Field(request, "cardBrand") };
                String serviceId = Field(request, "serviceId");
                String reason = serviceId.Length > 0 && !services.Any(s => s[0] == serviceId)
                    ? "Service " + serviceId + " is not offered by " + sn
                    : Handle(type, request, result, kept, answers);
                result["response"] = reason == null ? "Success" : "Failure";
                if (reason != null)
                {
                    result["responseReason"] = reason;
                }
                exchanges[Field(request, "exchangeIdentification")] = kept;
                if (reason == null && Field(request, "transactionReference").Length > 0)
                {
                    transactions[Field(request, "transactionReference")] = kept;
                    if (totalled.Contains(type))
                    {
                        period.Add(kept);
                    }
                }
            }
            answers.Add(result);
            return answers;
        }

        /// <summary>The rules of each request; returns why it fails, or null when it succeeds.</summary>
        private static String Handle(String type, Dictionary<String, String> request, Dictionary<String, String> result, Kept kept, List<Dictionary<String, String>> answers)
        {
            switch (type)
            {
                case "Payment":
                case "PreAuth":
                    decimal amount;
                    if (!decimal.TryParse(Field(request, "totalAmount"), NumberStyles.Number, CultureInfo.InvariantCulture, out amount) || amount <= 0)
                    {
                        return "The amount must be a positive number";
                    }
                    counter++;
                    result["authorisationCode"] = counter.ToString("D6");
                    result["poiTransactionIdentification"] = counter.ToString("D6");
                    result["issuerReferenceData"] = counter.ToString("D12");
                    result["authorisedAmount"] = Field(request, "totalAmount");
                    String pan = Field(request, "pan");
                    if (Field(request, "maskedPAN").Length == 0 && pan.Length > 10)
                    {
                        result["maskedPAN"] = pan.Substring(0, 6) + new String('*', pan.Length - 10) + pan.Substring(pan.Length - 4);
                    }
                    return null;
                case "PreAuthCompletion":
                case "Refund":
                case "Reversal":
                case "AuthorizationAdjustment":
                    Kept original;
                    String reference = Field(request, "orgTransactionReference");
                    String[] originalTypes = type == "PreAuthCompletion" ? new[] { "PreAuth" } : new[] { "Payment", "PreAuth" };
                    if (!transactions.TryGetValue(reference, out original) || !originalTypes.Contains(original.request["type"]))
                    {
                        return "No approved original transaction " + reference;
                    }
                    if (type == "Reversal")
                    {
                        if (original.reversed)
                        {
                            return "The original transaction " + reference + " is already reversed";
                        }
                        original.reversed = true;
                    }
                    kept.brand = kept.brand.Length > 0 ? kept.brand : original.brand;
                    return null;
                case "MessageStatus":
                    Kept status;
                    if (!exchanges.TryGetValue(Field(request, "orgExchangeIdentification"), out status))
                    {
                        return "No exchange " + Field(request, "orgExchangeIdentification");
                    }
                    result["processStatus"] = status.aborted ? "Aborted" : "Completed";
                    result["transactionResponse"] = Field(status.result, "response");
                    result["transactionResponseReason"] = Field(status.result, "responseReason");
                    String nestedName;
                    if (nestedNames.TryGetValue(status.request["type"], out nestedName))
                    {
                        foreach (KeyValuePair<String, String> field in status.result.Where(f => f.Key != "type"))
                        {
                            result[nestedName + "." + field.Key] = field.Value;
                        }
                    }
                    return null;
                case "Abort":
                    Kept aborted;
                    String abortedId = Field(request, "orgExchangeIdentification");
                    if (!exchanges.TryGetValue(abortedId, out aborted))
                    {
                        return "No exchange " + abortedId;
                    }
                    aborted.aborted = true;
                    Dictionary<String, String> notice = new Dictionary<String, String>();
                    notice["type"] = "Event";
                    notice["EventToNotify2Code"] = "Abort";
                    notice["eventTime"] = Now();
                    notice["exchangeIdentification"] = abortedId;
                    Console.WriteLine("event:");
                    Wire.Write(Console.Out, notice);
                    answers.Add(notice);
                    return null;
                case "Reconciliation":
                    Reconcile(result);
                    if (Field(request, "reconciliationType").Length == 0)
                    {
                        result["reconciliationType"] = "ASYN";
                    }
                    return null;
                case "Print":
                    String hex = Field(request, "escCommand");
                    if (hex.Length == 0 || hex.Length % 2 != 0 || !hex.All(Uri.IsHexDigit))
                    {
                        return "escCommand must be hex of even length";
                    }
                    byte[] bytes = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
                    Console.WriteLine("printed:\n" + Receipt(bytes));
                    return null;
                case "Display":
                    Console.WriteLine("displayed: " + Field(request, "messageContent"));
                    return null;
                case "NFCTag":
                    Console.WriteLine("NFC tag written: " + Field(request, "messageContent"));
                    return null;
                case "Transmission":
                    result["receivedMessage"] = Field(request, "messageToSend");
                    return null;
            }
            return null;
        }

        /// <summary>
        /// Totals of the approved Payments, PreAuthCompletions and Refunds of this period that are
        /// neither reversed nor aborted: one set per card brand, one totals entry per transaction
        /// type, fees and VAT summed by label. Then a new period starts.
        /// </summary>
        private static void Reconcile(Dictionary<String, String> result)
        {
            List<IGrouping<String, Kept>> brands = period.Where(t => !t.reversed && !t.aborted).GroupBy(t => t.brand).ToList();
            result["transTotalsSetsNum"] = brands.Count.ToString();
            for (int i = 0; i < brands.Count; i++)
            {
                String set = "transTotalsSets." + i + ".";
                result[set + "brand"] = brands[i].Key;
                List<IGrouping<String, Kept>> types = brands[i].GroupBy(t => t.request["type"]).ToList();
                result[set + "transTotalsNum"] = types.Count.ToString();
                for (int j = 0; j < types.Count; j++)
                {
                    String totals = set + "transTotals." + j + ".";
                    result[totals + "totalNum"] = types[j].Count().ToString();
                    result[totals + "totalAmount"] = types[j].Sum(t => Amount(Field(t.request, "totalAmount"))).ToString(CultureInfo.InvariantCulture);
                    result[totals + "feesNum"] = SumByLabel(types[j], "fees", result, totals + "fees.").ToString();
                    result[totals + "vatNum"] = SumByLabel(types[j], "valueAddedTax", result, totals + "valueAddedTax.").ToString();
                }
            }
            period.Clear();
        }

        private static int SumByLabel(IEnumerable<Kept> kept, String name, Dictionary<String, String> result, String prefix)
        {
            Dictionary<String, decimal> sums = new Dictionary<String, decimal>();
            foreach (Kept transaction in kept)
            {
                for (int i = 0; transaction.request.ContainsKey(name + "." + i + ".label"); i++)
                {
                    String label = transaction.request[name + "." + i + ".label"];
                    decimal sum;
                    sums.TryGetValue(label, out sum);
                    sums[label] = sum + Amount(Field(transaction.request, name + "." + i + ".amount"));
                }
            }
            int k = 0;
            foreach (KeyValuePair<String, decimal> sum in sums)
            {
                result[prefix + k + ".label"] = sum.Key;
                result[prefix + k + ".amount"] = sum.Value.ToString(CultureInfo.InvariantCulture);
                k++;
            }
            return k;
        }

        private static decimal Amount(String text)
        {
            decimal amount;
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out amount) ? amount : 0;
        }

        /// <summary>The receipt's text: ESC sequences (ESC @, and ESC with one parameter byte) left out, GBK text.</summary>
        private static String Receipt(byte[] bytes)
        {
            List<byte> text = new List<byte>();
            for (int i = 0; i < bytes.Length; i++)
            {
                if (bytes[i] == 0x1B && i + 1 < bytes.Length)
                {
                    i += bytes[i + 1] == '@' ? 1 : 2;
                }
                else
                {
                    text.Add(bytes[i]);
                }
            }
            return Encoding.GetEncoding("GBK").GetString(text.ToArray());
        }
    }
}
