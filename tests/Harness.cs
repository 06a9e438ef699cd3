using PayExplorerConnect_CS;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SaleSystemDemo.Tests
{
    /// <summary>
    /// Two terminal stand-ins on free loopback ports, SNA (service 1:Purchase) and SNB (services
    /// 1:Purchase and 2:Balance), named in TERMINAL_ADDRESSES in that order.
    /// </summary>
    public class Terminals : IDisposable
    {
        public readonly int[] Ports = new int[2];
        private readonly Process[] processes = new Process[2];
        private readonly StringBuilder[] outputs = { new StringBuilder(), new StringBuilder() };

        public Terminals()
        {
            String[] options = { "--sn SNA", "--sn SNB --service 1:Purchase --service 2:Balance" };
            for (int i = 0; i < 2; i++)
            {
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                Ports[i] = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                String exe = Path.Combine(Path.GetDirectoryName(typeof(Terminals).Assembly.Location), "Terminal.exe");
                ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" --port " + Ports[i] + " " + options[i]);
                start.UseShellExecute = false;
                start.RedirectStandardOutput = true;
                processes[i] = Process.Start(start);
                StringBuilder output = outputs[i];
                processes[i].OutputDataReceived += (sender, e) => { lock (output) output.Append(e.Data + "\n"); };
                processes[i].BeginOutputReadLine();
            }
            for (int i = 0; i < 2; i++)
            {
                UI.Until(() => Output(i).Contains("listening"));
            }
            Environment.SetEnvironmentVariable("TERMINAL_ADDRESSES", String.Join(",", Ports.Select(p => "127.0.0.1:" + p)));
        }

        /// <summary>What terminal i printed since the last NewForm.</summary>
        public String Output(int i)
        {
            lock (outputs[i]) return outputs[i].ToString();
        }

        /// <summary>
        /// The SDK's saved settings cleared, the terminals' output forgotten, and a Form1 created
        /// as Program creates it, shown.
        /// </summary>
        public Form1 NewForm()
        {
            DLLProgram.ClearSettingOption();
            DLLProgram.ClearWhiteListOption();
            DLLProgram.DeleteRememberParameter();
            foreach (StringBuilder output in outputs)
            {
                lock (output) output.Clear();
            }
            Form1 form = new Form1();
            form.Show();
            return form;
        }

        public void Dispose()
        {
            foreach (Process process in processes)
            {
                process.Kill();
            }
        }
    }

    [CollectionDefinition("terminals")]
    public class TerminalsCollection : ICollectionFixture<Terminals>
    {
    }

    public static class UI
    {
        /// <summary>Pumps the UI until the condition holds, 10 s at most.</summary>
        public static bool Until(Func<bool> condition, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }

        public static T Find<T>(Control parent, String name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static String Recv(Form form)
        {
            return Find<RichTextBox>(form, "richTextBoxRecv").Text.Replace("\r\n", "\n");
        }

        /// <summary>Waits until the receive box holds the text, and returns the box.</summary>
        public static String WaitFor(Form form, String text)
        {
            Until(() => Recv(form).Contains(text));
            return Recv(form);
        }

        /// <summary>Clicks a visible button and waits for a response in the receive box.</summary>
        public static String Click(Form form, String button)
        {
            Find<Button>(form, button).PerformClick();
            return WaitFor(form, "response");
        }

        /// <summary>Runs the click handler of a hidden button.</summary>
        public static void Invoke(Form form, String handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>Runs open, and answers the first T that it shows with answer.</summary>
        public static void Answer<T>(Action open, Action<T> answer) where T : Form
        {
            WhenShown(f => f is T, f => answer((T)f), open);
        }

        /// <summary>Runs open, and returns the text of the MessageBox that it shows, closing it.</summary>
        public static String MessageBoxText(Action open)
        {
            String text = null;
            WhenShown(f => f.GetType().Name == "MessageBoxForm", box =>
            {
                text = (String)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.Close();
            }, open);
            return text;
        }

        private static void WhenShown(Func<Form, bool> which, Action<Form> answer, Action open)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += (sender, e) =>
            {
                Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && which(f));
                if (shown != null)
                {
                    timer.Stop();
                    answer(shown);
                }
            };
            timer.Start();
            try
            {
                open();
            }
            finally
            {
                timer.Dispose();
            }
        }
    }
}
