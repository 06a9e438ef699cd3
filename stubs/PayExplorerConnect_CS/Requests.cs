// Stand-in for the payment terminal SDK: the request classes. Each setter records its field under
// its own name; startAsyncExchange sends the request to a terminal on a background thread and
// calls back with the filled result struct, or with an error.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace PayExplorerConnect_CS
{
    /// <summary>The setters that more than one request class has, and the exchange itself.</summary>
    public class CRequest
    {
        private readonly Dictionary<String, String> fields = new Dictionary<String, String>();
        private String exchangeId = "";
        internal String lanAddress = "";
        internal String destinationSn = "";
        internal String destinationServiceId = "";

        protected void Set(Object value, [CallerMemberName] String name = null)
        {
            Exchange.Put(fields, name, value);
        }

        protected void SetList(IList items, int count, [CallerMemberName] String name = null)
        {
            for (int i = 0; i < count; i++)
            {
                Exchange.Put(fields, name + "." + i, items[i]);
            }
        }

        /// <summary>Gives the exchange a new id and runs it on a background thread.</summary>
        protected void Start(Delegate onResult, Delegate onError)
        {
            exchangeId = Guid.NewGuid().ToString("N");
            Dictionary<String, String> request = new Dictionary<String, String>();
            request["type"] = GetType().Name.Substring(1);
            request["exchangeIdentification"] = exchangeId;
            foreach (KeyValuePair<String, String> field in fields)
            {
                request[field.Key] = field.Value;
            }
            Thread thread = new Thread(() => Exchange.Run(this, request, onResult, onError));
            thread.IsBackground = true;
            thread.Start();
        }

        public void exchangeIdentification(StringBuilder id) { id.Clear().Append(exchangeId); }

        public void accountType(CardAccountType3Code value) { Set(value); }
        public void acquirerIdentification(String value) { Set(value); }
        public void additionalSaleData(String value) { Set(value); }
        public void additionalSaleData1(String value) { Set(value); }
        public void additionalSaleData2(String value) { Set(value); }
        public void additionalService(String value) { Set(value); }
        public void addressLine(String value) { Set(value); }
        public void cardBrand(String value) { Set(value); }
        public void cardDataEntryMode(String value) { Set(value); }
        public void cashback(String value) { Set(value); }
        public void cashierIdentification(String value) { Set(value); }
        public void currency(ISO4217ActiveCurrency value) { Set(value); }
        public void cvv2(String value) { Set(value); }
        public void emailAddress(String value) { Set(value); }
        public void expiryDate(String value) { Set(value); }
        public void forceOnlineFlag(bool value) { Set(value); }
        public void gratuity(String value) { Set(value); }
        public void maskedPAN(String value) { Set(value); }
        public void maximumWaitingTime(int value) { Set(value); }
        public void merchantCategoryCode(String value) { Set(value); }
        public void merchantIdentification(String value) { Set(value); }
        public void merchantIdentificationName(String value) { Set(value); }
        public void messageContent(String value) { Set(value); }
        public void orgExchangeIdentification(String value) { Set(value); }
        public void orgTransactionDateTime(String value) { Set(value); }
        public void orgTransactionReference(String value) { Set(value); }
        public void pan(String value) { Set(value); }
        public void partialApproval(bool value) { Set(value); }
        public void poiIdentificationId(String value) { Set(value); }
        public void poiReconciliationIdentification(String value) { Set(value); }
        public void postCode(String value) { Set(value); }
        public void reconciliationType(String value) { Set(value); }
        public void requestedAmount(String value) { Set(value); }
        public void requiredESignFlag(bool value) { Set(value); }
        public void reversalReason(String value) { Set(value); }
        public void tokenIdentification(String value) { Set(value); }
        public void totalAmount(String value) { Set(value); }
        public void track1(String value) { Set(value); }
        public void track2(String value) { Set(value); }
        public void track3(String value) { Set(value); }
        public void transactionReference(String value) { Set(value); }
        public void transactionType(TransactionType value) { Set(value); }
    }

    public class CPayment : CRequest
    {
        public void startAsyncExchange(ST_Payment_Callback_Func callbacks) { Start(callbacks.onResult, callbacks.onError); }

        /// <summary>Sends this payment to the terminal with this SN, naming the service; an empty SN sets nothing.</summary>
        public void serviceDestination(String serviceId, String sn)
        {
            destinationSn = sn;
            destinationServiceId = serviceId;
        }

        public void terminalOnLan(String ip, String port) { lanAddress = ip + ":" + port; }

        public void accountReference(String value) { Set(value); }
        public void addSaleItem(List<RetailerSaleItem> items) { SetList(items, items.Count); }
        public void amountQualifier(String value) { Set(value); }
        public void attendanceContext(AttendanceContextCode value) { Set(value); }
        public void cumulativeAmount(String value) { Set(value); }
        public void fees(DetailedAmount[] items, int count) { SetList(items, count); }
        public void invoiceNumber(String value) { Set(value); }
        public void isFullReversal(bool value) { Set(value); }
        public void mobilePhone(mobilePhoneNumber[] items, int count) { SetList(items, count); }
        public void orgAuthorisationCode(String value) { Set(value); }
        public void orgAuthorisationIdentification(String value) { Set(value); }
        public void orgIssuerReferenceData(String value) { Set(value); }
        public void orgPoiIdentificationId(String value) { Set(value); }
        public void orgPoiTransactionIdentification(String value) { Set(value); }
        public void receiptConstruct(MsgDisplayCapabilities[] items, int count) { SetList(items, count); }
        public void reversedAmount(String value) { Set(value); }
        public void runInBackground(bool value) { Set(value); }
        public void valueAddedTax(DetailedAmount[] items, int count) { SetList(items, count); }
    }

    public class CPreAuth : CRequest
    {
        public void startAsyncExchange(ST_PreAuth_Callback_Func callbacks) { Start(callbacks.onResult, callbacks.onError); }
    }

    public class CPreAuthCompletion : CRequest
    {
        public void startAsyncExchange(ST_PreAuthCompletion_Callback_Func callbacks) { Start(callbacks.onResult, callbacks.onError); }
    }

    public class CRefund : CRequest
    {
        public void startAsyncExchange(ST_Refund_Callback_Func callbacks) { Start(callbacks.onResult, callbacks.onError); }
    }

    public class CReversal : CRequest
    {
        public void startAsyncExchange(ST_Reversal_Callback_Func callbacks) { Start(callbacks.onResult, callbacks.onError); }
        public void acquireManagerPwd(String value) { Set(value); }
    }

    public class CAuthorizationAdjustment : CRequest
    {
        public void startAsyncExchange(ST_AuthorizationAdjustment_Callback_Func callbacks) { Start(callbacks.onResult, callbacks.onError); }
    }

    public class CCardAuthentication : CRequest
    {
        public void startAsyncExchange(ST_CardAuthentication_Callback_Func callbacks) { Start(callbacks.onResult, callbacks.onError); }
    }

    public class CTransmission : CRequest
    {
        public void startAsyncExchange(ST_Transmission_Callback_Func callbacks) { Start(callbacks.onResult, callbacks.onError); }
        public void destinationAddress(String value) { Set(value); }
        public void maximumTransmissionTime(int value) { Set(value); }
        public void messageToSend(String value) { Set(value); }
    }

    public class CPrint : CRequest
    {
        public void startAsyncExchange(ST_Print_Callback_Func callbacks) { Start(callbacks.onResult, callbacks.onError); }
        public void escCommand(String value) { Set(value); }
    }

    public class CDisplay : CRequest
    {
        public void startAsyncExchange(ST_Display_Callback_Func callbacks) { Start(callbacks.onResult, callbacks.onError); }
        public void format(String value) { Set(value); }
        public void messageDestination(String value) { Set(value); }
        public void minimumDisplayTime(String value) { Set(value); }
    }

    public class CAbort : CRequest
    {
        public void startAsyncExchange(ST_Abort_Callback_Func callbacks) { Start(callbacks.onResult, callbacks.onError); }
        public void abortReason(String value) { Set(value); }
    }

    public class CBalanceInquiry : CRequest
    {
        public void startAsyncExchange(ST_BalanceInquiry_Callback_Func callbacks) { Start(callbacks.onResult, callbacks.onError); }
    }

    public class CMessageStatus : CRequest
    {
        public void startAsyncExchange(ST_MessageStatus_Callback_Func callbacks) { Start(callbacks.onResult, callbacks.onError); }
        public void initiatingPartyIdentification(String value) { Set(value); }
        public void receiptReprintFlag(bool value) { Set(value); }
    }

    public class CReconciliation : CRequest
    {
        public void startAsyncExchange(ST_Reconciliation_Callback_Func callbacks) { Start(callbacks.onResult, callbacks.onError); }
    }

    public class CNFCTag : CRequest
    {
        public void startAsyncExchange(ST_NFCTag_Callback_Func callbacks) { Start(callbacks.onResult, callbacks.onError); }
        public void detectCount(int value) { Set(value); }
    }
}
