namespace AppStandard.Droid.Services {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void authenticateSessionCompletedEventHandler(object sender, authenticateSessionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void authorizeSessionCompletedEventHandler(object sender, authorizeSessionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getBinaryResourceCompletedEventHandler(object sender, getBinaryResourceCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void checkResourceExistsCompletedEventHandler(object sender, checkResourceExistsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void flushFilesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getNextFileCompletedEventHandler(object sender, getNextFileCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void closeOrderCompletedEventHandler(object sender, closeOrderCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getMainDataCompletedEventHandler(object sender, getMainDataCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getMainDataCombinedCompletedEventHandler(object sender, getMainDataCombinedCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void closeSessionCompletedEventHandler(object sender, closeSessionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getCurrentOpenOrderCompletedEventHandler(object sender, getCurrentOpenOrderCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getGroupSetListCompletedEventHandler(object sender, getGroupSetListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getDeliveryMethodListCompletedEventHandler(object sender, getDeliveryMethodListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getCreditCardListCompletedEventHandler(object sender, getCreditCardListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getDeliveryCountryListCompletedEventHandler(object sender, getDeliveryCountryListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getDeliveryAddressListCompletedEventHandler(object sender, getDeliveryAddressListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void deleteDeliveryAddressCompletedEventHandler(object sender, deleteDeliveryAddressCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void generateReferralVoucherCompletedEventHandler(object sender, generateReferralVoucherCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void openSessionCompletedEventHandler(object sender, openSessionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void openSessionLightCompletedEventHandler(object sender, openSessionLightCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void pingCompletedEventHandler(object sender, pingCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void prepareReorderCompletedEventHandler(object sender, prepareReorderCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void relocateCompletedEventHandler(object sender, relocateCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void setFileDIMECompletedEventHandler(object sender, setFileDIMECompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void setFileInlineCompletedEventHandler(object sender, setFileInlineCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void setGALLAVOOrderXMLCompletedEventHandler(object sender, setGALLAVOOrderXMLCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void setValueVoucherCompletedEventHandler(object sender, setValueVoucherCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void uploadOrderCompletedEventHandler(object sender, uploadOrderCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void validateSessionCompletedEventHandler(object sender, validateSessionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void verifyOrderPaymentCompletedEventHandler(object sender, verifyOrderPaymentCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void verifyPaymentCompletedEventHandler(object sender, verifyPaymentCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void verifyVoucherCompletedEventHandler(object sender, verifyVoucherCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getNextFilesCompletedEventHandler(object sender, getNextFilesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getOfferCompletedEventHandler(object sender, getOfferCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getOrderHistoryListCompletedEventHandler(object sender, getOrderHistoryListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getOrderInvoiceCompletedEventHandler(object sender, getOrderInvoiceCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getOutletListByFormatCompletedEventHandler(object sender, getOutletListByFormatCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getOutletListCompletedEventHandler(object sender, getOutletListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getPluginDIMECompletedEventHandler(object sender, getPluginDIMECompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getProductIDForFulfillerListCompletedEventHandler(object sender, getProductIDForFulfillerListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getProductListByFormatCompletedEventHandler(object sender, getProductListByFormatCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getProductListCompletedEventHandler(object sender, getProductListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getRebateCostCompletedEventHandler(object sender, getRebateCostCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getRelatedSalesByFormatCompletedEventHandler(object sender, getRelatedSalesByFormatCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getServerListCompletedEventHandler(object sender, getServerListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getShipmentCostCompletedEventHandler(object sender, getShipmentCostCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getShipmentInfoCompletedEventHandler(object sender, getShipmentInfoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getStringResourceCompletedEventHandler(object sender, getStringResourceCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void getVersionInfoCompletedEventHandler(object sender, getVersionInfoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    public delegate void openOrderCompletedEventHandler(object sender, openOrderCompletedEventArgs e);
}
