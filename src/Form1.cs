/*
 * Drives a payment terminal library from a test form. Each transaction button fills a request
 * object with fixed sample values and echoes a summary into the send box. It then registers result
 * and error delegates, starts the exchange and hands over the shared exchange-id buffer. Result
 * handlers flatten the returned structures into "name:value" lines through DisplayMember and
 * append them to the receive box through ShowAllResultMembers, which marshals to the UI thread
 * when needed. The last payment and pre-auth results are kept in fields, so Refund, Reversal,
 * AuthAjustment, PreauthCompletion and Print can refer back to them, while the exchange-id buffer
 * lets Abort and MessageStatus name the previous exchange. A settings manager handles discovery,
 * service listing, default destinations, access lists and connection options, and fills the device
 * and service lists that the selection dialogs read.
 */
using PayExplorerConnect_CS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SaleSystemDemo
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Rebuilt from scratch by onFuncCallbackTerminalServiceInfo on every callback and handed
        /// by reference to FormSetSNServiceId. ButtonDefautSN_Click also searches it to confirm an
        /// SN and service id pair, so it stays empty, and every such lookup fails, until
        /// ShowAllService has produced a callback.
        /// </summary>
        public List<TerminalService> terminalServiceList = new List<TerminalService>();
        /// <summary>
        /// Rebuilt from scratch by onFuncCallbackDiscoverDeviceInfo. Its SN values seed the SN
        /// pickers in the service-payment, default-SN and white-list dialogs, and the whole list is
        /// given to FormSetAddress.
        /// </summary>
        public List<DeviceInfo> deviceInfoList = new List<DeviceInfo>();
        /// <summary>
        /// Replaced by the dialog's own WhiteList object after a confirmed edit in
        /// ButtonWhiteList_Click; it is reassigned, not filled in place.
        /// </summary>
        public List<WhiteDeviceInfo> whiteSnList = new List<WhiteDeviceInfo>();

        /// <summary>
        /// Transaction reference counter. Each transaction handler reads and post-increments it and
        /// formats the value with {0:d8}, so 1 becomes "00000001" and 123 becomes "00000123". The
        /// format pads to eight digits but does not cut longer values, so 123456789 stays nine
        /// digits.
        /// </summary>
        public int m_nTranId = 1;
        /// <summary>
        /// Shared 256-character buffer that each transaction passes to exchangeIdentification after
        /// startAsyncExchange. Abort and MessageStatus read its current text as the original
        /// exchange id, so they refer to whichever exchange last passed through it.
        /// </summary>
        private StringBuilder m_szCurExchangeId = new StringBuilder(256);
        /// <summary>
        /// Latest payment result, written by HandlePaymentResult, including the nested copy inside
        /// a message-status reply. Refund, Reversal and AuthAjustment take their original reference
        /// from it first, and combineCommands prints receipt details from it when its
        /// transactionReference is non-empty.
        /// </summary>
        private stPaymentResult g_PaymentResult;
        /// <summary>
        /// Latest pre-auth result, written by HandlePreAuthResult. PreauthCompletion requires it,
        /// and Refund, Reversal and AuthAjustment fall back to it when no payment reference is
        /// stored.
        /// </summary>
        private stPreAuthResult g_PreAuthResult;
        /// <summary>
        /// Copy of the most recent event notification, stored before the notification is formatted
        /// for display.
        /// </summary>
        public stEventToNotifyParam g_EventToNotifyResult;
        /// <summary>
        /// Settings manager used by the discovery, service-list, default-destination, white-list,
        /// remember-strategy and connection-method buttons. The constructor assigns it, so it is
        /// set before any click can reach those handlers.
        /// </summary>
        CRetailerSettingManager RetailerSettingManager = null;

        /// <summary>
        /// Callback holders, one per request kind. Each click builds a fresh holder, assigns its
        /// onError and onResult delegates and keeps it in the field, so the delegates stay
        /// referenced by the form after the click handler returns and until the next click of the
        /// same kind replaces them.
        /// </summary>
        public ST_Payment_Callback_Func PaymentCallBacks;
        public ST_PreAuth_Callback_Func PreAuthCallBacks;
        public ST_PreAuthCompletion_Callback_Func PreAuthCompletionCallBacks;
        public ST_Refund_Callback_Func RefundCallBacks;
        public ST_Reversal_Callback_Func ReversalCallBacks;
        public ST_AuthorizationAdjustment_Callback_Func AuthorizationAdjustmentCallBacks;
        public ST_CardAuthentication_Callback_Func CardAuthenticationCallBacks;
        public ST_Transmission_Callback_Func TransmissionCallBacks;
        public ST_Print_Callback_Func PrintCallBacks;
        public ST_Display_Callback_Func DisplayCallBacks;
        public ST_Abort_Callback_Func AbortCallBacks;
        public ST_BalanceInquiry_Callback_Func BalanceInquiryCallBacks;
        public ST_MessageStatus_Callback_Func MessageStatusCallBacks;
        public ST_Reconciliation_Callback_Func ReconciliationCallBacks;
        public ST_NFCTag_Callback_Func NFCTagCallBacks;
        /// <summary>
        /// Discovery and service-list holders. They are built in ButtonStartDiscover_Click and
        /// ButtonShowAllService_Click and kept in fields, like the request holders, so their
        /// delegates stay referenced.
        /// </summary>
        public ST_DiscoverDeviceInfo_Callback_Func DiscoverDeviceInfoCallBacks;
        public ST_TerminalServiceInfo_Callback_Func TerminalServiceInfoCallBacks;
        public Form1()
        {
            // Must run first: the notification listener started below writes to richTextBoxRecv,
            // which only exists after the designer code has created it.
            InitializeComponent();

            // Created before any button can be clicked; every settings handler dereferences this
            // field without a null check.
            RetailerSettingManager = new CRetailerSettingManager();

            // Transaction references restart at 00000001 for each new form instance.
            m_nTranId = 1;

            // The lists start empty; the discovery and service callbacks fill them later.
            this.terminalServiceList.Clear();
            this.deviceInfoList.Clear();
            this.whiteSnList.Clear();

            // Started last, after the controls, manager and lists exist. The handler it receives
            // may run off the UI thread, which HandleEventToNotifyResult allows for through its
            // InvokeRequired check.
            CEventToNotify eventToNotify = new CEventToNotify();
            eventToNotify.startAsyncExchange(new Func_onEventToNotifyResult(HandleEventToNotifyResult));
        }

        /// <summary>
        /// Appends "Title:value" to strLog, inserting "\r\n" first unless strLog is still empty.
        /// Null or empty values are skipped, so fields the terminal left out produce no line at
        /// all. Example: starting from "", adding response "OK" and then currency "USD" yields
        /// "response:OK\r\ncurrency:USD".
        /// </summary>
        public void DisplayMember(ref string strLog, String Title, String value)
        {
            if ((value != null) && (value != "") && (value.Length > 0))
            {
                // The separator goes before the new entry, not after, so the built text does not
                // end in a line break unless the caller appends one.
                if (strLog.Length > 0)
                {
                    strLog += "\r\n";
                }
                strLog += Title;
                strLog += ":";
                strLog += value;
            }
        }

        /// <summary>
        /// Appends text plus "\n" to the given box and scrolls to the caret. It has no
        /// InvokeRequired check, so it belongs on the UI thread; the click handlers use it for the
        /// send box.
        /// </summary>
        public void ShowAllMembers(RichTextBox rtb, String strLog)
        {
            if ((strLog != null) && (strLog != ""))
            {
                rtb.AppendText(strLog + "\n");
                rtb.ScrollToCaret();
            }
        }

        /// <summary>
        /// Signature that matches ShowAllResultMembers, so the method can be wrapped for Invoke and
        /// BeginInvoke.
        /// </summary>
        private delegate void UpdateUIHandler(String message);

        /// <summary>
        /// Appends a line to the receive box from any thread. Off the UI thread it re-enters itself
        /// through Invoke, which blocks the calling thread until the UI thread has appended the
        /// text. Null or empty text is dropped before any marshalling happens.
        /// </summary>
        public void ShowAllResultMembers(String strLog)
        {
            if ((strLog != null) && (strLog != ""))
            {
                if (this.richTextBoxRecv.InvokeRequired)
                {
                    // The return matters: once Invoke has run the append on the UI thread, falling
                    // through would append the same text a second time from the wrong thread.
                    this.richTextBoxRecv.Invoke(new UpdateUIHandler(ShowAllResultMembers), new object[] { strLog });
                    return;
                }

                richTextBoxRecv.AppendText(strLog + System.Environment.NewLine);
                richTextBoxRecv.ScrollToCaret();
            }
        }

        /// <summary>
        /// Formats an error as "code=N\r\nresponseReason=msg\r\n" and shows it. With code 5 and
        /// message "timeout" the box receives "code=5\r\nresponseReason=timeout\r\n" followed by a
        /// newline. When msg is null or empty nothing is shown, whatever the code.
        /// </summary>
        public void ShowErrorResultMembers(int code, String msg)
        {
            String strLog = "";
            if ((msg != null) && (msg != ""))
            {
                if (msg.Length > 0)
                {
                    strLog = "";
                    strLog = String.Format("code={0}\r\nresponseReason={1}\r\n",
                    code, msg);
                }
                ShowAllResultMembers(strLog);
            }
        }
        /// <summary>
        /// Error delegate for every payment path, including the service and address payments; it
        /// forwards to the shared formatter.
        /// </summary>
        public void HandlePaymentError(int code, String msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        /// <summary>
        /// Result delegate for payment requests. The result is stored before formatting, so Refund,
        /// Reversal, AuthAjustment and Print see it even when no field produces any text.
        /// </summary>
        public void HandlePaymentResult(stPaymentResult result)
        {
            String str = "";

            // This assignment also runs when HandleMessageStatusResult passes in its nested
            // payment result, which then replaces any earlier payment result, even with an empty
            // one.
            g_PaymentResult = result;

            // Fields are appended in this fixed order. DisplayMember drops null or empty ones, so
            // the number of lines depends on what the terminal returned.
            DisplayMember(ref str, "cashierIdentification", result.cashierIdentification);
            DisplayMember(ref str, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref str, "exchangeIdentification", result.exchangeIdentification);
            DisplayMember(ref str, "response", result.response);
            DisplayMember(ref str, "responseReason", result.responseReason);
            DisplayMember(ref str, "authRspnReason", result.authRspnReason);
            DisplayMember(ref str, "additionalResponseInformation", result.additionalResponseInformation);
            DisplayMember(ref str, "issuerReferenceData", result.issuerReferenceData);
            DisplayMember(ref str, "transactionReference", result.transactionReference);
            DisplayMember(ref str, "transactionType", result.transactionType);
            DisplayMember(ref str, "transactionDateTime", result.transactionDateTime);
            DisplayMember(ref str, "totalAmount", result.totalAmount);
            DisplayMember(ref str, "currency", result.currency);
            DisplayMember(ref str, "poiTransactionIdentification", result.poiTransactionIdentification);
            DisplayMember(ref str, "merchantIdentification", result.merchantIdentification);
            DisplayMember(ref str, "merchantIdentificationName", result.merchantIdentificationName);
            DisplayMember(ref str, "poiIdentificationId", result.poiIdentificationId);
            DisplayMember(ref str, "maskedPAN", result.maskedPAN);
            DisplayMember(ref str, "cardDataEntryMode", result.cardDataEntryMode);
            DisplayMember(ref str, "cardBrand", result.cardBrand);
            DisplayMember(ref str, "expiryDate", result.expiryDate);
            DisplayMember(ref str, "pan", result.pan);
            DisplayMember(ref str, "invoiceNumber", result.invoiceNumber);
            DisplayMember(ref str, "acquirerShortName", result.acquirerShortName);
            DisplayMember(ref str, "gratuity", result.gratuity);
            DisplayMember(ref str, "poiReconciliationIdentification", result.poiReconciliationIdentification);
            DisplayMember(ref str, "accountType", result.accountType);
            DisplayMember(ref str, "authorisationCode", result.authorisationCode);
            DisplayMember(ref str, "authorisationIdentification", result.authorisationIdentification);
            DisplayMember(ref str, "aid", result.aid);
            DisplayMember(ref str, "additionalSaleData", result.additionalSaleData);
            DisplayMember(ref str, "tokenIdentification", result.tokenIdentification);
            DisplayMember(ref str, "requestedAmount", result.requestedAmount);
            DisplayMember(ref str, "authorisedAmount", result.authorisedAmount);
            DisplayMember(ref str, "cumulativeAmount", result.cumulativeAmount);
            DisplayMember(ref str, "cashback", result.cashback);
            DisplayMember(ref str, "iccRelatedData", result.iccRelatedData);

            // The heading is added only when at least one field was non-empty. An empty result
            // therefore yields an empty string, which ShowAllResultMembers ignores, and this keeps
            // empty nested results from a message-status reply off the screen.
            if (str.Length > 0)
            {
                str = "\r\n paymentResult:\r\n" + str;
            }

            ShowAllResultMembers(str);
        }

        /// <summary>
        /// Error delegate for pre-auth requests; it forwards to the shared formatter.
        /// </summary>
        public void HandlePreAuthError(int code, String msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        /// <summary>
        /// Same layout as the payment handler without cumulativeAmount and cashback. The stored
        /// result is the precondition for PreauthCompletion and the fallback original for Refund,
        /// Reversal and AuthAjustment.
        /// </summary>
        public void HandlePreAuthResult(stPreAuthResult result)
        {
            // Stored before formatting. A nested pre-auth result from a message-status reply
            // overwrites the stored one in the same way.
            g_PreAuthResult = result;

            String str = "";

            DisplayMember(ref str, "cashierIdentification", result.cashierIdentification);
            DisplayMember(ref str, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref str, "exchangeIdentification", result.exchangeIdentification);
            DisplayMember(ref str, "response", result.response);
            DisplayMember(ref str, "responseReason", result.responseReason);
            DisplayMember(ref str, "authRspnReason", result.authRspnReason);
            DisplayMember(ref str, "additionalResponseInformation", result.additionalResponseInformation);
            DisplayMember(ref str, "issuerReferenceData", result.issuerReferenceData);
            DisplayMember(ref str, "transactionReference", result.transactionReference);
            DisplayMember(ref str, "transactionType", result.transactionType);
            DisplayMember(ref str, "transactionDateTime", result.transactionDateTime);
            DisplayMember(ref str, "totalAmount", result.totalAmount);
            DisplayMember(ref str, "currency", result.currency);
            DisplayMember(ref str, "poiTransactionIdentification", result.poiTransactionIdentification);
            DisplayMember(ref str, "merchantIdentification", result.merchantIdentification);
            DisplayMember(ref str, "merchantIdentificationName", result.merchantIdentificationName);
            DisplayMember(ref str, "poiIdentificationId", result.poiIdentificationId);
            DisplayMember(ref str, "maskedPAN", result.maskedPAN);
            DisplayMember(ref str, "cardDataEntryMode", result.cardDataEntryMode);
            DisplayMember(ref str, "cardBrand", result.cardBrand);
            DisplayMember(ref str, "expiryDate", result.expiryDate);
            DisplayMember(ref str, "pan", result.pan);
            DisplayMember(ref str, "invoiceNumber", result.invoiceNumber);
            DisplayMember(ref str, "acquirerShortName", result.acquirerShortName);
            DisplayMember(ref str, "gratuity", result.gratuity);
            DisplayMember(ref str, "poiReconciliationIdentification", result.poiReconciliationIdentification);
            DisplayMember(ref str, "accountType", result.accountType);
            DisplayMember(ref str, "authorisationCode", result.authorisationCode);
            DisplayMember(ref str, "authorisationIdentification", result.authorisationIdentification);
            DisplayMember(ref str, "aid", result.aid);
            DisplayMember(ref str, "additionalSaleData", result.additionalSaleData);
            DisplayMember(ref str, "tokenIdentification", result.tokenIdentification);
            DisplayMember(ref str, "requestedAmount", result.requestedAmount);
            DisplayMember(ref str, "authorisedAmount", result.authorisedAmount);
            DisplayMember(ref str, "iccRelatedData", result.iccRelatedData);

            // Empty results produce no heading and no output, as in the payment handler.
            if (str.Length > 0)
            {
                str = "\n preAuthResult:\n" + str;
            }

            ShowAllResultMembers(str);
        }

        /// <summary>
        /// Error delegate for pre-auth completion requests.
        /// </summary>
        public void HandlePreAuthCompletionError(int code, String msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        /// <summary>
        /// Completion results are shown but not stored, so a completion leaves unchanged the
        /// reference that Refund, Reversal or AuthAjustment will use next.
        /// </summary>
        public void HandlePreAuthCompletionResult(stPreAuthCompletionResult result)
        {
            String str = "";

            DisplayMember(ref str, "cashierIdentification", result.cashierIdentification);
            DisplayMember(ref str, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref str, "exchangeIdentification", result.exchangeIdentification);
            DisplayMember(ref str, "response", result.response);
            DisplayMember(ref str, "responseReason", result.responseReason);
            DisplayMember(ref str, "authRspnReason", result.authRspnReason);
            DisplayMember(ref str, "additionalResponseInformation", result.additionalResponseInformation);
            DisplayMember(ref str, "issuerReferenceData", result.issuerReferenceData);
            DisplayMember(ref str, "transactionReference", result.transactionReference);
            DisplayMember(ref str, "transactionType", result.transactionType);
            DisplayMember(ref str, "transactionDateTime", result.transactionDateTime);
            DisplayMember(ref str, "totalAmount", result.totalAmount);
            DisplayMember(ref str, "currency", result.currency);
            DisplayMember(ref str, "poiTransactionIdentification", result.poiTransactionIdentification);
            DisplayMember(ref str, "merchantIdentification", result.merchantIdentification);
            DisplayMember(ref str, "merchantIdentificationName", result.merchantIdentificationName);
            DisplayMember(ref str, "poiIdentificationId", result.poiIdentificationId);
            DisplayMember(ref str, "maskedPAN", result.maskedPAN);
            DisplayMember(ref str, "cardDataEntryMode", result.cardDataEntryMode);
            DisplayMember(ref str, "cardBrand", result.cardBrand);
            DisplayMember(ref str, "expiryDate", result.expiryDate);
            DisplayMember(ref str, "pan", result.pan);
            DisplayMember(ref str, "invoiceNumber", result.invoiceNumber);
            DisplayMember(ref str, "acquirerShortName", result.acquirerShortName);
            DisplayMember(ref str, "gratuity", result.gratuity);
            DisplayMember(ref str, "poiReconciliationIdentification", result.poiReconciliationIdentification);
            DisplayMember(ref str, "accountType", result.accountType);
            DisplayMember(ref str, "authorisationCode", result.authorisationCode);
            DisplayMember(ref str, "authorisationIdentification", result.authorisationIdentification);
            DisplayMember(ref str, "aid", result.aid);
            DisplayMember(ref str, "additionalSaleData", result.additionalSaleData);
            DisplayMember(ref str, "tokenIdentification", result.tokenIdentification);
            DisplayMember(ref str, "requestedAmount", result.requestedAmount);
            DisplayMember(ref str, "authorisedAmount", result.authorisedAmount);
            DisplayMember(ref str, "iccRelatedData", result.iccRelatedData);

            // Heading only when some field was present, so an empty nested completion from a
            // message-status reply prints nothing.
            if (str.Length > 0)
            {
                str = "\r\n preAuthCompletionResult:\r\n" + str;
            }

            ShowAllResultMembers(str);
        }

        /// <summary>
        /// Error delegate for refund requests.
        /// </summary>
        public void HandleRefundError(int code, String msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        /// <summary>
        /// Refund results use the full payment field list and are displayed only, without being
        /// stored.
        /// </summary>
        public void HandleRefundResult(stRefundResult result)
        {
            String str = "";

            DisplayMember(ref str, "cashierIdentification", result.cashierIdentification);
            DisplayMember(ref str, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref str, "exchangeIdentification", result.exchangeIdentification);
            DisplayMember(ref str, "response", result.response);
            DisplayMember(ref str, "responseReason", result.responseReason);
            DisplayMember(ref str, "authRspnReason", result.authRspnReason);
            DisplayMember(ref str, "additionalResponseInformation", result.additionalResponseInformation);
            DisplayMember(ref str, "issuerReferenceData", result.issuerReferenceData);
            DisplayMember(ref str, "transactionReference", result.transactionReference);
            DisplayMember(ref str, "transactionType", result.transactionType);
            DisplayMember(ref str, "transactionDateTime", result.transactionDateTime);
            DisplayMember(ref str, "totalAmount", result.totalAmount);
            DisplayMember(ref str, "currency", result.currency);
            DisplayMember(ref str, "poiTransactionIdentification", result.poiTransactionIdentification);
            DisplayMember(ref str, "merchantIdentification", result.merchantIdentification);
            DisplayMember(ref str, "merchantIdentificationName", result.merchantIdentificationName);
            DisplayMember(ref str, "poiIdentificationId", result.poiIdentificationId);
            DisplayMember(ref str, "maskedPAN", result.maskedPAN);
            DisplayMember(ref str, "cardDataEntryMode", result.cardDataEntryMode);
            DisplayMember(ref str, "cardBrand", result.cardBrand);
            DisplayMember(ref str, "expiryDate", result.expiryDate);
            DisplayMember(ref str, "pan", result.pan);
            DisplayMember(ref str, "invoiceNumber", result.invoiceNumber);
            DisplayMember(ref str, "acquirerShortName", result.acquirerShortName);
            DisplayMember(ref str, "gratuity", result.gratuity);
            DisplayMember(ref str, "poiReconciliationIdentification", result.poiReconciliationIdentification);
            DisplayMember(ref str, "accountType", result.accountType);
            DisplayMember(ref str, "authorisationCode", result.authorisationCode);
            DisplayMember(ref str, "authorisationIdentification", result.authorisationIdentification);
            DisplayMember(ref str, "aid", result.aid);
            DisplayMember(ref str, "additionalSaleData", result.additionalSaleData);
            DisplayMember(ref str, "tokenIdentification", result.tokenIdentification);
            DisplayMember(ref str, "requestedAmount", result.requestedAmount);
            DisplayMember(ref str, "authorisedAmount", result.authorisedAmount);
            DisplayMember(ref str, "cumulativeAmount", result.cumulativeAmount);
            DisplayMember(ref str, "cashback", result.cashback);
            DisplayMember(ref str, "iccRelatedData", result.iccRelatedData);

            // An empty refund result stays silent, because the heading depends on str being
            // non-empty.
            if (str.Length > 0)
            {
                str = "\r\n refundResult:\r\n" + str;
            }

            ShowAllResultMembers(str);
        }

        /// <summary>
        /// Error delegate for reversal requests.
        /// </summary>
        public void HandleReversalError(int code, String msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        /// <summary>
        /// Reversal results list totalAmount but none of the requested, authorised, cumulative or
        /// cashback amounts. Like refunds, they are displayed without being stored.
        /// </summary>
        public void HandleReversalResult(stReversalResult result)
        {
            String str = "";

            DisplayMember(ref str, "cashierIdentification", result.cashierIdentification);
            DisplayMember(ref str, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref str, "exchangeIdentification", result.exchangeIdentification);
            DisplayMember(ref str, "response", result.response);
            DisplayMember(ref str, "responseReason", result.responseReason);
            DisplayMember(ref str, "authRspnReason", result.authRspnReason);
            DisplayMember(ref str, "additionalResponseInformation", result.additionalResponseInformation);
            DisplayMember(ref str, "issuerReferenceData", result.issuerReferenceData);
            DisplayMember(ref str, "transactionReference", result.transactionReference);
            DisplayMember(ref str, "transactionType", result.transactionType);
            DisplayMember(ref str, "transactionDateTime", result.transactionDateTime);
            DisplayMember(ref str, "totalAmount", result.totalAmount);
            DisplayMember(ref str, "currency", result.currency);
            DisplayMember(ref str, "poiTransactionIdentification", result.poiTransactionIdentification);
            DisplayMember(ref str, "merchantIdentification", result.merchantIdentification);
            DisplayMember(ref str, "merchantIdentificationName", result.merchantIdentificationName);
            DisplayMember(ref str, "poiIdentificationId", result.poiIdentificationId);
            DisplayMember(ref str, "maskedPAN", result.maskedPAN);
            DisplayMember(ref str, "cardDataEntryMode", result.cardDataEntryMode);
            DisplayMember(ref str, "cardBrand", result.cardBrand);
            DisplayMember(ref str, "expiryDate", result.expiryDate);
            DisplayMember(ref str, "pan", result.pan);
            DisplayMember(ref str, "invoiceNumber", result.invoiceNumber);
            DisplayMember(ref str, "acquirerShortName", result.acquirerShortName);
            DisplayMember(ref str, "gratuity", result.gratuity);
            DisplayMember(ref str, "poiReconciliationIdentification", result.poiReconciliationIdentification);
            DisplayMember(ref str, "accountType", result.accountType);
            DisplayMember(ref str, "authorisationCode", result.authorisationCode);
            DisplayMember(ref str, "authorisationIdentification", result.authorisationIdentification);
            DisplayMember(ref str, "aid", result.aid);
            DisplayMember(ref str, "additionalSaleData", result.additionalSaleData);
            DisplayMember(ref str, "tokenIdentification", result.tokenIdentification);
            DisplayMember(ref str, "iccRelatedData", result.iccRelatedData);

            // An empty reversal result adds no heading and so prints nothing.
            if (str.Length > 0)
            {
                str = "\r\n reversalResult:\r\n" + str;
            }

            ShowAllResultMembers(str);
        }

        /// <summary>
        /// Error delegate for authorisation adjustment requests.
        /// </summary>
        public void HandleAuthorizationAdjustmentError(int code, String msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        /// <summary>
        /// Adjustment results include cumulativeAmount but not cashback, and they are not stored.
        /// </summary>
        public void HandleAuthorizationAdjustmentResult(stAuthorizationAdjustmentResult result)
        {
            String str = "";

            DisplayMember(ref str, "cashierIdentification", result.cashierIdentification);
            DisplayMember(ref str, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref str, "exchangeIdentification", result.exchangeIdentification);
            DisplayMember(ref str, "response", result.response);
            DisplayMember(ref str, "responseReason", result.responseReason);
            DisplayMember(ref str, "authRspnReason", result.authRspnReason);
            DisplayMember(ref str, "additionalResponseInformation", result.additionalResponseInformation);
            DisplayMember(ref str, "issuerReferenceData", result.issuerReferenceData);
            DisplayMember(ref str, "transactionReference", result.transactionReference);
            DisplayMember(ref str, "transactionType", result.transactionType);
            DisplayMember(ref str, "transactionDateTime", result.transactionDateTime);
            DisplayMember(ref str, "totalAmount", result.totalAmount);
            DisplayMember(ref str, "currency", result.currency);
            DisplayMember(ref str, "poiTransactionIdentification", result.poiTransactionIdentification);
            DisplayMember(ref str, "merchantIdentification", result.merchantIdentification);
            DisplayMember(ref str, "merchantIdentificationName", result.merchantIdentificationName);
            DisplayMember(ref str, "poiIdentificationId", result.poiIdentificationId);
            DisplayMember(ref str, "maskedPAN", result.maskedPAN);
            DisplayMember(ref str, "cardDataEntryMode", result.cardDataEntryMode);
            DisplayMember(ref str, "cardBrand", result.cardBrand);
            DisplayMember(ref str, "expiryDate", result.expiryDate);
            DisplayMember(ref str, "pan", result.pan);
            DisplayMember(ref str, "invoiceNumber", result.invoiceNumber);
            DisplayMember(ref str, "acquirerShortName", result.acquirerShortName);
            DisplayMember(ref str, "gratuity", result.gratuity);
            DisplayMember(ref str, "poiReconciliationIdentification", result.poiReconciliationIdentification);
            DisplayMember(ref str, "accountType", result.accountType);
            DisplayMember(ref str, "authorisationCode", result.authorisationCode);
            DisplayMember(ref str, "authorisationIdentification", result.authorisationIdentification);
            DisplayMember(ref str, "aid", result.aid);
            DisplayMember(ref str, "additionalSaleData", result.additionalSaleData);
            DisplayMember(ref str, "tokenIdentification", result.tokenIdentification);
            DisplayMember(ref str, "requestedAmount", result.requestedAmount);
            DisplayMember(ref str, "authorisedAmount", result.authorisedAmount);
            DisplayMember(ref str, "cumulativeAmount", result.cumulativeAmount);
            DisplayMember(ref str, "iccRelatedData", result.iccRelatedData);

            // The heading appears only for a non-empty adjustment result.
            if (str.Length > 0)
            {
                str = "\r\n authorizationAdjustmentResult:\r\n" + str;
            }

            ShowAllResultMembers(str);
        }

        /// <summary>
        /// Error delegate for card authentication requests.
        /// </summary>
        public void HandleCardAuthenticationError(int code, String msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        /// <summary>
        /// Short field list with no heading: the output starts directly with the first present
        /// field. An all-empty result shows nothing.
        /// </summary>
        public void HandleCardAuthenticationResult(stCardAuthenticationResult result)
        {
            String str = "";

            DisplayMember(ref str, "transactionReference", result.transactionReference);
            DisplayMember(ref str, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref str, "response", result.response);
            DisplayMember(ref str, "responseReason", result.responseReason);
            DisplayMember(ref str, "additionalResponseInformation", result.additionalResponseInformation);
            DisplayMember(ref str, "transactionDateTime", result.transactionDateTime);
            DisplayMember(ref str, "cashierIdentification", result.cashierIdentification);

            ShowAllResultMembers(str);
        }

        /// <summary>
        /// Error delegate for balance inquiry requests.
        /// </summary>
        public void HandleBalanceInquiryError(int code, String msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        /// <summary>
        /// Balance fields are shown without a heading; the result is not stored.
        /// </summary>
        public void HandleBalanceInquiryResult(stBalanceInquiryResult result)
        {
            String str = "";

            DisplayMember(ref str, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref str, "response", result.response);
            DisplayMember(ref str, "responseReason", result.responseReason);
            DisplayMember(ref str, "additionalResponseInformation", result.additionalResponseInformation);
            DisplayMember(ref str, "transactionDateTime", result.transactionDateTime);
            DisplayMember(ref str, "currency", result.currency);
            DisplayMember(ref str, "merchantIdentification", result.merchantIdentification);
            DisplayMember(ref str, "merchantIdentificationName", result.merchantIdentificationName);
            DisplayMember(ref str, "poiIdentificationId", result.poiIdentificationId);
            DisplayMember(ref str, "maskedPAN", result.maskedPAN);
            DisplayMember(ref str, "cardBrand", result.cardBrand);
            DisplayMember(ref str, "issuerReferenceData", result.issuerReferenceData);
            DisplayMember(ref str, "cashierIdentification", result.cashierIdentification);

            ShowAllResultMembers(str);
        }

        /// <summary>
        /// Error delegate for display requests.
        /// </summary>
        public void HandleDisplayError(int code, String msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        /// <summary>
        /// Four status fields, no heading; an all-empty result prints nothing.
        /// </summary>
        public void HandleDisplayResult(stDisplayResult result)
        {
            String str = "";

            DisplayMember(ref str, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref str, "response", result.response);
            DisplayMember(ref str, "responseReason", result.responseReason);
            DisplayMember(ref str, "additionalResponseInformation", result.additionalResponseInformation);

            ShowAllResultMembers(str);
        }

        /// <summary>
        /// Error delegate for print requests.
        /// </summary>
        public void HandlePrintError(int code, String msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        /// <summary>
        /// Same four status fields as the display handler.
        /// </summary>
        public void HandlePrintResult(stPrintResult result)
        {
            String str = "";

            DisplayMember(ref str, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref str, "response", result.response);
            DisplayMember(ref str, "responseReason", result.responseReason);
            DisplayMember(ref str, "additionalResponseInformation", result.additionalResponseInformation);

            ShowAllResultMembers(str);
        }

        /// <summary>
        /// Error delegate for message transmission requests.
        /// </summary>
        public void HandleTransmitMessageError(int code, String msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        /// <summary>
        /// Adds receivedMessage to the usual four status fields, so the reply text from the
        /// transmission appears as its own line.
        /// </summary>
        public void HandleTransmitMessageResult(stTransmissionResult result)
        {
            String str = "";

            DisplayMember(ref str, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref str, "response", result.response);
            DisplayMember(ref str, "responseReason", result.responseReason);
            DisplayMember(ref str, "additionalResponseInformation", result.additionalResponseInformation);
            DisplayMember(ref str, "receivedMessage", result.receivedMessage);

            ShowAllResultMembers(str);
        }

        /// <summary>
        /// Error delegate for abort requests.
        /// </summary>
        public void HandleAbortError(int code, String msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        /// <summary>
        /// Four status fields for the abort outcome; no heading.
        /// </summary>
        public void HandleAbortResult(stAbortResult result)
        {
            String str = "";

            DisplayMember(ref str, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref str, "response", result.response);
            DisplayMember(ref str, "responseReason", result.responseReason);
            DisplayMember(ref str, "additionalResponseInformation", result.additionalResponseInformation);

            ShowAllResultMembers(str);
        }

        /// <summary>
        /// Error delegate for message status requests.
        /// </summary>
        public void HandleMessageStatusError(int code, String msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        /// <summary>
        /// Shows the status fields, then passes each nested result to its own handler. Nested
        /// handlers with no content print nothing, but the payment and pre-auth handlers still
        /// overwrite g_PaymentResult and g_PreAuthResult. An empty nested result can therefore make
        /// a later Refund, Reversal or PreauthCompletion report that no original reference exists.
        /// </summary>
        public void HandleMessageStatusResult(stMessageStatusResult result)
        {
            String str = "";

            DisplayMember(ref str, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref str, "response", result.response);
            DisplayMember(ref str, "responseReason", result.responseReason);
            DisplayMember(ref str, "additionalResponseInformation", result.additionalResponseInformation);
            DisplayMember(ref str, "orgExchangeIdentification", result.orgExchangeIdentification);
            DisplayMember(ref str, "initiatingPartyIdentification", result.initiatingPartyIdentification);
            DisplayMember(ref str, "transactionResponse", result.transactionResponse);
            DisplayMember(ref str, "transactionResponseReason", result.transactionResponseReason);
            DisplayMember(ref str, "transactionAddInformation", result.transactionAddInformation);
            DisplayMember(ref str, "issuerReferenceData", result.issuerReferenceData);
            DisplayMember(ref str, "authRspnReason", result.authRspnReason);
            DisplayMember(ref str, "cashierIdentification", result.cashierIdentification);
            DisplayMember(ref str, "processStatus", result.processStatus);

            // The status block is shown first, so it appears above any nested results in the
            // receive box.
            ShowAllResultMembers(str);

            // Nested results follow in this order: payment, reversal, refund, pre-auth,
            // completion, adjustment. Each prints under its own heading only when it has content.
            HandlePaymentResult(result.paymentResult);
            HandleReversalResult(result.reversalResult);
            HandleRefundResult(result.refundResult);
            HandlePreAuthResult(result.preAuthResult);
            HandlePreAuthCompletionResult(result.preAuthCompletionResult);
            HandleAuthorizationAdjustmentResult(result.authAdjustmentResult);
        }

        /// <summary>
        /// Error delegate for reconciliation requests.
        /// </summary>
        public void HandleReconciliationError(int code, String msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        /// <summary>
        /// Prints the reconciliation summary, then walks three nesting levels of totals. Each level
        /// uses the count the result carries rather than the array length.
        /// </summary>
        public void HandleReconciliationResult(stReconciliationResult result)
        {
            String str = "";

            DisplayMember(ref str, "exchangeIdentification", result.exchangeIdentification);
            DisplayMember(ref str, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref str, "response", result.response);
            DisplayMember(ref str, "responseReason", result.responseReason);
            DisplayMember(ref str, "authRspnReason", result.authRspnReason);
            DisplayMember(ref str, "additionalResponseInformation", result.additionalResponseInformation);
            DisplayMember(ref str, "issuerReferenceData", result.issuerReferenceData);

            DisplayMember(ref str, "reconciliationType", result.reconciliationType);
            DisplayMember(ref str, "poiReconciliationIdentification", result.poiReconciliationIdentification);
            DisplayMember(ref str, "transactionReference", result.transactionReference);
            DisplayMember(ref str, "transactionType", result.transactionType);
            DisplayMember(ref str, "merchantIdentification", result.merchantIdentification);
            DisplayMember(ref str, "merchantIdentificationName", result.merchantIdentificationName);
            DisplayMember(ref str, "poiIdentificationId", result.poiIdentificationId);
            DisplayMember(ref str, "cashierIdentification", result.cashierIdentification);

            // poiIdentificationId is appended a second time here, so a non-empty value shows up
            // twice in the output.
            DisplayMember(ref str, "poiIdentificationId", result.poiIdentificationId);
            DisplayMember(ref str, "shiftNumber", result.shiftNumber);
            DisplayMember(ref str, "invoiceNumber", result.invoiceNumber);

            // This heading is appended unconditionally, so str is never empty and the
            // reconciliation output always reaches the box, even with zero sets.
            str += String.Format("\r\n\r\ntransTotalsSets:");
            // transTotalsSetsNum bounds the loop and indexes transTotalsSets, so it must not
            // exceed that array's length; the inner counts follow the same rule for their arrays.
            for(int i = 0; i < result.transTotalsSetsNum; i++)
            {
                DisplayMember(ref str, "brand", result.transTotalsSets[i].brand);
                DisplayMember(ref str, "acquirerIdentification", result.transTotalsSets[i].acquirerIdentification);
                DisplayMember(ref str, "poiIdentification", result.transTotalsSets[i].poiIdentification);
                DisplayMember(ref str, "saleIdentification", result.transTotalsSets[i].saleIdentification);
                DisplayMember(ref str, "shiftNumber", result.transTotalsSets[i].shiftNumber);
                // DisplayMember already puts "\r\n" before each field, so these explicit breaks
                // add blank lines between blocks.
                str += String.Format("\r\n");
                // Example: one set holding two totals, the first with one fee and no VAT, prints
                // the set fields, a blank line, then two totals blocks. The first block carries
                // one fees:amount/fees:label pair, and each block ends with a break.
                for(int j = 0; j < result.transTotalsSets[i].transTotalsNum; j++)
                {
                    DisplayMember(ref str, "transTotals:totalAmount", result.transTotalsSets[i].transTotals[j].totalAmount);
                    DisplayMember(ref str, "transTotals:totalNum", result.transTotalsSets[i].transTotals[j].totalNum);
                    str += String.Format("\r\n");
                    // Fees and VAT use their own per-entry counts, feesNum and vatNum, which are
                    // independent of each other.
                    for(int k = 0; k < result.transTotalsSets[i].transTotals[j].feesNum; k++)
                    {
                        DisplayMember(ref str, "fees:amount", result.transTotalsSets[i].transTotals[j].fees[k].amount);
                        DisplayMember(ref str, "fees:label", result.transTotalsSets[i].transTotals[j].fees[k].label);
                    }
                    for (int l = 0; l < result.transTotalsSets[i].transTotals[j].vatNum; l++)
                    {
                        DisplayMember(ref str, "valueAddedTax:amount", result.transTotalsSets[i].transTotals[j].valueAddedTax[l].amount);
                        DisplayMember(ref str, "valueAddedTax:label", result.transTotalsSets[i].transTotals[j].valueAddedTax[l].label);
                    }
                    str += String.Format("\r\n");
                }
            }

            ShowAllResultMembers(str);
        }

        /// <summary>
        /// Error delegate for NFC tag requests.
        /// </summary>
        public void HandleNFCTagError(int code, String msg)
        {
            ShowErrorResultMembers(code, msg);
        }
        /// <summary>
        /// Four status fields for the tag operation; no heading.
        /// </summary>
        public void HandleNFCTagResult(stNFCTagResult result)
        {
            String str = "";

            DisplayMember(ref str, "recipientPartyIdentification", result.recipientPartyIdentification);
            DisplayMember(ref str, "response", result.response);
            DisplayMember(ref str, "responseReason", result.responseReason);
            DisplayMember(ref str, "additionalResponseInformation", result.additionalResponseInformation);

            ShowAllResultMembers(str);
        }

        /// <summary>
        /// Stores and shows a terminal event notification. The text starts with "EventToNotify\r",
        /// so the first field still gets a "\r\n" separator from DisplayMember and lands on the
        /// next line.
        /// </summary>
        public void HandleEventToNotifyResult(stEventToNotifyParam result)
        {
            string strLog = "EventToNotify\r";

            // Stored before display, so the field reflects the latest event even when the UI
            // update is queued.
            g_EventToNotifyResult = result;

            DisplayMember(ref strLog, "EventToNotify2Code", result.EventToNotify2Code);
            DisplayMember(ref strLog, "eventTime", result.eventTime);
            DisplayMember(ref strLog, "exchangeIdentification", result.exchangeIdentification);

            // BeginInvoke queues the append without blocking the notifying thread, unlike the
            // Invoke inside ShowAllResultMembers. The queued call then runs on the UI thread,
            // where it appends directly.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateUIHandler(ShowAllResultMembers), new object[] { strLog });
                return;
            }

            richTextBoxRecv.AppendText(strLog + System.Environment.NewLine);
            richTextBoxRecv.ScrollToCaret();
        }

        /// <summary>
        /// Receives discovered terminals, logs them to the console, rebuilds deviceInfoList and
        /// shows a numbered listing. count is passed by reference but is only read here, and it
        /// bounds all three loops, so it must not exceed discoverTerminalInfos.Length.
        /// </summary>
        public void onFuncCallbackDiscoverDeviceInfo(DiscoveredTerminalInfo[] discoverTerminalInfos, ref int count)
        {
            string strLog;

            for (int i = 0; i < count; i++)
            {
                System.Console.WriteLine("sn: " + discoverTerminalInfos[i].sn + ", address: " + discoverTerminalInfos[i].address);
            }

            strLog = "";
            // j numbers the listed entries from 0 and moves in step with i.
            int j = 0;

            // Layout for count 1: "Size=1\r\n0." followed by "\r\nsn:…", "\r\naddress:…" and so
            // on, then "\r\n". The index sits alone on its line because DisplayMember puts a break
            // before each field.
            strLog = String.Format("Size={0}\r\n", count);
            // Cleared before refilling, so the list mirrors only the latest callback instead of
            // accumulating results across scans.
            this.deviceInfoList.Clear();
            for (int i = 0; i < count; i++)
            {
                // Only commtype, sn, model, address and aliasName are copied; the parameter field
                // is shown in the listing but not kept.
                DeviceInfo deviceInfo = new DeviceInfo();
                deviceInfo.CommType = discoverTerminalInfos[i].commtype;
                deviceInfo.SN = discoverTerminalInfos[i].sn;
                deviceInfo.Model = discoverTerminalInfos[i].model;
                deviceInfo.Address = discoverTerminalInfos[i].address;
                deviceInfo.AliasName = discoverTerminalInfos[i].aliasName;
                this.deviceInfoList.Add(deviceInfo);
            }
            for (int i = 0; i < count; i++)
            {
                strLog += String.Format("{0}.", j);
                DisplayMember(ref strLog, "sn", discoverTerminalInfos[i].sn);
                DisplayMember(ref strLog, "address", discoverTerminalInfos[i].address);
                DisplayMember(ref strLog, "model", discoverTerminalInfos[i].model);
                DisplayMember(ref strLog, "parameter", discoverTerminalInfos[i].parameter);

                if (strLog.Length > 0)
                {
                    strLog += "\r\n";
                }
                j++;
            }

            // On a callback thread the text is appended through BeginInvoke without clearing the
            // box. Only the UI-thread path below clears first, so repeated background callbacks
            // accumulate listings one after another.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateUIHandler(ShowAllResultMembers), new object[] { strLog });
                return;
            }

            this.richTextBoxRecv.Clear();
            richTextBoxRecv.AppendText(strLog + System.Environment.NewLine);
            richTextBoxRecv.ScrollToCaret();
        }

        /// <summary>
        /// Receives the terminal service list, logs each entry to the console, rebuilds
        /// terminalServiceList from all count entries and shows a numbered listing. count must not
        /// exceed terminalServiceInfo.Length.
        /// </summary>
        public void onFuncCallbackTerminalServiceInfo(TerminalServiceInfo[] terminalServiceInfo, ref int count)
        {
            string strLog;

            for (int i = 0; i < count; i++)
            {
                System.Console.WriteLine("sn: " + terminalServiceInfo[i].sn + ", serviceType: " + terminalServiceInfo[i].serviceType + ", serviceId: " + terminalServiceInfo[i].serviceId);
            }

            strLog = "";

            strLog = String.Format("Size={0}\r\n", count);
            // Cleared first, so the list reflects only this callback; later SN and service checks
            // in ButtonDefautSN_Click search this data.
            this.terminalServiceList.Clear();
            for (int i = 0; i < count; i++)
            {
                TerminalService terminalService = new TerminalService();
                terminalService.SN= terminalServiceInfo[i].sn;
                terminalService.ServiceId = terminalServiceInfo[i].serviceId;
                terminalService.ServiceType = terminalServiceInfo[i].serviceType;
                terminalService.PackageName = terminalServiceInfo[i].packageName;
                terminalService.ServiceName = terminalServiceInfo[i].serviceName;
                terminalService.ServiceTypeName = terminalServiceInfo[i].serviceTypeName;
                this.terminalServiceList.Add(terminalService);
            }
            // The display counter is separate from i so it can cap the listing below.
            int j = 0;
            for (int i = 0; i < count; i++)
            {
                // The loop stops once j exceeds 100, so at most 101 entries (numbered 0 to 100)
                // are listed, while terminalServiceList keeps every entry. With count 150, entries
                // 101 to 149 are stored but not shown.
                if (j > 100)
                {
                    break;
                }
                strLog += String.Format("{0}.", j);
                DisplayMember(ref strLog, "sn", terminalServiceInfo[i].sn);
                DisplayMember(ref strLog, "serviceId", terminalServiceInfo[i].serviceId);
                DisplayMember(ref strLog, "serviceType", terminalServiceInfo[i].serviceType);

                if (strLog.Length > 0)
                {
                    strLog += "\r\n";
                }
                j++;
            }

            // Same threading split as the discovery callback: the queued path appends without
            // clearing, and only the UI-thread path clears the box first.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateUIHandler(ShowAllResultMembers), new object[] { strLog });
                return;
            }

            this.richTextBoxRecv.Clear();
            richTextBoxRecv.AppendText(strLog + System.Environment.NewLine);
            richTextBoxRecv.ScrollToCaret();
        }
        /*******************************************************************************************/
        //Payment
        /*******************************************************************************************/
        private void ButtonPayment_Click(object sender, EventArgs e)
        {
            // Full-featured payment that fills nearly every optional request field with fixed
            // sample data, then starts the exchange with HandlePaymentResult and
            // HandlePaymentError as its callbacks.
            String transactionReference = "";

            // Post-increment: with m_nTranId at 7 this request uses "00000007" and the field
            // becomes 8 for the next transaction.
            transactionReference = String.Format("{0:d8}", m_nTranId++);

            // Both boxes are cleared before the new request, so the receive box shows this
            // exchange's output plus any notifications that arrive meanwhile.
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();

            String strLog = "";
            // The send box gets a hand-written summary assembled separately from the setters
            // below, so changing a setter's value does not change what is echoed.
            strLog = "\r\ntotalAmount:2.99\r\n"
                                     + "transactionReference:";
            strLog += transactionReference;
            strLog += "\r\n"
                                     + "currency:USD\r\n"
                                     + "gratuity:10\r\n"
                                     + "transactionType:CRDP\r\n"
                                     + "orgTransactionReference:\r\n"
                                     + "orgTransactionDateTime:\r\n"
                                     + "reversalReason:Customer Payment";

            ShowAllMembers(richTextBoxSend, strLog);

            // Ten slots, of which only the first two are filled, and 2 is the count passed with
            // the array. The slots are written in place without constructing each element, which
            // works only because the element type is a value type.
            DetailedAmount[] valueAddedTax = new DetailedAmount[10];
            int valueAddedTaxCounter = 2;
            for (int i = 0; i < valueAddedTaxCounter; i++)
            {
                // Slot i gets amount and label i+1, so the two entries read "1" and "2".
                valueAddedTax[i].amount = String.Format("{0}", i + 1);
                valueAddedTax[i].label = String.Format("{0}", i + 1);
            }

            // Fees follow the same pattern: two filled slots out of ten, with values "1" and "2".
            DetailedAmount[] fees = new DetailedAmount[10];
            int feesCounter = 2;
            for (int i = 0; i < feesCounter; i++)
            {
                fees[i].amount = String.Format("{0}", i + 1);
                fees[i].label = String.Format("{0}", i + 1);
            }

		// Two receipt entries share format, language, width and line count. Only entry 0 gets a
		// destination, set after the loop, so entry 1 keeps the default for that field.
		int receiptCounter = 2;
            MsgDisplayCapabilities[] receiptConstruct = new MsgDisplayCapabilities[10];
            for (int i = 0; i < receiptCounter; i++)
            {
                receiptConstruct[i].availableFormat = "HTML";
                receiptConstruct[i].availableLanguage = "EN";
                receiptConstruct[i].lineWidth = 200;
                receiptConstruct[i].numberOfLines = 4;
            }
            receiptConstruct[0].destination = "CRCP";

            // Three sale items go to addSaleItem as a List. Quantity is i+1, giving 1, 2 and 3,
            // and the other fields are the same for each item.
            int merchandiseItemsCounter = 3;
            List<RetailerSaleItem> merchandiseItems = new List<RetailerSaleItem>();
            merchandiseItems.Clear();
            for (int i = 0; i < merchandiseItemsCounter; i++)
            {
                RetailerSaleItem retailerSaleItem = new RetailerSaleItem();
                retailerSaleItem.productCode = "1234567890";
                retailerSaleItem.unitOfMeasure = "KILO";
                retailerSaleItem.productQuantity = String.Format("{0}", i + 1);
                retailerSaleItem.unitPrice = "10.00";
                retailerSaleItem.productAmount = "11.00";
                retailerSaleItem.productDescription = "description1";
                retailerSaleItem.taxType = "type1";
                retailerSaleItem.valueAddedTax = "1.00";
                merchandiseItems.Add(retailerSaleItem);
            }

		//2020 New API
            RetailerSaleItem[] addSaleItems = new RetailerSaleItem[10];
            for (int i = 0; i < merchandiseItemsCounter; i++)
            {
                addSaleItems[i].productCode = "1234567890";
                addSaleItems[i].unitOfMeasure = "KILO";
                addSaleItems[i].productQuantity = String.Format("{0}", i + 1);
                addSaleItems[i].unitPrice = "10.00";
                addSaleItems[i].productAmount = "11.00";
                addSaleItems[i].productDescription = "description1";
                addSaleItems[i].taxType = "type1";
                addSaleItems[i].valueAddedTax = "1.00";
            }

            //2020 New API
            mobilePhoneNumber[] mobilePhone = new mobilePhoneNumber[10];
            // Two of ten slots are filled. The loop writes a placeholder into both, and the two
            // assignments after it give each entry its own value.
            int mobilePhoneNumberCounter = 2;
            for (int i = 0; i < mobilePhoneNumberCounter; i++)
            {
                mobilePhone[i].phoneNo = "1234567890";
            }

            mobilePhone[0].phoneNo = "13600136000";
            mobilePhone[1].phoneNo = "13800138000";

            // The request is configured completely before startAsyncExchange; no setter is called
            // after the exchange starts.
            CPayment cPayment = new CPayment();

            cPayment.cashierIdentification("CASHIER001");
            cPayment.runInBackground(true);

            // Each array setter receives the array together with the counter used to fill it, so
            // the two must stay in step if the sample counts change.
            cPayment.valueAddedTax(valueAddedTax, valueAddedTaxCounter);
            cPayment.fees(fees, feesCounter);

            cPayment.additionalSaleData("Additional Data");
            cPayment.additionalSaleData1("Additional Data1");
            cPayment.additionalSaleData2("Additional Data2");

            cPayment.cardBrand("VISA");
            cPayment.cardDataEntryMode("MANU"); //ICC­MAGSTRIPE­OR­CONT­MANU
            cPayment.forceOnlineFlag(true);
            cPayment.partialApproval(true);

            cPayment.receiptConstruct(receiptConstruct, receiptCounter);

		//2020 New API
            cPayment.mobilePhone(mobilePhone, mobilePhoneNumberCounter);

            cPayment.emailAddress("test@qq.com");
            cPayment.merchantIdentification("000000000000001");
            cPayment.merchantIdentificationName("Test Merchant");
            cPayment.poiIdentificationId("00000001");
            cPayment.tokenIdentification("token123");
            cPayment.requiredESignFlag(true);
            cPayment.transactionReference(transactionReference);
            cPayment.transactionType(TransactionType.CRDP);
            cPayment.requestedAmount("2.99");
            cPayment.totalAmount("2.99");
            cPayment.gratuity("1.00");
            cPayment.addSaleItem(merchandiseItems);

            //2020 New API
            cPayment.cashback("1.00");
            cPayment.currency(ISO4217ActiveCurrency.USD);
            cPayment.accountType(CardAccountType3Code.SAVING);
            cPayment.maskedPAN("411111******1111");
            cPayment.expiryDate("280517");
            cPayment.pan("4111111111111111");
            cPayment.postCode("123456");

            cPayment.addressLine("Test Address");
            cPayment.cvv2("123");
            cPayment.track1("Track1 Data");
            cPayment.track2("Track2 Data");
            cPayment.track3("Track3 Data");
            cPayment.orgAuthorisationCode("009547");
            cPayment.orgAuthorisationIdentification("45845585");
            cPayment.orgIssuerReferenceData("260622164153");
            cPayment.orgPoiIdentificationId("");
            cPayment.orgPoiTransactionIdentification("000038");
            cPayment.orgTransactionDateTime("May 25, 2026 12:29:36 AM");
            cPayment.orgTransactionReference("1779683373379");
            cPayment.orgExchangeIdentification("");
            cPayment.isFullReversal(true);
            cPayment.reversalReason("Customer Payment");
            cPayment.reversedAmount("2.99");
            cPayment.amountQualifier("Actual");
            cPayment.cumulativeAmount("2.99");
            cPayment.invoiceNumber("INV20260507001");
            cPayment.merchantCategoryCode("541134");
            cPayment.additionalService("");
            cPayment.accountReference("");
            cPayment.reconciliationType("ASYN");
            cPayment.acquirerIdentification("testAcquirerIdentification");
            cPayment.poiReconciliationIdentification("00001");
            cPayment.attendanceContext(AttendanceContextCode.ATTENDED);     //Default Value ATTENDED

            // A new holder per click replaces the previous one in the field, and its delegates are
            // bound to this form's handler methods.
            PaymentCallBacks = new ST_Payment_Callback_Func();
            PaymentCallBacks.onError = new Func_onPaymentError(HandlePaymentError);
            PaymentCallBacks.onResult = new Func_onPaymentResult(HandlePaymentResult);

            // Starts the exchange. Outcomes are delivered through the holder's onResult or onError
            // delegate, and those handlers marshal their UI updates themselves.
            cPayment.startAsyncExchange(PaymentCallBacks);

            // Called after the start. The shared buffer is what Abort and MessageStatus later read
            // as the original exchange id.
            cPayment.exchangeIdentification(m_szCurExchangeId);
        }

        /*******************************************************************************************/
        //PreAuth
        /*******************************************************************************************/
        private void ButtonPreAuth_Click(object sender, EventArgs e)
        {
            // Pre-auth with transaction type RESA and manually entered card data. Its result,
            // stored by HandlePreAuthResult, is what PreauthCompletion requires.
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();

            String transactionReference = "";

            // Uses the current counter value and advances it, as every transaction handler does.
            transactionReference = String.Format("{0:d8}", m_nTranId++);
            String strLog = "";
            strLog = "\r\ntotalAmount:0.99\r\n"
                                     + "transactionReference:";
            strLog += transactionReference;
            strLog += "\r\n"
                                     + "currency:USD\r\n"
                                     + "gratuity:10\r\n"
                                     + "transactionType:RESA\r\n"
                                     + "orgTransactionReference:\r\n"
                                     + "orgTransactionDateTime:\r\n"
                                     + "reversalReason:Customer PreAuth";

            ShowAllMembers(richTextBoxSend, strLog);

            // Two VAT entries, both "11". The fees below get labels only, so their amount keeps
            // the element's default value.
            DetailedAmount[] valueAddedTax = new DetailedAmount[10];
            int valueAddedTaxCounter = 2;
            for (int i = 0; i < valueAddedTaxCounter; i++)
            {
                valueAddedTax[i].amount = "11";
                valueAddedTax[i].label = "11";
            }

            DetailedAmount[] fees = new DetailedAmount[10];
            int feesCounter = 2;
            for (int i = 0; i < feesCounter; i++)
            {
                fees[i].label = "12";
            }

            // Both receipt entries get the same NOCRCP destination, unlike the payment, which sets
            // a destination only on entry 0.
            MsgDisplayCapabilities[] receiptConstruct = new MsgDisplayCapabilities[10];
            int receiptCounter = 2;
            for (int i = 0; i < receiptCounter; i++)
            {
                receiptConstruct[i].availableFormat = "HTML";
                receiptConstruct[i].destination = "NOCRCP";
                receiptConstruct[i].availableLanguage = "EN";
                receiptConstruct[i].lineWidth = 200;
                receiptConstruct[i].numberOfLines = 4;
            }

            RetailerSaleItem[] merchandiseItems = new RetailerSaleItem[10];
            int merchandiseItemsCounter = 2;
            for (int i = 0; i < merchandiseItemsCounter; i++)
            {
                merchandiseItems[i].productCode = "1234567890";
                merchandiseItems[i].unitOfMeasure = "KILO";
                merchandiseItems[i].productQuantity = "1";
                merchandiseItems[i].unitPrice = "10.00";
                merchandiseItems[i].productAmount = "11.00";
                merchandiseItems[i].productDescription = "description1";
                merchandiseItems[i].taxType = "type1";
                merchandiseItems[i].valueAddedTax = "1.00";
            }

            //2020 New API
            mobilePhoneNumber[] mobilePhone = new mobilePhoneNumber[10];
            // Two phone slots filled with the same value; the array and count go to no setter in
            // this method.
            int mobilePhoneNumberCounter = 2;
            for (int i = 0; i < mobilePhoneNumberCounter; i++)
            {
                mobilePhone[i].phoneNo = "13800138000";
            }

            // The request mirrors the payment setup with pre-auth values: amount 0.99, gratuity
            // "10" and RESA as the transaction type.
            CPreAuth cPreAuth = new CPreAuth();
            cPreAuth.totalAmount("0.99");
            cPreAuth.transactionReference(transactionReference);
            cPreAuth.currency(ISO4217ActiveCurrency.USD);
            cPreAuth.gratuity("10");
            cPreAuth.transactionType(TransactionType.RESA);
            cPreAuth.orgTransactionReference("");
            cPreAuth.orgTransactionDateTime("");
            cPreAuth.reversalReason("Customer PreAuth");
            cPreAuth.additionalService("");
            cPreAuth.accountType(CardAccountType3Code.SAVING);
            cPreAuth.cashierIdentification("1234567890");

            //2020 New API
            cPreAuth.cashback("0.00");
            cPreAuth.merchantCategoryCode("5411");
            cPreAuth.merchantIdentification("000000000000001");
            cPreAuth.merchantIdentificationName("Test Merchant");
            cPreAuth.poiIdentificationId("00000001");
            cPreAuth.cashierIdentification("CASHIER001");

            //ADD FIELDS
            cPreAuth.pan("6225123456789012");
            cPreAuth.maskedPAN("622512******9012");
            cPreAuth.expiryDate("2912");
            cPreAuth.cvv2("123");
            cPreAuth.accountType(CardAccountType3Code.CREDIT);
            cPreAuth.track1("%B6225123456789012^TEST/USER^2912120123456789?");
            cPreAuth.track2("6225123456789012=2912120123456789?");
            cPreAuth.track3("2343554564");
            cPreAuth.emailAddress("test@example.com");
            cPreAuth.postCode("100000");
            cPreAuth.addressLine("No.1 Test Street");
            cPreAuth.forceOnlineFlag(false);
            cPreAuth.partialApproval(false);
            cPreAuth.requiredESignFlag(true);
            cPreAuth.tokenIdentification("514635454645457");
            cPreAuth.additionalSaleData("Additional Info");
            cPreAuth.additionalSaleData1("Additional Data 1");
            cPreAuth.additionalSaleData2("Additional Data 2");
            cPreAuth.cardBrand("UNIONPAY");
            cPreAuth.cardDataEntryMode("MANU"); //ICC­MAGSTRIPE­OR­CONT­MANU
            cPreAuth.merchantCategoryCode("541134");

            // The pre-auth delegates route results to HandlePreAuthResult, which stores them for
            // the dependent transactions.
            PreAuthCallBacks = new ST_PreAuth_Callback_Func();
            PreAuthCallBacks.onError = new Func_onPreAuthError(HandlePreAuthError);
            PreAuthCallBacks.onResult = new Func_onPreAuthResult(HandlePreAuthResult);

            // Started only after every field, including the card and contact data, has been set.
            cPreAuth.startAsyncExchange(PreAuthCallBacks);

            cPreAuth.exchangeIdentification(m_szCurExchangeId);
        }

        /*******************************************************************************************/
        //PreAuthCompletion
        /*******************************************************************************************/
        private void ButtonPreauthCompletion_Click(object sender, EventArgs e)
        {
            // Completes the stored pre-auth. Without a stored pre-auth reference it shows a
            // message and returns before anything is sent, although the counter has already
            // advanced at that point.
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();

            String transactionReference = "";

            transactionReference = String.Format("{0:d8}", m_nTranId++);

            String orgTransactionReference = "";
            String orgTransactionDateTime = "";
            // A null transactionReference is how this form tells that no pre-auth result has been
            // stored yet.
            if (g_PreAuthResult.transactionReference != null)
            {
                // The original reference and time both come from the same stored pre-auth, so they
                // stay consistent with each other.
                orgTransactionReference = g_PreAuthResult.transactionReference;
                orgTransactionDateTime = g_PreAuthResult.transactionDateTime;
            }
            else
            {
                MessageBox.Show("There is no previous original transaction Reference. ");
                return;
            }

            String strLog = "";
            strLog = "\r\ntotalAmount:0.99\r\n"
                                     + "transactionReference:";
            strLog += transactionReference;
            strLog += "\r\n"
                                     + "currency:USD\r\n"
                                     + "gratuity:10\r\n"
                                     + "transactionType:RESA\r\n"
                                     + "orgTransactionReference:";
            strLog += g_PreAuthResult.issuerReferenceData;
            strLog += "\r\norgTransactionDateTime:";
            strLog += g_PreAuthResult.transactionDateTime;
            strLog += "\r\n"
                                     + "reversalReason:Customer PreAuthCompletion";

            ShowAllMembers(richTextBoxSend, strLog);

            // The completion request carries the stored pre-auth's reference and time as its
            // original transaction, with the same amount, currency and gratuity the pre-auth used.
            CPreAuthCompletion cPreAuthCompletion = new CPreAuthCompletion();
            cPreAuthCompletion.totalAmount("0.99");
            cPreAuthCompletion.transactionReference(transactionReference);
            cPreAuthCompletion.currency(ISO4217ActiveCurrency.USD);
            cPreAuthCompletion.gratuity("10");
            cPreAuthCompletion.transactionType(TransactionType.RESA);
            cPreAuthCompletion.orgTransactionReference(orgTransactionReference);
            cPreAuthCompletion.orgTransactionDateTime(orgTransactionDateTime);
            cPreAuthCompletion.reversalReason("Customer PreAuthCompletion");
            cPreAuthCompletion.additionalService("");
            cPreAuthCompletion.accountType(CardAccountType3Code.SAVING);
            cPreAuthCompletion.cashierIdentification("1234567890");

            PreAuthCompletionCallBacks = new ST_PreAuthCompletion_Callback_Func();
            PreAuthCompletionCallBacks.onError = new Func_onPreAuthCompletionError(HandlePreAuthCompletionError);
            PreAuthCompletionCallBacks.onResult = new Func_onPreAuthCompletionResult(HandlePreAuthCompletionResult);

            // Completion results are displayed but not stored; see HandlePreAuthCompletionResult.
            cPreAuthCompletion.startAsyncExchange(PreAuthCompletionCallBacks);

            cPreAuthCompletion.exchangeIdentification(m_szCurExchangeId);
        }

        /*******************************************************************************************/
        //Refund
        /*******************************************************************************************/
        private void ButtonRefund_Click(object sender, EventArgs e)
        {
            // Refunds against the last payment, or the last pre-auth when no payment reference is
            // stored; with neither, a message box is shown and no request is sent.
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();

            String transactionReference = "";

            // The counter advances even when the method returns early for lack of an original
            // reference.
            transactionReference = String.Format("{0:d8}", m_nTranId++);

            String orgTransactionReference = "";
            String orgTransactionDateTime = "";
            // The payment takes precedence: after both a payment and a pre-auth have produced
            // results, the refund references the payment.
            if (g_PaymentResult.transactionReference != null)
            {
                orgTransactionReference = g_PaymentResult.transactionReference;
                orgTransactionDateTime = g_PaymentResult.transactionDateTime;
            }
            else if (g_PreAuthResult.transactionReference != null)
            {
                orgTransactionReference = g_PreAuthResult.transactionReference;
                orgTransactionDateTime = g_PreAuthResult.transactionDateTime;
            }
            else
            {
                MessageBox.Show("There is no previous original transaction Reference. ");
                return;
            }

            String strLog = "";
            strLog = "\r\ntotalAmount:0.09\r\n"
                                     + "transactionReference:";
            strLog += transactionReference;
            strLog += "\r\n"
                                     + "currency:USD\r\n"
                                     + "gratuity:10\r\n"
                                     + "transactionType:RFND\r\n"
                                     + "orgTransactionReference:";
            strLog += g_PaymentResult.issuerReferenceData;
            strLog += "\r\norgTransactionDateTime:";
            strLog += g_PaymentResult.transactionDateTime;
            strLog += "\r\n"
                                     + "reversalReason:Customer Refund";

            ShowAllMembers(richTextBoxSend, strLog);

            // Refund of 0.09 typed RFND. The original reference and time chosen above go into the
            // org fields.
            CRefund cRefund = new CRefund();
            cRefund.totalAmount("0.09");
            cRefund.transactionReference(transactionReference);
            cRefund.currency(ISO4217ActiveCurrency.USD);
            cRefund.gratuity("10");
            cRefund.transactionType(TransactionType.RFND);
            cRefund.orgTransactionReference(orgTransactionReference);
            cRefund.orgTransactionDateTime(orgTransactionDateTime);
            // additionalSaleData carries a small JSON object as a string, with its quotes escaped
            // for C#.
            cRefund.additionalSaleData("{\"batchNumber\":\"000001\", \"issuerName\":\"TEST BANK PLC\"}");
            cRefund.reversalReason("Customer Refund");

            RefundCallBacks = new ST_Refund_Callback_Func();
            RefundCallBacks.onError = new Func_onRefundError(HandleRefundError);
            RefundCallBacks.onResult = new Func_onRefundResult(HandleRefundResult);

            // Refund outcomes go to HandleRefundResult, which does not store them, so repeated
            // refunds keep pointing at the same original payment.
            cRefund.startAsyncExchange(RefundCallBacks);

            cRefund.exchangeIdentification(m_szCurExchangeId);
        }

        /*******************************************************************************************/
        //Reversal
        /*******************************************************************************************/
        private void ButtonReversal_Click(object sender, EventArgs e)
        {
            // Reverses the last payment, falling back to the last pre-auth, with the same
            // precedence and early return as Refund.
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();

            String transactionReference = "";

            transactionReference = String.Format("{0:d8}", m_nTranId++);

            String orgTransactionReference = "";
            String orgTransactionDateTime = "";
            // Same selection as Refund: the payment reference wins, then the pre-auth reference,
            // else a message box and return.
            if (g_PaymentResult.transactionReference != null)
            {
                orgTransactionReference = g_PaymentResult.transactionReference;
                orgTransactionDateTime = g_PaymentResult.transactionDateTime;
            }
            else if (g_PreAuthResult.transactionReference != null)
            {
                orgTransactionReference = g_PreAuthResult.transactionReference;
                orgTransactionDateTime = g_PreAuthResult.transactionDateTime;
            }
            else
            {
                MessageBox.Show("There is no previous original transaction Reference. ");
                return;
            }

            String strLog = "";
            strLog = "\r\ntransactionReference:";
            strLog += transactionReference;
            strLog += "\r\n"
                                     + "orgTransactionReference:";
            strLog += g_PaymentResult.issuerReferenceData;
            strLog += "\r\norgTransactionDateTime:";
            strLog += g_PaymentResult.transactionDateTime;
            strLog += "\r\n"
                                     + "reversalReason:Customer Cancel";

            ShowAllMembers(richTextBoxSend, strLog);

            // The reversal carries no amount; it identifies the original only by reference and
            // time, plus a reason.
            CReversal cReversal = new CReversal();
            cReversal.transactionReference(transactionReference);
            cReversal.orgTransactionReference(orgTransactionReference);
            cReversal.orgTransactionDateTime(orgTransactionDateTime);
            cReversal.additionalSaleData("{\"batchNumber\":\"000001\", \"issuerName\":\"TEST BANK PLC\"}");
            cReversal.reversalReason("Customer Cancel");

            // A manager password is attached to the reversal request before the callbacks are set.
            cReversal.acquireManagerPwd("123456");
            ReversalCallBacks = new ST_Reversal_Callback_Func();

            ReversalCallBacks.onError = new Func_onReversalError(HandleReversalError);
            ReversalCallBacks.onResult = new Func_onReversalResult(HandleReversalResult);

            cReversal.startAsyncExchange(ReversalCallBacks);

            cReversal.exchangeIdentification(m_szCurExchangeId);
        }

        /// <summary>
        /// Adjusts an authorisation with totalAmount 0.99 and requestedAmount 0.88. It references
        /// the same original chosen as in Refund, payment first, then pre-auth.
        /// </summary>
        private void ButtonAuthAjustment_Click(object sender, EventArgs e)
        {
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();

            String transactionReference = "";
            transactionReference = String.Format("{0:d8}", m_nTranId++);

            String orgTransactionReference = "";
            String orgTransactionDateTime = "";
            // With both a payment and a pre-auth stored, the adjustment targets the payment.
            if (g_PaymentResult.transactionReference != null)
            {
                orgTransactionReference = g_PaymentResult.transactionReference;
                orgTransactionDateTime = g_PaymentResult.transactionDateTime;
            }
            else if (g_PreAuthResult.transactionReference != null)
            {
                orgTransactionReference = g_PreAuthResult.transactionReference;
                orgTransactionDateTime = g_PreAuthResult.transactionDateTime;
            }
            else
            {
                MessageBox.Show("There is no previous original transaction Reference. ");
                return;
            }

            String strLog = "";
            strLog = "\r\ntotalAmount:0.99\r\n"
                                     + "transactionReference:";
            strLog += transactionReference;
            strLog += "\r\n"
                                     + "currency:USD\r\n"
                                     + "gratuity:10\r\n"
                                     + "orgTransactionReference:";
            strLog += g_PreAuthResult.issuerReferenceData;
            strLog += "\r\norgTransactionDateTime:";
            strLog += g_PreAuthResult.transactionDateTime;
            strLog += "\r\n"
                                     + "reversalReason:Customer AuthorizationAdjustment";

            ShowAllMembers(richTextBoxSend, strLog);

            // Transaction type CRDP is sent here, not the RESA used by the pre-auth flow.
            CAuthorizationAdjustment cAuthorizationAdjustment = new CAuthorizationAdjustment();
            cAuthorizationAdjustment.totalAmount("0.99");
            cAuthorizationAdjustment.requestedAmount("0.88");
            cAuthorizationAdjustment.transactionReference(transactionReference);
            cAuthorizationAdjustment.currency(ISO4217ActiveCurrency.USD);
            cAuthorizationAdjustment.gratuity("10");
            cAuthorizationAdjustment.accountType(CardAccountType3Code.SAVING);
            cAuthorizationAdjustment.transactionType(TransactionType.CRDP);
            cAuthorizationAdjustment.orgTransactionReference(orgTransactionReference);
            cAuthorizationAdjustment.orgTransactionDateTime(orgTransactionDateTime);
            cAuthorizationAdjustment.additionalSaleData("{\"batchNumber\":\"000001\", \"issuerName\":\"TEST BANK PLC\"}");
            cAuthorizationAdjustment.reversalReason("Customer AuthorizationAdjustment");

            AuthorizationAdjustmentCallBacks = new ST_AuthorizationAdjustment_Callback_Func();
            AuthorizationAdjustmentCallBacks.onError = new Func_onAuthorizationAdjustmentError(HandleAuthorizationAdjustmentError);
            AuthorizationAdjustmentCallBacks.onResult = new Func_onAuthorizationAdjustmentResult(HandleAuthorizationAdjustmentResult);

            cAuthorizationAdjustment.startAsyncExchange(AuthorizationAdjustmentCallBacks);

            cAuthorizationAdjustment.exchangeIdentification(m_szCurExchangeId);
        }

        /// <summary>
        /// Card authentication sends only a reference, a cashier id and additional sale data; the
        /// result handler prints a short field list without a heading.
        /// </summary>
        private void ButtonCardHoldAuth_Click(object sender, EventArgs e)
        {
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();
            String transactionReference = "";
            // Advances the shared counter like every transaction.
            transactionReference = String.Format("{0:d8}", m_nTranId++);

            String strLog = "";
            strLog = "\r\ntransactionReference:";
            strLog += transactionReference;
            strLog += "\r\n"
                                     + "cashierIdentification:00000003";
            ShowAllMembers(richTextBoxSend, strLog);


            CCardAuthentication cCardAuthentication = new CCardAuthentication();
            cCardAuthentication.transactionReference(transactionReference);
            cCardAuthentication.cashierIdentification("1234567890");
            cCardAuthentication.additionalSaleData("{\"batchNumber\":\"000001\", \"issuerName\":\"TEST BANK PLC\"}");

            CardAuthenticationCallBacks = new ST_CardAuthentication_Callback_Func();
            CardAuthenticationCallBacks.onError = new Func_onCardAuthenticationError(HandleCardAuthenticationError);
            CardAuthenticationCallBacks.onResult = new Func_onCardAuthenticationResult(HandleCardAuthenticationResult);

            cCardAuthentication.startAsyncExchange(CardAuthenticationCallBacks);

            cCardAuthentication.exchangeIdentification(m_szCurExchangeId);
        }

        /// <summary>
        /// Sends a text message to a fixed destination address, with 60 as both the maximum
        /// transmission and maximum waiting time. The reply text appears as receivedMessage in
        /// HandleTransmitMessageResult.
        /// </summary>
        private void ButtonTransmitMessage_Click(object sender, EventArgs e)
        {
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();
            String transactionReference = "";
            transactionReference = String.Format("{0:d8}", m_nTranId++);

            String strLog = "";
            strLog = "\r\ntransactionReference:";
            strLog += transactionReference;
            strLog += "\r\n"
                    + "destinationAddress:192.168.34.56";
            strLog += "\r\n"
                    + "messageToSend:Hello CallanexNPT";
            strLog += "\r\n"
                    + "maximumTransmissionTime:60";
            strLog += "\r\n"
                    + "maximumWaitingTime:60";
            ShowAllMembers(richTextBoxSend, strLog);

            // destinationAddress, message and both time limits are set before the exchange starts.
            CTransmission cTransmission = new CTransmission();
            cTransmission.destinationAddress("192.168.34.56");
            cTransmission.maximumTransmissionTime(60);
            cTransmission.messageToSend("Hello CallanexNPT");
            cTransmission.maximumWaitingTime(60);

            TransmissionCallBacks = new ST_Transmission_Callback_Func();
            TransmissionCallBacks.onError = new Func_onTransmissionError(HandleTransmitMessageError);
            TransmissionCallBacks.onResult = new Func_onTransmissionResult(HandleTransmitMessageResult);

            cTransmission.startAsyncExchange(TransmissionCallBacks);

            cTransmission.exchangeIdentification(m_szCurExchangeId);
        }

        /// <summary>
        /// Prints a receipt: combineCommands builds an ESC command byte stream, BytesToHexString
        /// turns it into hex text, and the request carries that text as escCommand.
        /// </summary>
        private void ButtonPrint_Click(object sender, EventArgs e)
        {
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();
            String transactionReference = "";
            transactionReference = String.Format("{0:d8}", m_nTranId++);
            String strLog = "";
            strLog += "\r\nPrint:\r\n"
                    + "ESC\r\nPrint the content of an ESC command";

            ShowAllMembers(richTextBoxSend, strLog);
            // Receipt details come from g_PaymentResult, so printing before any payment result
            // yields only the header and closing lines.
            String escCommand = BytesToHexString(combineCommands());

            CPrint cPrint = new CPrint();
            cPrint.escCommand(escCommand);

            PrintCallBacks = new ST_Print_Callback_Func();
            PrintCallBacks.onError = new Func_onPrintError(HandlePrintError);
            PrintCallBacks.onResult = new Func_onPrintResult(HandlePrintResult);

            cPrint.startAsyncExchange(PrintCallBacks);

            cPrint.exchangeIdentification(m_szCurExchangeId);
        }

        /*******************************************************************************************/
        //Display
        /*******************************************************************************************/
        private void ButtonDisplay_Click(object sender, EventArgs e)
        {
            // Shows a shopping-cart message on the terminal. The request carries one format, one
            // JSON content string, a destination and a minimum display time.
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();
            String transactionReference = "";
            transactionReference = String.Format("{0:d8}", m_nTranId++);

            String strLog = "";
            strLog += "\r\nDisplay:SREF\r\n{\"refId\":\"shoppingCart\",\"data\":{\"received\":\"$1.00\",\"discount\":\"$2.00\",\"change\":\"$0.00\",\"actualHarvest\":\"$1.00\",\"details\":[{\"number\":\"1\",\"name\":\"Strawberry Cheese Cake\",\"price\":\"$1.00\",\"qty\":\"1\",\"subTotal\":\"$1.00\"}]}}";
            strLog += "\r\nMDSP";
            strLog += "\r\n30";

            ShowAllMembers(richTextBoxSend, strLog);

            // Three identical action messages built as a List, each with responseRequiredFlag set.
            int actionMessageParamCounter = 3;
            List<ActionMessageParam> actionMessageParams = new List<ActionMessageParam>();
            actionMessageParams.Clear();
            for (int i = 0; i < actionMessageParamCounter; i++)
            {
                ActionMessageParam actionMessageParam = new ActionMessageParam();
                actionMessageParam.format = "SREF";
                actionMessageParam.messageDestination = "MDSP";
                actionMessageParam.minimumDisplayTime = "30";
                actionMessageParam.responseRequiredFlag = true;
                actionMessageParam.messageContent = "{\"refId\":\"shoppingCart\",\"data\":{\"received\":\"$1.00\",\"discount\":\"$2.00\",\"change\":\"$0.00\",\"actualHarvest\":\"$1.00\",\"details\":[{\"number\":\"1\",\"name\":\"Strawberry Cheese Cake\",\"price\":\"$1.00\",\"qty\":\"1\",\"subTotal\":\"$1.00\"},{\"number\":\"2\",\"name\":\"Chocoloate Mousse Cake\",\"price\":\"$1.00\",\"qty\":\"1\",\"subTotal\":\"$1.00\"}]}}";
                actionMessageParams.Add(actionMessageParam);
            }

            // The same three messages in a five-slot array, written in place; slots 3 and 4 keep
            // default values.
            ActionMessageParam[] actionMessageParamsArray = new ActionMessageParam[5];   
            for (int i = 0; i < actionMessageParamCounter; i++)
            {
                actionMessageParamsArray[i].format = "SREF";
                actionMessageParamsArray[i].messageDestination = "MDSP";
                actionMessageParamsArray[i].minimumDisplayTime = "30";
                actionMessageParamsArray[i].responseRequiredFlag = true;
                actionMessageParamsArray[i].messageContent = "{\"refId\":\"shoppingCart\",\"data\":{\"received\":\"$1.00\",\"discount\":\"$2.00\",\"change\":\"$0.00\",\"actualHarvest\":\"$1.00\",\"details\":[{\"number\":\"1\",\"name\":\"Strawberry Cheese Cake\",\"price\":\"$1.00\",\"qty\":\"1\",\"subTotal\":\"$1.00\"},{\"number\":\"2\",\"name\":\"Chocoloate Mousse Cake\",\"price\":\"$1.00\",\"qty\":\"1\",\"subTotal\":\"$1.00\"}]}}";
            }

            CDisplay cDisplay = new CDisplay();
            // Format SREF with JSON content that holds a refId and a data object with totals and a
            // details array; destination MDSP and minimum display time "30" are set as strings.
            cDisplay.format("SREF");
            cDisplay.messageContent("{\"refId\":\"shoppingCart\",\"data\":{\"received\":\"$1.00\",\"discount\":\"$2.00\",\"change\":\"$0.00\",\"actualHarvest\":\"$1.00\",\"details\":[{\"number\":\"1\",\"name\":\"Strawberry Cheese Cake\",\"price\":\"$1.00\",\"qty\":\"1\",\"subTotal\":\"$1.00\"},{\"number\":\"2\",\"name\":\"Chocoloate Mousse Cake\",\"price\":\"$1.00\",\"qty\":\"1\",\"subTotal\":\"$1.00\"}]}}");
            cDisplay.messageDestination("MDSP");
            cDisplay.minimumDisplayTime("30");

            DisplayCallBacks = new ST_Display_Callback_Func();
            DisplayCallBacks.onError = new Func_onDisplayError(HandleDisplayError);
            DisplayCallBacks.onResult = new Func_onDisplayResult(HandleDisplayResult);

            cDisplay.startAsyncExchange(DisplayCallBacks);

            cDisplay.exchangeIdentification(m_szCurExchangeId);
        }


        /// <summary>
        /// Aborts the exchange whose id is currently in m_szCurExchangeId. The builder starts
        /// empty, so an abort before any other request sends an empty original id.
        /// </summary>
        private void ButtonAbort_Click(object sender, EventArgs e)
        {
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();
            String transactionReference = "";
            transactionReference = String.Format("{0:d8}", m_nTranId++);

            String strLog = "";
            strLog = "\r\n\r\ntransactionReference:";
            strLog += transactionReference;
            strLog += "\r\n"
                                    + "reversalReason:Customer Abort";
            ShowAllMembers(richTextBoxSend, strLog);

            CAbort cAbort = new CAbort();
            String orgExchangeIdentification = "";
            // Read before this abort's own exchangeIdentification call, so the id names the
            // previous exchange, not the abort itself.
            orgExchangeIdentification = m_szCurExchangeId.ToString();
            cAbort.orgExchangeIdentification(orgExchangeIdentification);
            cAbort.abortReason("Customer Abort");
            AbortCallBacks = new ST_Abort_Callback_Func();
            AbortCallBacks.onError = new Func_onAbortError(HandleAbortError);
            AbortCallBacks.onResult = new Func_onAbortResult(HandleAbortResult);

            cAbort.startAsyncExchange(AbortCallBacks);

            // After this call the buffer is handed to the abort request, so a second abort in a
            // row may no longer refer to the earlier transaction.
            cAbort.exchangeIdentification(m_szCurExchangeId);
        }

        /// <summary>
        /// Balance inquiry in USD on a savings account; the result is shown without a heading and
        /// is not stored.
        /// </summary>
        private void ButtonBalanceInquiry_Click(object sender, EventArgs e)
        {
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();
            String transactionReference = "";
            transactionReference = String.Format("{0:d8}", m_nTranId++);

            String strLog = "";
            strLog = "\r\ntransactionReference:";
            strLog += transactionReference;
            strLog += "\r\n"
                                    + "reversalReason:Customer BalanceInquiry";
            ShowAllMembers(richTextBoxSend, strLog);

            // The transaction reference goes into the request; merchant id and name are added
            // after the core fields.
            CBalanceInquiry cBalanceInquiry = new CBalanceInquiry();
            cBalanceInquiry.transactionReference(transactionReference);
            cBalanceInquiry.currency(ISO4217ActiveCurrency.USD);
            cBalanceInquiry.accountType(CardAccountType3Code.SAVING);
            cBalanceInquiry.cashierIdentification("1234567890");
            cBalanceInquiry.additionalSaleData("{\"batchNumber\":\"000001\", \"issuerName\":\"TEST BANK PLC\"}");

            //ADD FIELDS
            cBalanceInquiry.merchantIdentification("000000000000001");
            cBalanceInquiry.merchantIdentificationName(" Burger Bliss");

            BalanceInquiryCallBacks = new ST_BalanceInquiry_Callback_Func();
            BalanceInquiryCallBacks.onError = new Func_onBalanceInquiryError(HandleBalanceInquiryError);
            BalanceInquiryCallBacks.onResult = new Func_onBalanceInquiryResult(HandleBalanceInquiryResult);

            cBalanceInquiry.startAsyncExchange(BalanceInquiryCallBacks);

            cBalanceInquiry.exchangeIdentification(m_szCurExchangeId);
        }

        /// <summary>
        /// Queries the status of the previous exchange, named by the buffer text read before this
        /// request's own exchangeIdentification call. receiptReprintFlag is set, and the reply's
        /// nested results are passed to their own handlers.
        /// </summary>
        private void ButtonMessageStatus_Click(object sender, EventArgs e)
        {
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();
            String transactionReference = "";
            transactionReference = String.Format("{0:d8}", m_nTranId++);

            String strLog = "";
            strLog = "\r\ntransactionReference:";
            strLog += transactionReference;
            strLog += "\r\n"
                                    + "reversalReason:Customer MessageStatus";
            ShowAllMembers(richTextBoxSend, strLog);

            CMessageStatus cMessageStatus = new CMessageStatus();
            String orgExchangeIdentification = "";
            // Captured before the buffer is handed to this request at the end of the method.
            orgExchangeIdentification = m_szCurExchangeId.ToString();
            cMessageStatus.transactionReference(transactionReference);
            cMessageStatus.initiatingPartyIdentification("00000003");
            cMessageStatus.orgExchangeIdentification(orgExchangeIdentification);
            // The reprint flag goes with the request; the reply may carry nested results, which
            // overwrite the stored payment and pre-auth results.
            cMessageStatus.receiptReprintFlag(true);
            cMessageStatus.additionalSaleData("{\"batchNumber\":\"000001\", \"issuerName\":\"TEST BANK PLC\"}");

            MessageStatusCallBacks = new ST_MessageStatus_Callback_Func();
            MessageStatusCallBacks.onError = new Func_onMessageStatusError(HandleMessageStatusError);
            MessageStatusCallBacks.onResult = new Func_onMessageStatusResult(HandleMessageStatusResult);

            cMessageStatus.startAsyncExchange(MessageStatusCallBacks);

            cMessageStatus.exchangeIdentification(m_szCurExchangeId);
        }

        /// <summary>
        /// Calls DLLProgram.DeleteRememberParameter directly, with no confirmation and no output in
        /// either box.
        /// </summary>
        private void ButtonRemoveDevice_Click(object sender, EventArgs e)
        {
            DLLProgram.DeleteRememberParameter();
        }

        /// <summary>
        /// Requests reconciliation. The reply's totals are printed by HandleReconciliationResult,
        /// whose output always reaches the box.
        /// </summary>
        private void ButtonReconciliation_Click(object sender, EventArgs e)
        {
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();
            String transactionReference = "";
            transactionReference = String.Format("{0:d8}", m_nTranId++);

            String strLog = "";
            strLog = "\r\ntransactionReference:";
            strLog += transactionReference;
            strLog += "\r\n"
                                    + "reversalReason:Customer MessageStatus";
            ShowAllMembers(richTextBoxSend, strLog);

            // Reference, acquirer, reconciliation id, merchant and terminal id are set with sample
            // values; reconciliationType is left empty.
            CReconciliation cReconciliation = new CReconciliation();
            cReconciliation.transactionReference(transactionReference);
            cReconciliation.reconciliationType("");     //2020 - FINL or ASYN (default value)
            cReconciliation.acquirerIdentification("testAcquirerIdentification");
            cReconciliation.poiReconciliationIdentification("00001");
            cReconciliation.merchantIdentification("000000000000001");
            cReconciliation.merchantIdentificationName("test merchantname");
            cReconciliation.poiIdentificationId("00000001");
            cReconciliation.additionalSaleData("{\"batchNumber\":\"000001\", \"issuerName\":\"TEST BANK PLC\"}");

            ReconciliationCallBacks = new ST_Reconciliation_Callback_Func();
            ReconciliationCallBacks.onError = new Func_onReconciliationError(HandleReconciliationError);
            ReconciliationCallBacks.onResult = new Func_onReconciliationResult(HandleReconciliationResult);

            cReconciliation.startAsyncExchange(ReconciliationCallBacks);

            cReconciliation.exchangeIdentification(m_szCurExchangeId);
        }
        /// <summary>
        /// Sends an NFC tag request with message content, a maximum waiting time of 0 and a detect
        /// count of 1. The echoed summary lists only the reference and a reason.
        /// </summary>
        private void ButtonNfcTag_Click(object sender, EventArgs e)
        {
            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();
            String transactionReference = "";
            transactionReference = String.Format("{0:d8}", m_nTranId++);

            String strLog = "";
            strLog = "\r\ntransactionReference:";
            strLog += transactionReference;
            strLog += "\r\n"
                                    + "reversalReason:Customer NFCTag";
            ShowAllMembers(richTextBoxSend, strLog);

            CNFCTag cNFCTag = new CNFCTag();
            cNFCTag.maximumWaitingTime(0);
            cNFCTag.messageContent("https://www.apple.com/");
            cNFCTag.detectCount(1);
            NFCTagCallBacks = new ST_NFCTag_Callback_Func();
            NFCTagCallBacks.onError = new Func_onNFCTagError(HandleNFCTagError);
            NFCTagCallBacks.onResult = new Func_onNFCTagResult(HandleNFCTagResult);

            cNFCTag.startAsyncExchange(NFCTagCallBacks);

            cNFCTag.exchangeIdentification(m_szCurExchangeId);
        }

        /// <summary>
        /// Turns bytes into uppercase hex, two characters per byte, so {0x0A, 0xFF} becomes "0AFF".
        /// Null or empty input gives an empty string, which is also what combineCommands' failure
        /// path leads to.
        /// </summary>
        private static string BytesToHexString(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return string.Empty;
            }
            // Capacity is exactly two characters per byte, so the builder never grows.
            StringBuilder stringBuilder = new StringBuilder(bytes.Length * 2);
            foreach (byte num in bytes)
            {
                stringBuilder.AppendFormat("{0:X2}", num);
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Encodes text with the GBK code page and appends it at the stream's current position.
        /// iOffset is an index into the encoded bytes, not into the stream. combineCommands keeps
        /// it at 0; a non-zero value with the full length as count would overrun the byte array,
        /// and Write would throw.
        /// </summary>
        public void WriteStringToStream(ref System.IO.MemoryStream outputStream, ref int iOffset, string strText)
        {
            byte[] bytesToWrite = System.Text.Encoding.GetEncoding("GBK").GetBytes(strText);
            outputStream.Write(bytesToWrite, iOffset, bytesToWrite.Length);
        }

        /// <summary>
        /// Builds the receipt as one byte stream. It writes a reset and a font command, a header,
        /// payment details when a payment with a non-empty reference is stored, closing lines, and
        /// a paper-feed command twice. The command arrays come from EscCommand and are written
        /// unchanged.
        /// </summary>
        public byte[] combineCommands()
        {
            System.IO.MemoryStream outputStream = new System.IO.MemoryStream();
            EscCommand escCmd = new EscCommand();
            // Shared offset for every Write. It is never changed, so each array is written from
            // its first byte.
            Int32 iOffset = 0;
            try
            {
                // Reset is written first, so the font command and text that follow start from the
                // printer's initial state.
                outputStream.Write(escCmd.RESET, iOffset, escCmd.RESET.Length);
                String text = "";
                outputStream.Write(escCmd.FONT_A_MIN, iOffset, escCmd.FONT_A_MIN.Length);
                text = "------------------------------\n";
                WriteStringToStream(ref outputStream, ref iOffset, text);
                text = "MERCHANT COPY\n";
                WriteStringToStream(ref outputStream, ref iOffset, text);
                text = "------------------------------\n";
                WriteStringToStream(ref outputStream, ref iOffset, text);
                // Without a stored payment the receipt holds only the header and closing lines; a
                // null and an empty reference both skip the details.
                if (g_PaymentResult.transactionReference != null && g_PaymentResult.transactionReference.Length > 0)
                {
                    text = "MNAME:" + g_PaymentResult.merchantIdentificationName + "\n";
                    WriteStringToStream(ref outputStream, ref iOffset, text);
                    text = "TERMINAL ID:" + g_PaymentResult.poiIdentificationId + "\n";
                    WriteStringToStream(ref outputStream, ref iOffset, text);
                    text = "------------------------------\n";
                    WriteStringToStream(ref outputStream, ref iOffset, text);
                    text = "PAN:" + g_PaymentResult.maskedPAN + "\n";
                    WriteStringToStream(ref outputStream, ref iOffset, text);
                    text = "card Brand:" + g_PaymentResult.cardBrand + "\n";
                    WriteStringToStream(ref outputStream, ref iOffset, text);
                    text = "Trans Type: Payment\n";
                    WriteStringToStream(ref outputStream, ref iOffset, text);
                    text = "SALE\n";
                    WriteStringToStream(ref outputStream, ref iOffset, text);
                    text = "recipient Id:" + g_PaymentResult.recipientPartyIdentification + "\n";
                    WriteStringToStream(ref outputStream, ref iOffset, text);
                    text = "Issuer NO:" + g_PaymentResult.issuerReferenceData + "\n";
                    WriteStringToStream(ref outputStream, ref iOffset, text);
                    text = "cashier Id:" + g_PaymentResult.cashierIdentification + "\n";
                    WriteStringToStream(ref outputStream, ref iOffset, text);
                    text = "poiIdentificationId:" + g_PaymentResult.poiIdentificationId + "\n";
                    WriteStringToStream(ref outputStream, ref iOffset, text);
                    // Receipt labels and fields are paired as written here, so the label text does
                    // not always match the field name.
                    text = "Batch NO:" + g_PaymentResult.poiTransactionIdentification + "\n";
                    WriteStringToStream(ref outputStream, ref iOffset, text);
                    text = "Trace no:" + g_PaymentResult.transactionReference + "\n";
                    WriteStringToStream(ref outputStream, ref iOffset, text);
                    text = "------------------------------\n";
                    WriteStringToStream(ref outputStream, ref iOffset, text);
                    text = "TOTAL AMOUNT:" + g_PaymentResult.totalAmount + "\n";
                    WriteStringToStream(ref outputStream, ref iOffset, text);
                }
                text = "Please take you goods.\n";
                WriteStringToStream(ref outputStream, ref iOffset, text);
                text = "Thanks for your patronage!\n";
                WriteStringToStream(ref outputStream, ref iOffset, text);
                // The feed command is written twice in a row, after the closing lines.
                outputStream.Write(escCmd.PAPER_THROW_S, iOffset, escCmd.PAPER_THROW_S.Length);
                outputStream.Write(escCmd.PAPER_THROW_S, iOffset, escCmd.PAPER_THROW_S.Length);
                return outputStream.ToArray();
            }
            catch (System.IO.IOException)
            {
                // An IOException yields an empty array, which BytesToHexString turns into an empty
                // escCommand for the print request.
                return new byte[0];
            }

        }


        /// <summary>
        /// Starts discovery; found terminals arrive at onFuncCallbackDiscoverDeviceInfo, which
        /// replaces deviceInfoList each time. The holder stays in a field so its delegate remains
        /// referenced after this handler returns.
        /// </summary>
        private void ButtonStartDiscover_Click(object sender, EventArgs e)
        {
            this.DiscoverDeviceInfoCallBacks = new ST_DiscoverDeviceInfo_Callback_Func();
            this.DiscoverDeviceInfoCallBacks.onDiscoverDeviceInfo = new Func_Callback_DiscoverDeviceInfo(onFuncCallbackDiscoverDeviceInfo);
            this.RetailerSettingManager.startDiscoverServices(this.DiscoverDeviceInfoCallBacks);
        }

        /// <summary>
        /// Stops discovery through the same manager instance that started it.
        /// </summary>
        private void ButtonStopDiscover_Click(object sender, EventArgs e)
        {
            this.RetailerSettingManager.stopDiscoverServices();
        }

        /// <summary>
        /// Requests the service list; entries arrive at onFuncCallbackTerminalServiceInfo, which
        /// rebuilds terminalServiceList for the SN and service pickers.
        /// </summary>
        private void ButtonShowAllService_Click(object sender, EventArgs e)
        {
            this.TerminalServiceInfoCallBacks = new ST_TerminalServiceInfo_Callback_Func();
            this.TerminalServiceInfoCallBacks.onTerminalServiceInfo = new Func_Callback_TerminalServiceInfo(onFuncCallbackTerminalServiceInfo);
            this.RetailerSettingManager.showAllService(this.TerminalServiceInfoCallBacks);
        }
        /// <summary>
        /// Payment routed to a chosen SN and service id. The picker gets the discovered SNs, the
        /// known services and the service type "Purchase". Cancelling returns before the counter or
        /// either box is touched, because both are updated only after OK.
        /// </summary>
        private void ButtonServicePayment_Click(object sender, EventArgs e)
        {
            // SN choices come from the latest discovery; an empty deviceInfoList gives the dialog
            // no SNs.
            List<String> snList = new List<string>();
            for (int i = 0; i < this.deviceInfoList.Count; i++)
            {
                snList.Add(this.deviceInfoList[i].SN);
            }

            FormSetSNServiceId formSetSNServiceId = new FormSetSNServiceId();
            // The dialog receives the form's list object itself, not a copy.
            formSetSNServiceId.terminalServiceList = this.terminalServiceList;
            formSetSNServiceId.setSNList(snList);
            formSetSNServiceId.setServiceType("Purchase");
            if (formSetSNServiceId.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            String transactionReference = "";

            transactionReference = String.Format("{0:d8}", m_nTranId++);

            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();

            String strLog = "";
            strLog = "\r\ntotalAmount:2.99\r\n"
                                     + "transactionReference:";
            strLog += transactionReference;
            strLog += "\r\n"
                                     + "currency:USD\r\n"
                                     + "gratuity:10\r\n"
                                     + "transactionType:CRDP\r\n"
                                     + "orgTransactionReference:\r\n"
                                     + "orgTransactionDateTime:\r\n"
                                     + "reversalReason:Customer Payment";

            ShowAllMembers(richTextBoxSend, strLog);

            CPayment cPayment = new CPayment();

            // Argument order is service id first, then SN; the rest of the request is a reduced
            // set of payment fields.
            cPayment.serviceDestination(formSetSNServiceId.strServiceId, formSetSNServiceId.strSN);


            cPayment.totalAmount("2.99");
            cPayment.transactionReference(transactionReference);
            cPayment.currency(ISO4217ActiveCurrency.USD);
            cPayment.gratuity("1.00");
            cPayment.transactionType(TransactionType.CRDP);
            cPayment.orgTransactionReference("");
            cPayment.orgTransactionDateTime("");
            cPayment.reversalReason("Customer Payment");
            cPayment.additionalService("");
            cPayment.accountType(CardAccountType3Code.SAVING);
            cPayment.cashierIdentification("1234567890");
            cPayment.cashback("0.00");

            PaymentCallBacks = new ST_Payment_Callback_Func();
            PaymentCallBacks.onError = new Func_onPaymentError(HandlePaymentError);
            PaymentCallBacks.onResult = new Func_onPaymentResult(HandlePaymentResult);

            cPayment.startAsyncExchange(PaymentCallBacks);

            cPayment.exchangeIdentification(m_szCurExchangeId);
        }

        /// <summary>
        /// Payment sent to an address chosen in FormSetAddress. serviceDestination is first reset
        /// with empty values, and terminalOnLan is called only when both IP and port are non-empty;
        /// otherwise no address is set on this request.
        /// </summary>
        private void ButtonAddressPayment_Click(object sender, EventArgs e)
        {
            FormSetAddress formSetAddress = new FormSetAddress();
            formSetAddress.setAddrList(this.deviceInfoList);
            if (formSetAddress.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            String transactionReference = "";

            transactionReference = String.Format("{0:d8}", m_nTranId++);

            richTextBoxSend.Clear();
            richTextBoxRecv.Clear();

            String strLog = "";
            strLog = "\r\ntotalAmount:2.99\r\n"
                                     + "transactionReference:";
            strLog += transactionReference;
            strLog += "\r\n"
                                     + "currency:USD\r\n"
                                     + "gratuity:10\r\n"
                                     + "transactionType:CRDP\r\n"
                                     + "orgTransactionReference:\r\n"
                                     + "orgTransactionDateTime:\r\n"
                                     + "reversalReason:Customer Payment";

            ShowAllMembers(richTextBoxSend, strLog);

            CPayment cPayment = new CPayment();

            cPayment.serviceDestination("", "");
            // Both parts are required: an IP without a port, or a port without an IP, skips
            // terminalOnLan.
            if (formSetAddress.strIp.Length > 0 && formSetAddress.strPort.Length > 0)
            {
                cPayment.terminalOnLan(formSetAddress.strIp, formSetAddress.strPort);
            }


            cPayment.totalAmount("2.99");
            cPayment.transactionReference(transactionReference);
            cPayment.currency(ISO4217ActiveCurrency.USD);
            cPayment.gratuity("1.00");
            cPayment.transactionType(TransactionType.CRDP);
            cPayment.orgTransactionReference("");
            cPayment.orgTransactionDateTime("");
            cPayment.reversalReason("Customer Payment");
            cPayment.additionalService("");
            cPayment.accountType(CardAccountType3Code.SAVING);
            cPayment.cashierIdentification("1234567890");
            cPayment.cashback("0.00");

            PaymentCallBacks = new ST_Payment_Callback_Func();
            PaymentCallBacks.onError = new Func_onPaymentError(HandlePaymentError);
            PaymentCallBacks.onResult = new Func_onPaymentResult(HandlePaymentResult);

            cPayment.startAsyncExchange(PaymentCallBacks);

            cPayment.exchangeIdentification(m_szCurExchangeId);
        }

        /// <summary>
        /// Sets a global destination from the chosen SN, with an optional service id, after
        /// checking it against terminalServiceList. Cancelling the dialog returns without changes.
        /// </summary>
        private void ButtonDefautSN_Click(object sender, EventArgs e)
        {
            List<String> snList = new List<string>();
            for (int i = 0; i < this.deviceInfoList.Count; i++)
            {
                snList.Add(this.deviceInfoList[i].SN);
            }

            FormSetSNServiceId formSetSNServiceId = new FormSetSNServiceId();
            formSetSNServiceId.terminalServiceList = this.terminalServiceList;
            formSetSNServiceId.setSNList(snList);
            if (formSetSNServiceId.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Case table: an empty SN with a service id reports "The SN is empty."; both empty
            // reports the second message; an SN with a service id needs a matching pair; an SN
            // alone needs a matching SN.
            if (formSetSNServiceId.strSN.Length <= 0 && formSetSNServiceId.strServiceId.Length > 0)
            {
                MessageBox.Show("The SN is empty.");
                return;
            }
            if (formSetSNServiceId.strSN.Length <= 0 && formSetSNServiceId.strServiceId.Length <= 0)
            {
                MessageBox.Show("Both SN and ServiceId is empty.");
                return;
            }
            // The search runs over terminalServiceList, so it fails until ShowAllService has
            // filled the list. Example: with SN "A" holding service "1", choosing "A" and "2"
            // finds no pair and shows the message, while "A" alone matches and calls
            // terminal("A").
            bool hit = false;
            for (int i = 0; i < this.terminalServiceList.Count; i++)
            {
                if (formSetSNServiceId.strSN.Length > 0 && formSetSNServiceId.strServiceId.Length > 0)
                {
                    if (formSetSNServiceId.strSN == this.terminalServiceList[i].SN
                    && formSetSNServiceId.strServiceId == this.terminalServiceList[i].ServiceId
                    )
                    {
                        hit = true;
                        // A pair match sets a global service destination, and break stops at the
                        // first matching entry.
                        this.RetailerSettingManager.serviceDestination(formSetSNServiceId.strServiceId, formSetSNServiceId.strSN);
                        break;
                    }
                }
                else if (formSetSNServiceId.strSN.Length > 0 && formSetSNServiceId.strServiceId.Length <= 0)
                {
                    if (formSetSNServiceId.strSN == this.terminalServiceList[i].SN)
                    {
                        hit = true;
                        // An SN-only match sets the default terminal by SN instead of a service
                        // destination.
                        this.RetailerSettingManager.terminal(formSetSNServiceId.strSN);
                        break;
                    }
                }
            }
            // One message covers both failed cases, the pair search and the SN-only search.
            if (!hit)
            {
                MessageBox.Show("This SN does not have this service id.");
                return;
            }
        }

        /// <summary>
        /// Sets the default LAN terminal from the dialog. Unlike the address payment, it passes the
        /// IP and port even when they are empty.
        /// </summary>
        private void ButtonDefaultAddress_Click(object sender, EventArgs e)
        {
            FormSetAddress formSetAddress = new FormSetAddress();
            formSetAddress.setAddrList(this.deviceInfoList);
            if (formSetAddress.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            this.RetailerSettingManager.terminalOnLan(formSetAddress.strIp, formSetAddress.strPort);
        }        

        private void ButtonSetPreferSN_Click(object sender, EventArgs e)
        {
        }        

        /// <summary>
        /// Edits the device access list. The dialog gets the discovered SNs and the manager's
        /// current list; after OK the kept entries are sent with addDeviceAcessList and the removed
        /// ones with delDeviceAcessList.
        /// </summary>
        private void ButtonWhiteList_Click(object sender, EventArgs e)
        {
            List<String> snList = new List<string>();
            for (int i = 0; i < this.deviceInfoList.Count; i++)
            {
                snList.Add(this.deviceInfoList[i].SN);
            }

            FormWhiteList formWhiteList = new FormWhiteList();
            formWhiteList.setSNList(snList);

            // The current access list is fetched from the manager each time, so the dialog starts
            // from the manager's state rather than from whiteSnList.
            List<WhiteDeviceInfo> whiteDeviceInfoList = this.RetailerSettingManager.getDeviceAcessList();
            formWhiteList.setWhiteList(whiteDeviceInfoList);
            if (formWhiteList.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Stores the dialog's list object itself, not a copy.
            this.whiteSnList = formWhiteList.WhiteList;

            // Fixed 100-slot arrays: index i is written for every entry, so the kept and deleted
            // lists must each hold at most 100 entries. Only sn is copied; other fields keep their
            // defaults.
            WhiteDeviceInfo[] whiteDeviceInfos = new WhiteDeviceInfo[100];
            for(int i=0; i<formWhiteList.WhiteList.Count; i++)
            {
                whiteDeviceInfos[i].sn = formWhiteList.WhiteList[i].sn;
            }
            // The count passed is the list size, not 100, so only the filled slots are described
            // by it. Additions are sent before deletions.
            this.RetailerSettingManager.addDeviceAcessList(whiteDeviceInfos, formWhiteList.WhiteList.Count);

            WhiteDeviceInfo[] delWhiteDeviceInfos = new WhiteDeviceInfo[100];
            for (int i = 0; i < formWhiteList.delWhiteSnList.Count; i++)
            {
                delWhiteDeviceInfos[i].sn = formWhiteList.delWhiteSnList[i].sn;
            }
            this.RetailerSettingManager.delDeviceAcessList(delWhiteDeviceInfos, formWhiteList.delWhiteSnList.Count);
        }
        #region clear setting option / clear white list
        /// <summary>
        /// Clears the setting options and then the white-list option through DLLProgram, with no
        /// confirmation and no output.
        /// </summary>
        private void ButtonClearSettingOption_Click(object sender, EventArgs e)
        {
            DLLProgram.ClearSettingOption();
            DLLProgram.ClearWhiteListOption();
        }
        #endregion
        /// <summary>
        /// Applies the strategy string chosen in the dialog; cancelling leaves the current strategy
        /// untouched.
        /// </summary>
        private void ButtonChooseRememberStrategy_Click(object sender, EventArgs e)
        {
            FormChooseRememberStrategy formChooseRememberStrategy = new FormChooseRememberStrategy();
            if (DialogResult.OK != formChooseRememberStrategy.ShowDialog())
            {
                return;
            }
            this.RetailerSettingManager.chooseRememberStrategy(formChooseRememberStrategy.strRememberStrategy);
        }

        /// <summary>
        /// Enables a connection method chosen in the dialog; cancelling changes nothing.
        /// </summary>
        private void ButtonSetConnectionMethod_Click(object sender, EventArgs e)
        {
            FormChooseConnectionMethod formChooseConnectionMethod = new FormChooseConnectionMethod();
            if (DialogResult.OK != formChooseConnectionMethod.ShowDialog())
            {
                return;
            }
            // Convert.ToInt32 throws FormatException on non-numeric text and returns 0 for null.
            int value = Convert.ToInt32(formChooseConnectionMethod.strConnectionMethod);
            // The cast accepts any int, so a value that is not one of ConnectionMethod's members
            // is passed on unchanged.
            this.RetailerSettingManager.enableConnectMethod((ConnectionMethod)value);
        }
    }
}
