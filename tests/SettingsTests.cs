/*
 * Runs Form1's hidden discovery, service, destination, remember-strategy, connection-method and
 * white-list handlers against two terminals, SNA and SNB, from the shared "terminals" collection
 * fixture. Each test opens its own form from that fixture and disposes it at the end. The private
 * helpers hold the recurring steps: starting and stopping discovery, listing services, and filling
 * a dialog's fields before pressing its OK button. Most tests then pay and read the
 * recipientPartyIdentification in the result to learn which terminal answered. Dialogs that offer
 * SNs, services or addresses are opened only after Discover or ShowServices has run in the same
 * test.
 */
using PayExplorerConnect_CS;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SaleSystemDemo.Tests
{
    /// <summary>
    /// The hidden terminal-selection and settings buttons, and ClearRemember, with the terminal
    /// stand-ins SNA (the first of TERMINAL_ADDRESSES) and SNB.
    /// </summary>
    [Collection("terminals")]
    public class SettingsTests
    {
        /// <summary>
        /// Shared fixture; its Ports are read by index, and Output(1) is checked for what the
        /// second terminal received.
        /// </summary>
        private readonly Terminals terminals;
        private readonly string portB;

        public SettingsTests(Terminals terminals)
        {
            this.terminals = terminals;
            // Index 1 is SNB's port, as the discovery test asserts, kept as text because the
            // address dialog's port box and its assertions compare strings.
            portB = terminals.Ports[1].ToString();
        }

        /// <summary>
        /// Tests search the returned text for the recipient's SN to see which terminal the payment
        /// reached.
        /// </summary>
        private static string Pay(Form1 form)
        {
            return UI.Click(form, "buttonPayment");
        }

        private static void Discover(Form1 form)
        {
            // Discovery is stopped once the two-terminal listing appears, so the rest of the test
            // runs with the terminal list filled and without the repeating listing adding more
            // output.
            UI.Invoke(form, "ButtonStartDiscover_Click");
            UI.WaitFor(form, "Size=2");
            UI.Invoke(form, "ButtonStopDiscover_Click");
        }

        private static void ShowServices(Form1 form)
        {
            UI.Invoke(form, "ButtonShowAllService_Click");
            UI.WaitFor(form, "serviceType");
        }

        /// <summary>
        /// The handler name is passed in because the same address dialog serves both the address
        /// payment and the default-address buttons.
        /// </summary>
        private static void SetAddress(Form1 form, string handler, string ip, string port)
        {
            UI.Answer<FormSetAddress>(() => UI.Invoke(form, handler), dialog =>
            {
                UI.Find<TextBox>(dialog, "textBoxIp").Text = ip;
                UI.Find<TextBox>(dialog, "textBoxPort").Text = port;
                UI.Find<Button>(dialog, "buttonOK").PerformClick();
            });
        }

        private static void SetSN(Form1 form, string sn, string serviceId)
        {
            UI.Answer<FormSetSNServiceId>(() => UI.Invoke(form, "ButtonDefautSN_Click"), dialog =>
            {
                UI.Find<ComboBox>(dialog, "comboBoxSN").Text = sn;
                UI.Find<ComboBox>(dialog, "comboBoxServiceId").Text = serviceId;
                UI.Find<Button>(dialog, "buttonOK").PerformClick();
            });
        }

        /// <summary>
        /// When offered is given, the combo's items are copied into it from index 0, so it must be
        /// at least as long as the item list; the item is then selected by value before OK.
        /// </summary>
        private static void Choose<T>(Form1 form, string handler, string combo, string item, object[] offered = null) where T : Form
        {
            UI.Answer<T>(() => UI.Invoke(form, handler), dialog =>
            {
                ComboBox box = UI.Find<ComboBox>(dialog, combo);
                if (offered != null)
                {
                    box.Items.CopyTo(offered, 0);
                }
                box.SelectedItem = item;
                UI.Find<Button>(dialog, "buttonOK").PerformClick();
            });
        }

        [Fact]
        public void StartDiscoverListsTheTerminalsEveryTwoSeconds()
        {
            using (Form1 form = terminals.NewForm())
            {
                try
                {
                    UI.Invoke(form, "ButtonStartDiscover_Click");
                    string shown = UI.WaitFor(form, "Size=2");

                    // Only SNB's line is checked for a model field; SNA's is matched up to its
                    // address.
                    Assert.Contains("sn:SNA\naddress:127.0.0.1:" + terminals.Ports[0], shown);
                    Assert.Contains("sn:SNB\naddress:127.0.0.1:" + portB + "\nmodel:PT-STANDIN", shown);

                    // The receive box is emptied first, so a second "Size=2" can only come from a
                    // new listing, showing the listing repeats while discovery runs.
                    UI.Find<RichTextBox>(form, "richTextBoxRecv").Clear();
                    Assert.Contains("sn:SNB", UI.WaitFor(form, "Size=2"));
                }
                finally
                {
                    // Stopping in finally ends discovery even when an assertion above fails.
                    UI.Invoke(form, "ButtonStopDiscover_Click");
                }
            }
        }

        [Fact]
        public void StopDiscoverStopsTheListing()
        {
            using (Form1 form = terminals.NewForm())
            {
                UI.Invoke(form, "ButtonStartDiscover_Click");
                UI.WaitFor(form, "Size=2");
                UI.Invoke(form, "ButtonStopDiscover_Click");
                // The condition never holds, so this call only lets time pass before the clear,
                // letting listing output that is already underway arrive first and not after the
                // box is emptied.
                UI.Until(() => false, 300);
                UI.Find<RichTextBox>(form, "richTextBoxRecv").Clear();

                // After a longer quiet period the receive box must still be empty, showing no
                // listing came after the stop.
                UI.Until(() => false, 2500);
                Assert.Equal("", UI.Recv(form));
            }
        }

        [Fact]
        public void ShowAllServiceListsTheServicesOfTheTerminals()
        {
            using (Form1 form = terminals.NewForm())
            {
                UI.Invoke(form, "ButtonShowAllService_Click");
                string shown = UI.WaitFor(form, "serviceType");

                // Three services across both terminals, with service 1 on SNA and service 2 on SNB
                // among them.
                Assert.Contains("Size=3", shown);
                Assert.Contains("sn:SNA\nserviceId:1\nserviceType:Purchase", shown);
                Assert.Contains("sn:SNB\nserviceId:2\nserviceType:Balance", shown);
            }
        }

        [Fact]
        public void ServicePaymentPaysTheChosenServiceOfTheChosenTerminal()
        {
            using (Form1 form = terminals.NewForm())
            {
                Discover(form);
                ShowServices(form);
                object[] sns = null, services = null;
                UI.Answer<FormSetSNServiceId>(() => UI.Invoke(form, "ButtonServicePayment_Click"), dialog =>
                {
                    ComboBox sn = UI.Find<ComboBox>(dialog, "comboBoxSN"), service = UI.Find<ComboBox>(dialog, "comboBoxServiceId");
                    sns = sn.Items.Cast<object>().ToArray();
                    // SNB is chosen first, so the services array below holds the service combo's
                    // items as they stand with SNB selected.
                    sn.SelectedIndex = 1;
                    services = service.Items.Cast<object>().ToArray();
                    service.SelectedIndex = 0;
                    UI.Find<Button>(dialog, "buttonOK").PerformClick();
                });
                string shown = UI.WaitFor(form, "response");

                Assert.Equal(new object[] { "SNA", "SNB" }, sns);
                Assert.Equal(new object[] { "1" }, services);
                Assert.Contains("recipientPartyIdentification:SNB", shown);
                Assert.Contains("response:Success", shown);
                // Output(1) is what the second terminal received, so this confirms SNB got the
                // chosen service id.
                Assert.Contains("serviceId=1\n", terminals.Output(1));
            }
        }

        [Fact]
        public void AddressPaymentPaysTheChosenAddress()
        {
            using (Form1 form = terminals.NewForm())
            {
                Discover(form);
                string ip = null, port = null;
                UI.Answer<FormSetAddress>(() => UI.Invoke(form, "ButtonAddressPayment_Click"), dialog =>
                {
                    // The IP and port are read only after row 1 is selected, so the assertions
                    // show that selecting SNB's row fills both boxes with its address.
                    UI.Find<ListBox>(dialog, "listBoxAddress").SelectedIndex = 1;
                    ip = UI.Find<TextBox>(dialog, "textBoxIp").Text;
                    port = UI.Find<TextBox>(dialog, "textBoxPort").Text;
                    UI.Find<Button>(dialog, "buttonOK").PerformClick();
                });
                string shown = UI.WaitFor(form, "response");

                Assert.Equal("127.0.0.1", ip);
                Assert.Equal(portB, port);
                Assert.Contains("recipientPartyIdentification:SNB", shown);
            }
        }

        [Fact]
        public void AddressPaymentWithOnlyTheIpSetsNoAddress()
        {
            using (Form1 form = terminals.NewForm())
            {
                // With the port left empty the payment still goes to SNA, the same terminal that
                // answers when no destination has been set.
                SetAddress(form, "ButtonAddressPayment_Click", "127.0.0.1", "");
                string shown = UI.WaitFor(form, "response");

                Assert.Contains("recipientPartyIdentification:SNA", shown);
                Assert.Contains("response:Success", shown);
            }
        }

        [Fact]
        public void GlobalSettingsSNSendsLaterExchangesToThatTerminal()
        {
            using (Form1 form = terminals.NewForm())
            {
                ShowServices(form);
                SetSN(form, "SNB", "2");
                Assert.Contains("recipientPartyIdentification:SNB", Pay(form));
                Assert.Contains("serviceId=2\n", terminals.Output(1));

                // An SN with an empty service id is accepted, unlike the both-empty case refused
                // in the next test.
                SetSN(form, "SNA", "");
                Assert.Contains("recipientPartyIdentification:SNA", Pay(form));
            }
        }

        [Fact]
        public void GlobalSettingsSNRefusesAnEmptySNOrAnUnknownService()
        {
            using (Form1 form = terminals.NewForm())
            {
                ShowServices(form);

                Assert.Equal("The SN is empty.", UI.MessageBoxText(() => SetSN(form, "", "1")));
                Assert.Equal("Both SN and ServiceId is empty.", UI.MessageBoxText(() => SetSN(form, "", "")));
                // After the three refused settings a plain payment still reaches SNA, so none of
                // them changed the destination.
                Assert.Equal("This SN does not have this service id.", UI.MessageBoxText(() => SetSN(form, "SNB", "9")));
                Assert.Contains("recipientPartyIdentification:SNA", Pay(form));
            }
        }

        [Fact]
        public void GlobalAddressSendsLaterExchangesToThatAddress()
        {
            using (Form1 form = terminals.NewForm())
            {
                SetAddress(form, "ButtonDefaultAddress_Click", "127.0.0.1", portB);

                Assert.Contains("recipientPartyIdentification:SNB", Pay(form));
                // The balance inquiry also goes to SNB, so the default address applies to other
                // exchange types besides payment.
                Assert.Contains("recipientPartyIdentification:SNB", UI.Click(form, "buttonBalanceInquiry"));
            }
        }

        [Fact]
        public void RememberStrategyDecidesWhetherTheLastTerminalIsKept()
        {
            using (Form1 form = terminals.NewForm())
            {
                SetAddress(form, "ButtonAddressPayment_Click", "127.0.0.1", portB);
                UI.WaitFor(form, "response");
                // After a payment to SNB's address, a plain payment also reaches SNB, so the last
                // terminal is kept.
                Assert.Contains("recipientPartyIdentification:SNB", Pay(form));

                Choose<FormChooseRememberStrategy>(form, "ButtonChooseRememberStrategy_Click", "comboBoxStrategy", "NoRemember");
                // Under NoRemember, after the kept terminal is removed, the next address payment
                // to SNB no longer carries over and a plain payment falls back to SNA.
                UI.Find<Button>(form, "buttonRemoveDevice").PerformClick();
                SetAddress(form, "ButtonAddressPayment_Click", "127.0.0.1", portB);
                UI.WaitFor(form, "response");
                Assert.Contains("recipientPartyIdentification:SNA", Pay(form));
            }
        }

        [Fact]
        public void SetConnectionMethodEnablesTheChosenMethod()
        {
            using (Form1 form = terminals.NewForm())
            {
                // The method is enabled through a new CRetailerSettingManager and not through the
                // form, and the next payment then reports code=-3.
                new CRetailerSettingManager().enableConnectMethod((ConnectionMethod)2);
                Assert.Contains("code=-3", Pay(form));

                // A one-slot array makes CopyTo throw if the dialog offers more than one method,
                // and leaves null if it offers none, so the assertion on it pins the list to
                // exactly "LAN".
                object[] offered = new object[1];
                Choose<FormChooseConnectionMethod>(form, "ButtonSetConnectionMethod_Click", "comboBoxMethod", "LAN", offered);

                Assert.Equal(new object[] { "LAN" }, offered);
                Assert.Contains("response:Success", Pay(form));
            }
        }

        [Fact]
        public void WhiteListKeepsTheAccessListTheDialogEdits()
        {
            using (Form1 form = terminals.NewForm())
            {
                Discover(form);
                UI.Answer<FormWhiteList>(() => UI.Invoke(form, "ButtonWhiteList_Click"), dialog =>
                {
                    // Row 0 is SNA, so only SNA is added to the access list.
                    UI.Find<ComboBox>(dialog, "comboBoxSN").SelectedIndex = 0;
                    UI.Find<Button>(dialog, "buttonAdd").PerformClick();
                    UI.Find<Button>(dialog, "buttonOK").PerformClick();
                });
                SetAddress(form, "ButtonAddressPayment_Click", "127.0.0.1", portB);
                string refused = UI.WaitFor(form, "response");

                Assert.Contains("code=-2", refused);
                Assert.Contains("SNB is not on the access list", refused);
                // The refused SNB payment leaves plain payments going to SNA.
                Assert.Contains("recipientPartyIdentification:SNA", Pay(form));

                object[] listed = null;
                UI.Answer<FormWhiteList>(() => UI.Invoke(form, "ButtonWhiteList_Click"), dialog =>
                {
                    ListBox list = UI.Find<ListBox>(dialog, "listBoxWhiteList");
                    listed = list.Items.Cast<object>().ToArray();
                    // Removing the only entry, SNA, leaves the list empty, after which the SNB
                    // address payment goes through.
                    list.SelectedIndex = 0;
                    UI.Find<Button>(dialog, "buttonRemove").PerformClick();
                    UI.Find<Button>(dialog, "buttonOK").PerformClick();
                });
                SetAddress(form, "ButtonAddressPayment_Click", "127.0.0.1", portB);

                Assert.Equal(new object[] { "SNA" }, listed);
                Assert.Contains("recipientPartyIdentification:SNB", UI.WaitFor(form, "response"));
            }
        }

        [Fact]
        public void ClearSettingOptionClearsTheDestinationStrategyAndAccessList()
        {
            using (Form1 form = terminals.NewForm())
            {
                Choose<FormChooseRememberStrategy>(form, "ButtonChooseRememberStrategy_Click", "comboBoxStrategy", "NoRemember");
                SetAddress(form, "ButtonDefaultAddress_Click", "127.0.0.1", portB);
                Assert.Contains("recipientPartyIdentification:SNB", Pay(form));
                // SNB is put on the access list directly through a new CRetailerSettingManager so
                // that the clear has an access list to remove.
                new CRetailerSettingManager().addDeviceAcessList(new[] { new WhiteDeviceInfo { sn = "SNB" } }, 1);

                UI.Invoke(form, "ButtonClearSettingOption_Click");

                Assert.Contains("recipientPartyIdentification:SNA", Pay(form));
                // Paying a second time shows that later exchanges also reach SNA after the clear,
                // not only the first.
                Assert.Contains("recipientPartyIdentification:SNA", Pay(form));
            }
        }

        [Fact]
        public void ClearRememberForgetsTheLastTerminal()
        {
            using (Form1 form = terminals.NewForm())
            {
                SetAddress(form, "ButtonAddressPayment_Click", "127.0.0.1", portB);
                UI.WaitFor(form, "response");
                Assert.Contains("recipientPartyIdentification:SNB", Pay(form));

                // Removing the kept device under the default strategy is enough to send the next
                // plain payment back to SNA.
                UI.Find<Button>(form, "buttonRemoveDevice").PerformClick();

                Assert.Contains("recipientPartyIdentification:SNA", Pay(form));
            }
        }
    }
}
