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
}
