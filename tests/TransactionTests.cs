using System.Text.RegularExpressions;
using Xunit;

namespace SaleSystemDemo.Tests
{
    /// <summary>
    /// The visible transaction buttons, against the terminal stand-in SNA that TERMINAL_ADDRESSES
    /// names first.
    /// </summary>
    [Collection("terminals")]
    public class TransactionTests
    {
        private readonly Terminals terminals;

        public TransactionTests(Terminals terminals)
        {
            this.terminals = terminals;
        }

        /// <summary>
        /// Takes the value after the first exchangeIdentification in the shown text; the match is
        /// case-sensitive, so an orgExchangeIdentification line is never taken.
        /// </summary>
        private static string ExchangeId(string shown)
        {
            return Regex.Match(shown, "exchangeIdentification:(\\w+)").Groups[1].Value;
        }

        [Fact]
        public void PreAuthIsApproved()
        {
            using (Form1 form = terminals.NewForm())
            {
                string shown = UI.Click(form, "buttonPreAuth");

                Assert.Contains("preAuthResult:", shown);
                Assert.Contains("response:Success", shown);
                Assert.Contains("authorisedAmount:0.99", shown);
            }
        }

        [Fact]
        public void PreauthCompletionCompletesTheLastPreAuth()
        {
            using (Form1 form = terminals.NewForm())
            {
                UI.Click(form, "buttonPreAuth");
                string shown = UI.Click(form, "buttonPreauthCompletion");

                Assert.Contains("preAuthCompletionResult:", shown);
                Assert.Contains("response:Success", shown);
                // The terminal prints every request it gets, so this checks that the completion
                // carried the PreAuth's reference and did not merely succeed.
                Assert.Contains("orgTransactionReference=00000001", terminals.Output(0));
            }
        }

        [Fact]
        public void RefundRefundsTheLastPayment()
        {
            using (Form1 form = terminals.NewForm())
            {
                UI.Click(form, "buttonPayment");
                string shown = UI.Click(form, "buttonRefund");

                Assert.Contains("refundResult:", shown);
                Assert.Contains("response:Success", shown);
                Assert.Contains("totalAmount:0.09", shown);
            }
        }

        [Fact]
        public void ReversalReversesTheLastPaymentOnce()
        {
            using (Form1 form = terminals.NewForm())
            {
                UI.Click(form, "buttonPayment");
                string shown = UI.Click(form, "buttonReversal");

                Assert.Contains("reversalResult:", shown);
                Assert.Contains("response:Success", shown);
                // The callbacks the form registered for the reversal must still be held after the
                // result is shown.
                PayExplorerConnect_CS.ST_Reversal_Callback_Func kept = form.ReversalCallBacks;
                Assert.NotNull(kept.onResult);

                shown = UI.Click(form, "buttonReversal");
                Assert.Contains("response:Failure", shown);
                Assert.Contains("already reversed", shown);
            }
        }

        [Fact]
        public void AuthAjustmentAdjustsTheLastPreAuth()
        {
            using (Form1 form = terminals.NewForm())
            {
                UI.Click(form, "buttonPreAuth");
                string shown = UI.Click(form, "buttonAuthAjustment");

                Assert.Contains("authorizationAdjustmentResult:", shown);
                Assert.Contains("response:Success", shown);
                // requestedAmount is echoed from the adjustment request.
                Assert.Contains("requestedAmount:0.88", shown);
            }
        }

        [Fact]
        public void BalanceInquiryIsAnswered()
        {
            using (Form1 form = terminals.NewForm())
            {
                string shown = UI.Click(form, "buttonBalanceInquiry");

                Assert.Contains("recipientPartyIdentification:SNA", shown);
                Assert.Contains("response:Success", shown);
                Assert.Contains("merchantIdentification:000000000000001", shown);
            }
        }

