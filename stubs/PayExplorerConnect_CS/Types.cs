// Stand-in for the payment terminal SDK: its value types, enums, delegates and callback sets, with
// exactly the members that the cashier program uses.
using System;

namespace PayExplorerConnect_CS
{
    public enum TransactionType { CRDP, RESA, RFND }
    public enum ISO4217ActiveCurrency { USD }
    public enum CardAccountType3Code { SAVING, CREDIT }
    public enum AttendanceContextCode { ATTENDED }
    public enum ConnectionMethod { LAN = 1 }

    public struct DetailedAmount { public String amount, label; }
    public struct mobilePhoneNumber { public String phoneNo; }
    public struct WhiteDeviceInfo { public String sn; }

    public struct MsgDisplayCapabilities
    {
        public String availableFormat, availableLanguage, destination;
        public int lineWidth, numberOfLines;
    }

    public struct RetailerSaleItem
    {
        public String productCode, unitOfMeasure, productQuantity, unitPrice, productAmount, productDescription, taxType, valueAddedTax;
    }

    public struct ActionMessageParam
    {
        public String format, messageDestination, minimumDisplayTime, messageContent;
        public bool responseRequiredFlag;
    }

    public struct DiscoveredTerminalInfo { public String sn, address, model, parameter, commtype, aliasName; }

    public struct TerminalServiceInfo { public String sn, serviceId, serviceType, packageName, serviceName, serviceTypeName; }

    public struct stEventToNotifyParam { public String EventToNotify2Code, eventTime, exchangeIdentification; }

    public struct stPaymentResult
    {
        public String cashierIdentification, recipientPartyIdentification, exchangeIdentification, response, responseReason,
            authRspnReason, additionalResponseInformation, issuerReferenceData, transactionReference, transactionType,
            transactionDateTime, totalAmount, currency, poiTransactionIdentification, merchantIdentification,
            merchantIdentificationName, poiIdentificationId, maskedPAN, cardDataEntryMode, cardBrand, expiryDate, pan,
            invoiceNumber, acquirerShortName, gratuity, poiReconciliationIdentification, accountType, authorisationCode,
            authorisationIdentification, aid, additionalSaleData, tokenIdentification, requestedAmount, authorisedAmount,
            cumulativeAmount, cashback, iccRelatedData;
    }

    public struct stPreAuthResult
    {
        public String cashierIdentification, recipientPartyIdentification, exchangeIdentification, response, responseReason,
            authRspnReason, additionalResponseInformation, issuerReferenceData, transactionReference, transactionType,
            transactionDateTime, totalAmount, currency, poiTransactionIdentification, merchantIdentification,
            merchantIdentificationName, poiIdentificationId, maskedPAN, cardDataEntryMode, cardBrand, expiryDate, pan,
            invoiceNumber, acquirerShortName, gratuity, poiReconciliationIdentification, accountType, authorisationCode,
            authorisationIdentification, aid, additionalSaleData, tokenIdentification, requestedAmount, authorisedAmount,
            iccRelatedData;
    }

    public struct stPreAuthCompletionResult
    {
        public String cashierIdentification, recipientPartyIdentification, exchangeIdentification, response, responseReason,
            authRspnReason, additionalResponseInformation, issuerReferenceData, transactionReference, transactionType,
            transactionDateTime, totalAmount, currency, poiTransactionIdentification, merchantIdentification,
            merchantIdentificationName, poiIdentificationId, maskedPAN, cardDataEntryMode, cardBrand, expiryDate, pan,
            invoiceNumber, acquirerShortName, gratuity, poiReconciliationIdentification, accountType, authorisationCode,
            authorisationIdentification, aid, additionalSaleData, tokenIdentification, requestedAmount, authorisedAmount,
            iccRelatedData;
    }

    public struct stRefundResult
    {
        public String cashierIdentification, recipientPartyIdentification, exchangeIdentification, response, responseReason,
            authRspnReason, additionalResponseInformation, issuerReferenceData, transactionReference, transactionType,
            transactionDateTime, totalAmount, currency, poiTransactionIdentification, merchantIdentification,
            merchantIdentificationName, poiIdentificationId, maskedPAN, cardDataEntryMode, cardBrand, expiryDate, pan,
            invoiceNumber, acquirerShortName, gratuity, poiReconciliationIdentification, accountType, authorisationCode,
            authorisationIdentification, aid, additionalSaleData, tokenIdentification, requestedAmount, authorisedAmount,
            cumulativeAmount, cashback, iccRelatedData;
    }

