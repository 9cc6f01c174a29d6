// Completed-event arguments of the asynchronous GALLAVOServer operations, as the service description
// generator makes them beside GALLAVOServer.cs; no caller reads their results.
using System;
using System.ComponentModel;

namespace AppStandard.Droid.Services
{
    public partial class relocateCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Only exception, cancelled and userState reach AsyncCompletedEventArgs; results is not
        /// stored, so a relocateCompletedEventHandler can read only Error, Cancelled and UserState.
        /// </summary>
        internal relocateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getServerListCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Handed to getServerListCompletedEventHandler; a non-null exception given here comes back
        /// from the Error property.
        /// </summary>
        internal getServerListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class openSessionCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Handed to openSessionCompletedEventHandler; the cancelled flag comes back as the
        /// Cancelled property.
        /// </summary>
        internal openSessionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class openSessionLightCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Handed to openSessionLightCompletedEventHandler; userState comes back unchanged as
        /// UserState, so a handler can match this completion to its call.
        /// </summary>
        internal openSessionLightCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class authenticateSessionCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Internal, so only code in this assembly can create one; handlers take it through
        /// authenticateSessionCompletedEventHandler.
        /// </summary>
        internal authenticateSessionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class authorizeSessionCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Delegate type authorizeSessionCompletedEventHandler receives it; results is dropped
        /// here, as in every class of this file.
        /// </summary>
        internal authorizeSessionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class closeSessionCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// closeSessionCompletedEventHandler receives it; with results dropped, success shows only
        /// as a null Error and a false Cancelled.
        /// </summary>
        internal closeSessionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class validateSessionCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Raised through validateSessionCompletedEventHandler; a value returned by the call cannot
        /// be reached from these arguments.
        /// </summary>
        internal validateSessionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getDeliveryAddressListCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// getDeliveryAddressListCompletedEventHandler takes it; the base class stores the three
        /// forwarded values and exposes them read-only.
        /// </summary>
        internal getDeliveryAddressListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class setValueVoucherCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// setValueVoucherCompletedEventHandler takes it; exception, cancelled and userState pass
        /// through in that order to the base constructor.
        /// </summary>
        internal setValueVoucherCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class generateReferralVoucherCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Used by generateReferralVoucherCompletedEventHandler; Error holds the exception given
        /// here, or null when none was passed.
        /// </summary>
        internal generateReferralVoucherCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class deleteDeliveryAddressCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Used by deleteDeliveryAddressCompletedEventHandler; same shape as every other class in
        /// this file, differing only in name.
        /// </summary>
        internal deleteDeliveryAddressCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getStringResourceCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Paired with getStringResourceCompletedEventHandler; a cancelled call is reported through
        /// Cancelled, not through results.
        /// </summary>
        internal getStringResourceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getBinaryResourceCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Paired with getBinaryResourceCompletedEventHandler; whatever the results array holds is
        /// not kept.
        /// </summary>
        internal getBinaryResourceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getPluginDIMECompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Paired with getPluginDIMECompletedEventHandler; userState passes through so the caller
        /// can tell concurrent calls apart.
        /// </summary>
        internal getPluginDIMECompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class checkResourceExistsCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// checkResourceExistsCompletedEventHandler receives it; a handler gets no answer value,
        /// only Error, Cancelled and UserState.
        /// </summary>
        internal checkResourceExistsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getProductListByFormatCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// getProductListByFormatCompletedEventHandler receives it; nothing here checks the results
        /// array for null or length.
        /// </summary>
        internal getProductListByFormatCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getRelatedSalesByFormatCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// getRelatedSalesByFormatCompletedEventHandler receives it; results may be null without
        /// effect, since it is never read.
        /// </summary>
        internal getRelatedSalesByFormatCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getProductListCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// getProductListCompletedEventHandler receives it; a partial class, yet no other part can
        /// reach this discarded results parameter.
        /// </summary>
        internal getProductListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getDeliveryMethodListCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Handled by getDeliveryMethodListCompletedEventHandler; Cancelled mirrors the flag passed
        /// here.
        /// </summary>
        internal getDeliveryMethodListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getDeliveryCountryListCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Handled by getDeliveryCountryListCompletedEventHandler; the exception object is kept as
        /// given, not copied or wrapped.
        /// </summary>
        internal getDeliveryCountryListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getOutletListCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Handled by getOutletListCompletedEventHandler; no list is exposed, because results is
        /// not stored.
        /// </summary>
        internal getOutletListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getOutletListByFormatCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Handled by getOutletListByFormatCompletedEventHandler; it forwards the same three values
        /// as the getOutletList arguments.
        /// </summary>
        internal getOutletListByFormatCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getCreditCardListCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Handled by getCreditCardListCompletedEventHandler; a handler should read Error before
        /// acting on the completion.
        /// </summary>
        internal getCreditCardListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getGroupSetListCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Signature of getGroupSetListCompletedEventHandler uses this type; the constructor body
        /// is empty.
        /// </summary>
        internal getGroupSetListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getMainDataCombinedCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Signature of getMainDataCombinedCompletedEventHandler uses this type; all state lives in
        /// the base class.
        /// </summary>
        internal getMainDataCombinedCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getMainDataCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Signature of getMainDataCompletedEventHandler uses this type; it is built the same way
        /// as the combined variant.
        /// </summary>
        internal getMainDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getProductIDForFulfillerListCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Signature of getProductIDForFulfillerListCompletedEventHandler uses this type; results
        /// is ignored.
        /// </summary>
        internal getProductIDForFulfillerListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getVersionInfoCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// getVersionInfoCompletedEventHandler gets it; a version value in results would not reach
        /// the handler.
        /// </summary>
        internal getVersionInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class openOrderCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// openOrderCompletedEventHandler gets it; Error, Cancelled and UserState are the only data
        /// carried.
        /// </summary>
        internal openOrderCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class closeOrderCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// closeOrderCompletedEventHandler gets it; the constructor adds no checks on its
        /// arguments.
        /// </summary>
        internal closeOrderCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getCurrentOpenOrderCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// getCurrentOpenOrderCompletedEventHandler gets it; UserState is whatever object the
        /// starting call supplied, possibly null.
        /// </summary>
        internal getCurrentOpenOrderCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class verifyVoucherCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Delivered through verifyVoucherCompletedEventHandler; failure shows only as a non-null
        /// Error.
        /// </summary>
        internal verifyVoucherCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class verifyPaymentCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Delivered through verifyPaymentCompletedEventHandler; the base constructor keeps the
        /// three values unchanged.
        /// </summary>
        internal verifyPaymentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class verifyOrderPaymentCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Delivered through verifyOrderPaymentCompletedEventHandler; same forwarding as the
        /// verifyPayment arguments.
        /// </summary>
        internal verifyOrderPaymentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getShipmentCostCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Delivered through getShipmentCostCompletedEventHandler; no cost value survives, since
        /// results is dropped.
        /// </summary>
        internal getShipmentCostCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getShipmentInfoCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Delivered through getShipmentInfoCompletedEventHandler; results is discarded here as
        /// well.
        /// </summary>
        internal getShipmentInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getRebateCostCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// For getRebateCostCompletedEventHandler; a handler can tell only whether the call failed
        /// or was cancelled.
        /// </summary>
        internal getRebateCostCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getOfferCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// For getOfferCompletedEventHandler; a handler sees exception, cancelled flag and user
        /// state, nothing more.
        /// </summary>
        internal getOfferCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class setGALLAVOOrderXMLCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// For setGALLAVOOrderXMLCompletedEventHandler; the base class carries the outcome.
        /// </summary>
        internal setGALLAVOOrderXMLCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getNextFileCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// For getNextFileCompletedEventHandler; flushFilesCompletedEventHandler, by contrast,
        /// takes plain AsyncCompletedEventArgs, so no class here serves it.
        /// </summary>
        internal getNextFileCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getNextFilesCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// For getNextFilesCompletedEventHandler; it forwards the same values as the single-file
        /// variant.
        /// </summary>
        internal getNextFilesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class setFileDIMECompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Passed to setFileDIMECompletedEventHandler; results is left unread.
        /// </summary>
        internal setFileDIMECompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class setFileInlineCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Passed to setFileInlineCompletedEventHandler; built identically to the DIME variant.
        /// </summary>
        internal setFileInlineCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getOrderHistoryListCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Passed to getOrderHistoryListCompletedEventHandler; no history entries are exposed.
        /// </summary>
        internal getOrderHistoryListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class getOrderInvoiceCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Passed to getOrderInvoiceCompletedEventHandler; only the three base values are kept.
        /// </summary>
        internal getOrderInvoiceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class prepareReorderCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Passed to prepareReorderCompletedEventHandler; Cancelled and Error tell the outcome.
        /// </summary>
        internal prepareReorderCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class uploadOrderCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Passed to uploadOrderCompletedEventHandler; a failed upload shows only as a non-null
        /// Error.
        /// </summary>
        internal uploadOrderCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class pingCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Passed to pingCompletedEventHandler; a completion with null Error and false Cancelled
        /// means the call returned.
        /// </summary>
        internal pingCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
}