        [Fact]
        public void ReconciliationTotalsThePeriodLeavingOutReversedOnes()
        {
            using (Form1 form = terminals.NewForm())
            {
                UI.Click(form, "buttonReconciliation");
                UI.Click(form, "buttonPayment");
                UI.Click(form, "buttonPayment");
                UI.Click(form, "buttonRefund");
                UI.Click(form, "buttonPayment");
                // Reverses the third payment, which the totals then leave out; a Reversal is not
                // itself a totalled type.
                UI.Click(form, "buttonReversal");

                string shown = UI.Click(form, "buttonReconciliation");

                Assert.Contains("reconciliationType:ASYN", shown);
                Assert.Contains("brand:VISA", shown);
                // The two payments that were not reversed total 5.98.
                Assert.Contains("transTotals:totalAmount:5.98\ntransTotals:totalNum:2", shown);
                // Fees and VAT are summed per label over those two payments, with one entry for
                // each distinct label.
                Assert.Contains("fees:amount:2\nfees:label:1\nfees:amount:4\nfees:label:2", shown);
                Assert.Contains("valueAddedTax:amount:2\nvalueAddedTax:label:1\nvalueAddedTax:amount:4\nvalueAddedTax:label:2", shown);
                // The refund gets its own totals entry, because totals are grouped by request type
                // within each brand.
                Assert.Contains("transTotals:totalAmount:0.09\ntransTotals:totalNum:1", shown);

                // Nothing was totalled since the last reconciliation, so the set count is zero and
                // no brand key is written.
                shown = UI.Click(form, "buttonReconciliation");
                Assert.Contains("transTotalsSets:", shown);
                Assert.DoesNotContain("brand:", shown);
            }
        }

        [Fact]
        public void CardHoldAuthIsAnswered()
        {
            using (Form1 form = terminals.NewForm())
            {
                string shown = UI.Click(form, "buttonCardHoldAuth");

                Assert.Contains("transactionReference:00000001", shown);
                Assert.Contains("response:Success", shown);
            }
        }

        [Fact]
        public void TransmitMessageShowsTheMessageReceived()
        {
            using (Form1 form = terminals.NewForm())
            {
                string shown = UI.Click(form, "buttonTransmitMessage");

                Assert.Contains("response:Success", shown);
                Assert.Contains("receivedMessage:Hello CallanexNPT", shown);
            }
        }

        [Fact]
        public void PrintPrintsTheReceiptOfTheLastPayment()
        {
            using (Form1 form = terminals.NewForm())
            {
                UI.Click(form, "buttonPayment");
                string shown = UI.Click(form, "buttonPrint");

                Assert.Contains("response:Success", shown);
                string printed = terminals.Output(0);
                Assert.Contains("MERCHANT COPY\n", printed);
                Assert.Contains("Trace no:00000001\n", printed);
                Assert.Contains("TOTAL AMOUNT:2.99\nPlease take you goods.\n", printed);
            }
        }

        [Fact]
        public void NfcTagWritesTheTag()
        {
            using (Form1 form = terminals.NewForm())
            {
                string shown = UI.Click(form, "buttonNfcTag");

                Assert.Contains("response:Success", shown);
                Assert.Contains("NFC tag written: https://www.apple.com/", terminals.Output(0));
            }
        }

        [Fact]
        public void DisplayShowsTheCart()
        {
            using (Form1 form = terminals.NewForm())
            {
                string shown = UI.Click(form, "buttonDisplay");

                Assert.Contains("response:Success", shown);
                Assert.Contains("displayed: {\"refId\":\"shoppingCart\"", terminals.Output(0));
            }
        }

        [Fact]
        public void MessageStatusShowsAndStoresTheLastExchange()
        {
            using (Form1 form = terminals.NewForm())
            {
                UI.Click(form, "buttonPayment");
                string preAuth = UI.Click(form, "buttonPreAuth");
                UI.Click(form, "buttonMessageStatus");
                string shown = UI.WaitFor(form, "preAuthResult:");

                Assert.Contains("orgExchangeIdentification:" + ExchangeId(preAuth), shown);
                Assert.Contains("processStatus:Completed", shown);
                Assert.Contains("transactionResponse:Success", shown);
                // This is the PreAuth's own reference, carried in the nested result; the earlier
                // payment is not the exchange the status asks about.
                Assert.Contains("transactionReference:00000002", shown);
                Assert.DoesNotContain("paymentResult:", shown);

                UI.Click(form, "buttonRefund");
                Assert.Contains("orgTransactionReference=00000002", terminals.Output(0));
            }
        }