    public struct stReversalResult
    {
        public String cashierIdentification, recipientPartyIdentification, exchangeIdentification, response, responseReason,
            authRspnReason, additionalResponseInformation, issuerReferenceData, transactionReference, transactionType,
            transactionDateTime, totalAmount, currency, poiTransactionIdentification, merchantIdentification,
            merchantIdentificationName, poiIdentificationId, maskedPAN, cardDataEntryMode, cardBrand, expiryDate, pan,
            invoiceNumber, acquirerShortName, gratuity, poiReconciliationIdentification, accountType, authorisationCode,
            authorisationIdentification, aid, additionalSaleData, tokenIdentification, iccRelatedData;
    }

    public struct stAuthorizationAdjustmentResult
    {
        public String cashierIdentification, recipientPartyIdentification, exchangeIdentification, response, responseReason,
            authRspnReason, additionalResponseInformation, issuerReferenceData, transactionReference, transactionType,
            transactionDateTime, totalAmount, currency, poiTransactionIdentification, merchantIdentification,
            merchantIdentificationName, poiIdentificationId, maskedPAN, cardDataEntryMode, cardBrand, expiryDate, pan,
            invoiceNumber, acquirerShortName, gratuity, poiReconciliationIdentification, accountType, authorisationCode,
            authorisationIdentification, aid, additionalSaleData, tokenIdentification, requestedAmount, authorisedAmount,
            cumulativeAmount, iccRelatedData;
    }

    public struct stCardAuthenticationResult
    {
        public String transactionReference, recipientPartyIdentification, response, responseReason,
            additionalResponseInformation, transactionDateTime, cashierIdentification;
    }

    public struct stBalanceInquiryResult
    {
        public String recipientPartyIdentification, response, responseReason, additionalResponseInformation,
            transactionDateTime, currency, merchantIdentification, merchantIdentificationName, poiIdentificationId,
            maskedPAN, cardBrand, issuerReferenceData, cashierIdentification;
    }

    public struct stDisplayResult { public String recipientPartyIdentification, response, responseReason, additionalResponseInformation; }
    public struct stPrintResult { public String recipientPartyIdentification, response, responseReason, additionalResponseInformation; }
    public struct stAbortResult { public String recipientPartyIdentification, response, responseReason, additionalResponseInformation; }
    public struct stNFCTagResult { public String recipientPartyIdentification, response, responseReason, additionalResponseInformation; }

    public struct stTransmissionResult
    {
        public String recipientPartyIdentification, response, responseReason, additionalResponseInformation, receivedMessage;
    }

    public struct stMessageStatusResult
    {
        public String recipientPartyIdentification, response, responseReason, additionalResponseInformation,
            orgExchangeIdentification, initiatingPartyIdentification, transactionResponse, transactionResponseReason,
            transactionAddInformation, issuerReferenceData, authRspnReason, cashierIdentification, processStatus;
        public stPaymentResult paymentResult;
        public stReversalResult reversalResult;
        public stRefundResult refundResult;
        public stPreAuthResult preAuthResult;
        public stPreAuthCompletionResult preAuthCompletionResult;
        public stAuthorizationAdjustmentResult authAdjustmentResult;
    }

    public struct stTransTotals
    {
        public String totalAmount, totalNum;
        public int feesNum, vatNum;
        public DetailedAmount[] fees, valueAddedTax;
    }

    public struct stTransTotalsSet
    {
        public String brand, acquirerIdentification, poiIdentification, saleIdentification, shiftNumber;
        public int transTotalsNum;
        public stTransTotals[] transTotals;
    }

    public struct stReconciliationResult
    {
        public String exchangeIdentification, recipientPartyIdentification, response, responseReason, authRspnReason,
            additionalResponseInformation, issuerReferenceData, reconciliationType, poiReconciliationIdentification,
            transactionReference, transactionType, merchantIdentification, merchantIdentificationName,
            poiIdentificationId, cashierIdentification, shiftNumber, invoiceNumber;
        public int transTotalsSetsNum;
        public stTransTotalsSet[] transTotalsSets;
    }

