using Xunit;

namespace SaleSystemDemo.Tests
{
    /// <summary>
    /// The terminals collection shares one Terminals fixture across these tests and runs them one
    /// at a time, so exchanges never overlap.
    /// </summary>
    [Collection("terminals")]
    public class PaymentTests
    {
        private readonly Terminals terminals;

        public PaymentTests(Terminals terminals)
        {
            this.terminals = terminals;
        }

        [Fact]
        public void PaymentShowsTheTerminalsResult()
        {
            using (Form1 form = terminals.NewForm())
            {
                string shown = UI.Click(form, "buttonPayment");

                Assert.Contains("paymentResult:", shown);
                Assert.Contains("response:Success", shown);
                Assert.Contains("transactionReference:00000001", shown);
                Assert.Contains("totalAmount:2.99", shown);
            }
        }
    }
}