        [Fact]
        public void AbortAbortsTheLastExchangeAndShowsTheEvent()
        {
            using (Form1 form = terminals.NewForm())
            {
                string paid = UI.Click(form, "buttonPayment");
                UI.Click(form, "buttonAbort");
                string shown = UI.WaitFor(form, "EventToNotify2Code");

                Assert.Contains("EventToNotify2Code:Abort", shown);
                // The event names the payment's exchange, the one just before the abort.
                Assert.Contains("exchangeIdentification:" + ExchangeId(paid), shown);
                Assert.Contains("response:Success", shown);
            }
        }

        [Fact]
        public void WithoutAnOriginalTheButtonsStopAtAMessage()
        {
            using (Form1 form = terminals.NewForm())
            {
                // Each of these buttons needs an earlier original, so on a fresh form each one
                // stops at this message box.
                foreach (string button in new[] { "buttonPreauthCompletion", "buttonRefund", "buttonReversal", "buttonAuthAjustment" })
                {
                    string message = UI.MessageBoxText(() => UI.Find<System.Windows.Forms.Button>(form, button).PerformClick());
                    Assert.Equal("There is no previous original transaction Reference. ", message);
                }
                // A payment cannot be the original of a completion, so the message still appears
                // and no PreAuthCompletion request reaches the terminal.
                UI.Click(form, "buttonPayment");
                string completion = UI.MessageBoxText(() => UI.Find<System.Windows.Forms.Button>(form, "buttonPreauthCompletion").PerformClick());

                Assert.Equal("There is no previous original transaction Reference. ", completion);
                Assert.DoesNotContain("type=PreAuthCompletion", terminals.Output(0));
            }
        }

        [Fact]
        public void ThePaymentIsTheOriginalBeforeThePreAuth()
        {
            using (Form1 form = terminals.NewForm())
            {
                // With only a PreAuth made, the refund uses its reference 00000001.
                UI.Click(form, "buttonPreAuth");
                UI.Click(form, "buttonRefund");
                Assert.Contains("orgTransactionReference=00000001", terminals.Output(0));

                UI.Click(form, "buttonPayment");
                UI.Click(form, "buttonRefund");
                UI.Click(form, "buttonAuthAjustment");
                UI.Click(form, "buttonReversal");
                string sent = terminals.Output(0);

                // After the payment, the refund, adjustment and reversal all name its reference
                // 00000003 ahead of the older PreAuth; the trailing newline makes each match end
                // at the reference.
                Assert.Equal(3, Regex.Matches(sent, "orgTransactionReference=00000003\n").Count);
            }
        }

        [Fact]
        public void MessageStatusAndAbortNameTheExchangeBeforeThem()
        {
            using (Form1 form = terminals.NewForm())
            {
                string aborted = UI.Click(form, "buttonAbort");
                Assert.Contains("response:Failure", aborted);

                string paid = UI.Click(form, "buttonPayment");
                UI.Click(form, "buttonAbort");
                // The status names the abort exchange rather than the payment: its response is
                // Success, and Abort has no nested result name, so no paymentResult appears.
                string shown = UI.Click(form, "buttonMessageStatus");

                Assert.Contains("transactionResponse:Success", shown);
                Assert.DoesNotContain("orgExchangeIdentification:" + ExchangeId(paid), shown);
                Assert.DoesNotContain("paymentResult:", shown);

                // This abort targets the status exchange just before it, so it succeeds and its
                // event does not name the payment.
                string again = UI.Click(form, "buttonAbort");
                Assert.Contains("response:Success", again);
                Assert.DoesNotContain("exchangeIdentification:" + ExchangeId(paid), UI.WaitFor(form, "EventToNotify2Code"));
            }
        }
    }
}