    public delegate void Func_onPaymentError(int code, String msg);
    public delegate void Func_onPaymentResult(stPaymentResult result);
    public delegate void Func_onPreAuthError(int code, String msg);
    public delegate void Func_onPreAuthResult(stPreAuthResult result);
    public delegate void Func_onPreAuthCompletionError(int code, String msg);
    public delegate void Func_onPreAuthCompletionResult(stPreAuthCompletionResult result);
    public delegate void Func_onRefundError(int code, String msg);
    public delegate void Func_onRefundResult(stRefundResult result);
    public delegate void Func_onReversalError(int code, String msg);
    public delegate void Func_onReversalResult(stReversalResult result);
    public delegate void Func_onAuthorizationAdjustmentError(int code, String msg);
    public delegate void Func_onAuthorizationAdjustmentResult(stAuthorizationAdjustmentResult result);
    public delegate void Func_onCardAuthenticationError(int code, String msg);
    public delegate void Func_onCardAuthenticationResult(stCardAuthenticationResult result);
    public delegate void Func_onTransmissionError(int code, String msg);
    public delegate void Func_onTransmissionResult(stTransmissionResult result);
    public delegate void Func_onPrintError(int code, String msg);
    public delegate void Func_onPrintResult(stPrintResult result);
    public delegate void Func_onDisplayError(int code, String msg);
    public delegate void Func_onDisplayResult(stDisplayResult result);
    public delegate void Func_onAbortError(int code, String msg);
    public delegate void Func_onAbortResult(stAbortResult result);
    public delegate void Func_onBalanceInquiryError(int code, String msg);
    public delegate void Func_onBalanceInquiryResult(stBalanceInquiryResult result);
    public delegate void Func_onMessageStatusError(int code, String msg);
    public delegate void Func_onMessageStatusResult(stMessageStatusResult result);
    public delegate void Func_onReconciliationError(int code, String msg);
    public delegate void Func_onReconciliationResult(stReconciliationResult result);
    public delegate void Func_onNFCTagError(int code, String msg);
    public delegate void Func_onNFCTagResult(stNFCTagResult result);
    public delegate void Func_onEventToNotifyResult(stEventToNotifyParam result);
    public delegate void Func_Callback_DiscoverDeviceInfo(DiscoveredTerminalInfo[] discoverTerminalInfos, ref int count);
    public delegate void Func_Callback_TerminalServiceInfo(TerminalServiceInfo[] terminalServiceInfo, ref int count);

    public struct ST_Payment_Callback_Func { public Func_onPaymentError onError; public Func_onPaymentResult onResult; }
    public struct ST_PreAuth_Callback_Func { public Func_onPreAuthError onError; public Func_onPreAuthResult onResult; }
    public struct ST_PreAuthCompletion_Callback_Func { public Func_onPreAuthCompletionError onError; public Func_onPreAuthCompletionResult onResult; }
    public struct ST_Refund_Callback_Func { public Func_onRefundError onError; public Func_onRefundResult onResult; }
    public struct ST_Reversal_Callback_Func { public Func_onReversalError onError; public Func_onReversalResult onResult; }
    public struct ST_AuthorizationAdjustment_Callback_Func { public Func_onAuthorizationAdjustmentError onError; public Func_onAuthorizationAdjustmentResult onResult; }
    public struct ST_CardAuthentication_Callback_Func { public Func_onCardAuthenticationError onError; public Func_onCardAuthenticationResult onResult; }
    public struct ST_Transmission_Callback_Func { public Func_onTransmissionError onError; public Func_onTransmissionResult onResult; }
    public struct ST_Print_Callback_Func { public Func_onPrintError onError; public Func_onPrintResult onResult; }
    public struct ST_Display_Callback_Func { public Func_onDisplayError onError; public Func_onDisplayResult onResult; }
    public struct ST_Abort_Callback_Func { public Func_onAbortError onError; public Func_onAbortResult onResult; }
    public struct ST_BalanceInquiry_Callback_Func { public Func_onBalanceInquiryError onError; public Func_onBalanceInquiryResult onResult; }
    public struct ST_MessageStatus_Callback_Func { public Func_onMessageStatusError onError; public Func_onMessageStatusResult onResult; }
    public struct ST_Reconciliation_Callback_Func { public Func_onReconciliationError onError; public Func_onReconciliationResult onResult; }
    public struct ST_NFCTag_Callback_Func { public Func_onNFCTagError onError; public Func_onNFCTagResult onResult; }
    public struct ST_DiscoverDeviceInfo_Callback_Func { public Func_Callback_DiscoverDeviceInfo onDiscoverDeviceInfo; }
    public struct ST_TerminalServiceInfo_Callback_Func { public Func_Callback_TerminalServiceInfo onTerminalServiceInfo; }
}
