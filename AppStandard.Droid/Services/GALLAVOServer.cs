namespace AppStandard.Droid.Services {
    using System;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Diagnostics;
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(CreditCard))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(OrderDeliveryHistory))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(OrderHistory))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(File))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(CarrierInfo))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(ShipmentInfo))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(GroupSet))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(ProductID))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Address))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Product))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Price))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(ProductGroup))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(ProductProperty))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(RelatedProduct))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(RelatedDeliveryMethod))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(CropFilter))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(PluginProperty))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(PaymentMethod))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Country))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Outlet))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Server))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(DeliveryMethod))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="GALLAVOServer", Namespace="http://pts.example/GALLAVOServer")]
    public partial class GALLAVOServer : System.Web.Services.Protocols.SoapHttpClientProtocol, AppStandard.Interfaces.IGallavoService {
        private System.Threading.SendOrPostCallback relocateOperationCompleted;
        
        private System.Threading.SendOrPostCallback getServerListOperationCompleted;
        
        private System.Threading.SendOrPostCallback openSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback openSessionLightOperationCompleted;
        
        private System.Threading.SendOrPostCallback authenticateSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback authorizeSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback closeSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback validateSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback getDeliveryAddressListOperationCompleted;
        
        private System.Threading.SendOrPostCallback setValueVoucherOperationCompleted;
        
        private System.Threading.SendOrPostCallback generateReferralVoucherOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteDeliveryAddressOperationCompleted;
        
        private System.Threading.SendOrPostCallback getStringResourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback getBinaryResourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPluginDIMEOperationCompleted;
        
        private System.Threading.SendOrPostCallback checkResourceExistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getProductListByFormatOperationCompleted;
        
        private System.Threading.SendOrPostCallback getRelatedSalesByFormatOperationCompleted;
        
        private System.Threading.SendOrPostCallback getProductListOperationCompleted;
        
        private System.Threading.SendOrPostCallback getDeliveryMethodListOperationCompleted;
        
        private System.Threading.SendOrPostCallback getDeliveryCountryListOperationCompleted;
        
        private System.Threading.SendOrPostCallback getOutletListOperationCompleted;
        
        private System.Threading.SendOrPostCallback getOutletListByFormatOperationCompleted;
        
        private System.Threading.SendOrPostCallback getCreditCardListOperationCompleted;
        
        private System.Threading.SendOrPostCallback getGroupSetListOperationCompleted;
        
        private System.Threading.SendOrPostCallback getMainDataCombinedOperationCompleted;
        
        private System.Threading.SendOrPostCallback getMainDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback getProductIDForFulfillerListOperationCompleted;
        
        private System.Threading.SendOrPostCallback getVersionInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback openOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback closeOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback getCurrentOpenOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback verifyVoucherOperationCompleted;
        
        private System.Threading.SendOrPostCallback verifyPaymentOperationCompleted;
        
        private System.Threading.SendOrPostCallback verifyOrderPaymentOperationCompleted;
        
        private System.Threading.SendOrPostCallback getShipmentCostOperationCompleted;
        
        private System.Threading.SendOrPostCallback getShipmentInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getRebateCostOperationCompleted;
        
        private System.Threading.SendOrPostCallback getOfferOperationCompleted;
        
        private System.Threading.SendOrPostCallback setGALLAVOOrderXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNextFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNextFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback flushFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback setFileDIMEOperationCompleted;
        
        private System.Threading.SendOrPostCallback setFileInlineOperationCompleted;
        
        private System.Threading.SendOrPostCallback getOrderHistoryListOperationCompleted;
        
        private System.Threading.SendOrPostCallback getOrderInvoiceOperationCompleted;
        
        private System.Threading.SendOrPostCallback prepareReorderOperationCompleted;
        
        private System.Threading.SendOrPostCallback uploadOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback pingOperationCompleted;
        
        public GALLAVOServer() {
            this.Url = "http://pts12.example/cgi-bin/SOAPpts";
        }

        public GALLAVOServer(string endpointUrl) {
            this.Url = endpointUrl;
        }

        public void UpdateEndpointUrl(string endpointUrl)
        {
            this.Url = endpointUrl;
        }

        public string GetEndpointUrl()
        {
            return this.Url;
        }

        public event relocateCompletedEventHandler relocateCompleted;
        
        public event getServerListCompletedEventHandler getServerListCompleted;
        
        public event openSessionCompletedEventHandler openSessionCompleted;
        
        public event openSessionLightCompletedEventHandler openSessionLightCompleted;
        
        public event authenticateSessionCompletedEventHandler authenticateSessionCompleted;
        
        public event authorizeSessionCompletedEventHandler authorizeSessionCompleted;
        
        public event closeSessionCompletedEventHandler closeSessionCompleted;
        
        public event validateSessionCompletedEventHandler validateSessionCompleted;
        
        public event getDeliveryAddressListCompletedEventHandler getDeliveryAddressListCompleted;
        
        public event setValueVoucherCompletedEventHandler setValueVoucherCompleted;
        
        public event generateReferralVoucherCompletedEventHandler generateReferralVoucherCompleted;
        
        public event deleteDeliveryAddressCompletedEventHandler deleteDeliveryAddressCompleted;
        
        public event getStringResourceCompletedEventHandler getStringResourceCompleted;
        
        public event getBinaryResourceCompletedEventHandler getBinaryResourceCompleted;
        
        public event getPluginDIMECompletedEventHandler getPluginDIMECompleted;
        
        public event checkResourceExistsCompletedEventHandler checkResourceExistsCompleted;
        
        public event getProductListByFormatCompletedEventHandler getProductListByFormatCompleted;
        
        public event getRelatedSalesByFormatCompletedEventHandler getRelatedSalesByFormatCompleted;
        
        public event getProductListCompletedEventHandler getProductListCompleted;
        
        public event getDeliveryMethodListCompletedEventHandler getDeliveryMethodListCompleted;
        
        public event getDeliveryCountryListCompletedEventHandler getDeliveryCountryListCompleted;
        
        public event getOutletListCompletedEventHandler getOutletListCompleted;
        
        public event getOutletListByFormatCompletedEventHandler getOutletListByFormatCompleted;
        
        public event getCreditCardListCompletedEventHandler getCreditCardListCompleted;
        
        public event getGroupSetListCompletedEventHandler getGroupSetListCompleted;
        
        public event getMainDataCombinedCompletedEventHandler getMainDataCombinedCompleted;
        
        public event getMainDataCompletedEventHandler getMainDataCompleted;
        
        public event getProductIDForFulfillerListCompletedEventHandler getProductIDForFulfillerListCompleted;
        
        public event getVersionInfoCompletedEventHandler getVersionInfoCompleted;
        
        public event openOrderCompletedEventHandler openOrderCompleted;
        
        public event closeOrderCompletedEventHandler closeOrderCompleted;
        
        public event getCurrentOpenOrderCompletedEventHandler getCurrentOpenOrderCompleted;
        
        public event verifyVoucherCompletedEventHandler verifyVoucherCompleted;
        
        public event verifyPaymentCompletedEventHandler verifyPaymentCompleted;
        
        public event verifyOrderPaymentCompletedEventHandler verifyOrderPaymentCompleted;
        
        public event getShipmentCostCompletedEventHandler getShipmentCostCompleted;
        
        public event getShipmentInfoCompletedEventHandler getShipmentInfoCompleted;
        
        public event getRebateCostCompletedEventHandler getRebateCostCompleted;
        
        public event getOfferCompletedEventHandler getOfferCompleted;
        
        public event setGALLAVOOrderXMLCompletedEventHandler setGALLAVOOrderXMLCompleted;
        
        public event getNextFileCompletedEventHandler getNextFileCompleted;
        
        public event getNextFilesCompletedEventHandler getNextFilesCompleted;
        
        public event flushFilesCompletedEventHandler flushFilesCompleted;
        
        public event setFileDIMECompletedEventHandler setFileDIMECompleted;
        
        public event setFileInlineCompletedEventHandler setFileInlineCompleted;
        
        public event getOrderHistoryListCompletedEventHandler getOrderHistoryListCompleted;
        
        public event getOrderInvoiceCompletedEventHandler getOrderInvoiceCompleted;
        
        public event prepareReorderCompletedEventHandler prepareReorderCompleted;
        
        public event uploadOrderCompletedEventHandler uploadOrderCompleted;
        
        public event pingCompletedEventHandler pingCompleted;
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID relocate(out string tronserviceurlhttp, out string tronserviceurlhttps, out string tronserviceurlupload, out string romaserviceurl) {
            object[] results = this.Invoke("relocate", new object[0]);
            tronserviceurlhttp = ((string)(results[1]));
            tronserviceurlhttps = ((string)(results[2]));
            tronserviceurlupload = ((string)(results[3]));
            romaserviceurl = ((string)(results[4]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult Beginrelocate(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("relocate", new object[0], callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID Endrelocate(System.IAsyncResult asyncResult, out string tronserviceurlhttp, out string tronserviceurlhttps, out string tronserviceurlupload, out string romaserviceurl) {
            object[] results = this.EndInvoke(asyncResult);
            tronserviceurlhttp = ((string)(results[1]));
            tronserviceurlhttps = ((string)(results[2]));
            tronserviceurlupload = ((string)(results[3]));
            romaserviceurl = ((string)(results[4]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void relocateAsync() {
            this.relocateAsync(null);
        }
        
        public void relocateAsync(object userState) {
            if ((this.relocateOperationCompleted == null)) {
                this.relocateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrelocateOperationCompleted);
            }
            this.InvokeAsync("relocate", new object[0], this.relocateOperationCompleted, userState);
        }
        
        private void OnrelocateOperationCompleted(object arg) {
            if ((this.relocateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.relocateCompleted(this, new relocateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getServerList(out Server[] serverList) {
            object[] results = this.Invoke("getServerList", new object[0]);
            serverList = ((Server[])(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetServerList(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getServerList", new object[0], callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetServerList(System.IAsyncResult asyncResult, out Server[] serverList) {
            object[] results = this.EndInvoke(asyncResult);
            serverList = ((Server[])(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getServerListAsync() {
            this.getServerListAsync(null);
        }
        
        public void getServerListAsync(object userState) {
            if ((this.getServerListOperationCompleted == null)) {
                this.getServerListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetServerListOperationCompleted);
            }
            this.InvokeAsync("getServerList", new object[0], this.getServerListOperationCompleted, userState);
        }
        
        private void OngetServerListOperationCompleted(object arg) {
            if ((this.getServerListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getServerListCompleted(this, new getServerListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID openSession(ref AppStandard.Model.GallavoService.Program program, AppStandard.Model.GallavoService.NamedID outlet, AppStandard.Model.GallavoService.NamedID computer, AppStandard.Model.GallavoService.NamedID service, AppStandard.Model.GallavoService.NamedID customer, AppStandard.Model.GallavoService.NamedID keyaccount, string language, string country, string redirectedFrom, int redirectedCount, string lastUpdateTimestamp, int timeout, bool isCompressed, out string sessionID, out string expires, out string timestamp, out string challenge) {
            object[] results = this.Invoke("openSession", new object[] {
                        program,
                        outlet,
                        computer,
                        service,
                        customer,
                        keyaccount,
                        language,
                        country,
                        redirectedFrom,
                        redirectedCount,
                        lastUpdateTimestamp,
                        timeout,
                        isCompressed});
            program = ((AppStandard.Model.GallavoService.Program)(results[1]));
            sessionID = ((string)(results[2]));
            expires = ((string)(results[3]));
            timestamp = ((string)(results[4]));
            challenge = ((string)(results[5]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BeginopenSession(AppStandard.Model.GallavoService.Program program, AppStandard.Model.GallavoService.NamedID outlet, AppStandard.Model.GallavoService.NamedID computer, AppStandard.Model.GallavoService.NamedID service, AppStandard.Model.GallavoService.NamedID customer, AppStandard.Model.GallavoService.NamedID keyaccount, string language, string country, string redirectedFrom, int redirectedCount, string lastUpdateTimestamp, int timeout, bool isCompressed, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("openSession", new object[] {
                        program,
                        outlet,
                        computer,
                        service,
                        customer,
                        keyaccount,
                        language,
                        country,
                        redirectedFrom,
                        redirectedCount,
                        lastUpdateTimestamp,
                        timeout,
                        isCompressed}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndopenSession(System.IAsyncResult asyncResult, out AppStandard.Model.GallavoService.Program program, out string sessionID, out string expires, out string timestamp, out string challenge) {
            object[] results = this.EndInvoke(asyncResult);
            program = ((AppStandard.Model.GallavoService.Program)(results[1]));
            sessionID = ((string)(results[2]));
            expires = ((string)(results[3]));
            timestamp = ((string)(results[4]));
            challenge = ((string)(results[5]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void openSessionAsync(AppStandard.Model.GallavoService.Program program, AppStandard.Model.GallavoService.NamedID outlet, AppStandard.Model.GallavoService.NamedID computer, AppStandard.Model.GallavoService.NamedID service, AppStandard.Model.GallavoService.NamedID customer, AppStandard.Model.GallavoService.NamedID keyaccount, string language, string country, string redirectedFrom, int redirectedCount, string lastUpdateTimestamp, int timeout, bool isCompressed) {
            this.openSessionAsync(program, outlet, computer, service, customer, keyaccount, language, country, redirectedFrom, redirectedCount, lastUpdateTimestamp, timeout, isCompressed, null);
        }
        
        public void openSessionAsync(AppStandard.Model.GallavoService.Program program, AppStandard.Model.GallavoService.NamedID outlet, AppStandard.Model.GallavoService.NamedID computer, AppStandard.Model.GallavoService.NamedID service, AppStandard.Model.GallavoService.NamedID customer, AppStandard.Model.GallavoService.NamedID keyaccount, string language, string country, string redirectedFrom, int redirectedCount, string lastUpdateTimestamp, int timeout, bool isCompressed, object userState) {
            if ((this.openSessionOperationCompleted == null)) {
                this.openSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnopenSessionOperationCompleted);
            }
            this.InvokeAsync("openSession", new object[] {
                        program,
                        outlet,
                        computer,
                        service,
                        customer,
                        keyaccount,
                        language,
                        country,
                        redirectedFrom,
                        redirectedCount,
                        lastUpdateTimestamp,
                        timeout,
                        isCompressed}, this.openSessionOperationCompleted, userState);
        }
        
        private void OnopenSessionOperationCompleted(object arg) {
            if ((this.openSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.openSessionCompleted(this, new openSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID openSessionLight(string openSessionXML, out AppStandard.Model.GallavoService.Program program, out string sessionID, out string expires, out string timestamp, out string challenge) {
            object[] results = this.Invoke("openSessionLight", new object[] {
                        openSessionXML});
            program = ((AppStandard.Model.GallavoService.Program)(results[1]));
            sessionID = ((string)(results[2]));
            expires = ((string)(results[3]));
            timestamp = ((string)(results[4]));
            challenge = ((string)(results[5]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BeginopenSessionLight(string openSessionXML, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("openSessionLight", new object[] {
                        openSessionXML}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndopenSessionLight(System.IAsyncResult asyncResult, out AppStandard.Model.GallavoService.Program program, out string sessionID, out string expires, out string timestamp, out string challenge) {
            object[] results = this.EndInvoke(asyncResult);
            program = ((AppStandard.Model.GallavoService.Program)(results[1]));
            sessionID = ((string)(results[2]));
            expires = ((string)(results[3]));
            timestamp = ((string)(results[4]));
            challenge = ((string)(results[5]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void openSessionLightAsync(string openSessionXML) {
            this.openSessionLightAsync(openSessionXML, null);
        }
        
        public void openSessionLightAsync(string openSessionXML, object userState) {
            if ((this.openSessionLightOperationCompleted == null)) {
                this.openSessionLightOperationCompleted = new System.Threading.SendOrPostCallback(this.OnopenSessionLightOperationCompleted);
            }
            this.InvokeAsync("openSessionLight", new object[] {
                        openSessionXML}, this.openSessionLightOperationCompleted, userState);
        }
        
        private void OnopenSessionLightOperationCompleted(object arg) {
            if ((this.openSessionLightCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.openSessionLightCompleted(this, new openSessionLightCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID authenticateSession(string sessionID, string response) {
            object[] results = this.Invoke("authenticateSession", new object[] {
                        sessionID,
                        response});
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BeginauthenticateSession(string sessionID, string response, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("authenticateSession", new object[] {
                        sessionID,
                        response}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndauthenticateSession(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void authenticateSessionAsync(string sessionID, string response) {
            this.authenticateSessionAsync(sessionID, response, null);
        }
        
        public void authenticateSessionAsync(string sessionID, string response, object userState) {
            if ((this.authenticateSessionOperationCompleted == null)) {
                this.authenticateSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnauthenticateSessionOperationCompleted);
            }
            this.InvokeAsync("authenticateSession", new object[] {
                        sessionID,
                        response}, this.authenticateSessionOperationCompleted, userState);
        }
        
        private void OnauthenticateSessionOperationCompleted(object arg) {
            if ((this.authenticateSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.authenticateSessionCompleted(this, new authenticateSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID authorizeSession(string sessionID, string login, string password) {
            object[] results = this.Invoke("authorizeSession", new object[] {
                        sessionID,
                        login,
                        password});
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BeginauthorizeSession(string sessionID, string login, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("authorizeSession", new object[] {
                        sessionID,
                        login,
                        password}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndauthorizeSession(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void authorizeSessionAsync(string sessionID, string login, string password) {
            this.authorizeSessionAsync(sessionID, login, password, null);
        }
        
        public void authorizeSessionAsync(string sessionID, string login, string password, object userState) {
            if ((this.authorizeSessionOperationCompleted == null)) {
                this.authorizeSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnauthorizeSessionOperationCompleted);
            }
            this.InvokeAsync("authorizeSession", new object[] {
                        sessionID,
                        login,
                        password}, this.authorizeSessionOperationCompleted, userState);
        }
        
        private void OnauthorizeSessionOperationCompleted(object arg) {
            if ((this.authorizeSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.authorizeSessionCompleted(this, new authorizeSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID closeSession(string sessionID, AppStandard.Model.GallavoService.NamedID mode) {
            object[] results = this.Invoke("closeSession", new object[] {
                        sessionID,
                        mode});
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegincloseSession(string sessionID, AppStandard.Model.GallavoService.NamedID mode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("closeSession", new object[] {
                        sessionID,
                        mode}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndcloseSession(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void closeSessionAsync(string sessionID, AppStandard.Model.GallavoService.NamedID mode) {
            this.closeSessionAsync(sessionID, mode, null);
        }
        
        public void closeSessionAsync(string sessionID, AppStandard.Model.GallavoService.NamedID mode, object userState) {
            if ((this.closeSessionOperationCompleted == null)) {
                this.closeSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OncloseSessionOperationCompleted);
            }
            this.InvokeAsync("closeSession", new object[] {
                        sessionID,
                        mode}, this.closeSessionOperationCompleted, userState);
        }
        
        private void OncloseSessionOperationCompleted(object arg) {
            if ((this.closeSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.closeSessionCompleted(this, new closeSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID validateSession(string sessionID, out bool valid) {
            object[] results = this.Invoke("validateSession", new object[] {
                        sessionID});
            valid = ((bool)(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BeginvalidateSession(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("validateSession", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndvalidateSession(System.IAsyncResult asyncResult, out bool valid) {
            object[] results = this.EndInvoke(asyncResult);
            valid = ((bool)(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void validateSessionAsync(string sessionID) {
            this.validateSessionAsync(sessionID, null);
        }
        
        public void validateSessionAsync(string sessionID, object userState) {
            if ((this.validateSessionOperationCompleted == null)) {
                this.validateSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnvalidateSessionOperationCompleted);
            }
            this.InvokeAsync("validateSession", new object[] {
                        sessionID}, this.validateSessionOperationCompleted, userState);
        }
        
        private void OnvalidateSessionOperationCompleted(object arg) {
            if ((this.validateSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.validateSessionCompleted(this, new validateSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getDeliveryAddressList(string sessionID, out Address[] deliveryAddresses) {
            object[] results = this.Invoke("getDeliveryAddressList", new object[] {
                        sessionID});
            deliveryAddresses = ((Address[])(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetDeliveryAddressList(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getDeliveryAddressList", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetDeliveryAddressList(System.IAsyncResult asyncResult, out Address[] deliveryAddresses) {
            object[] results = this.EndInvoke(asyncResult);
            deliveryAddresses = ((Address[])(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getDeliveryAddressListAsync(string sessionID) {
            this.getDeliveryAddressListAsync(sessionID, null);
        }
        
        public void getDeliveryAddressListAsync(string sessionID, object userState) {
            if ((this.getDeliveryAddressListOperationCompleted == null)) {
                this.getDeliveryAddressListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDeliveryAddressListOperationCompleted);
            }
            this.InvokeAsync("getDeliveryAddressList", new object[] {
                        sessionID}, this.getDeliveryAddressListOperationCompleted, userState);
        }
        
        private void OngetDeliveryAddressListOperationCompleted(object arg) {
            if ((this.getDeliveryAddressListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getDeliveryAddressListCompleted(this, new getDeliveryAddressListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID setValueVoucher(string sessionID, string voucher, int amount) {
            object[] results = this.Invoke("setValueVoucher", new object[] {
                        sessionID,
                        voucher,
                        amount});
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BeginsetValueVoucher(string sessionID, string voucher, int amount, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setValueVoucher", new object[] {
                        sessionID,
                        voucher,
                        amount}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndsetValueVoucher(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void setValueVoucherAsync(string sessionID, string voucher, int amount) {
            this.setValueVoucherAsync(sessionID, voucher, amount, null);
        }
        
        public void setValueVoucherAsync(string sessionID, string voucher, int amount, object userState) {
            if ((this.setValueVoucherOperationCompleted == null)) {
                this.setValueVoucherOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetValueVoucherOperationCompleted);
            }
            this.InvokeAsync("setValueVoucher", new object[] {
                        sessionID,
                        voucher,
                        amount}, this.setValueVoucherOperationCompleted, userState);
        }
        
        private void OnsetValueVoucherOperationCompleted(object arg) {
            if ((this.setValueVoucherCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setValueVoucherCompleted(this, new setValueVoucherCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID generateReferralVoucher(string sessionID, string email, out string voucher) {
            object[] results = this.Invoke("generateReferralVoucher", new object[] {
                        sessionID,
                        email});
            voucher = ((string)(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingenerateReferralVoucher(string sessionID, string email, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("generateReferralVoucher", new object[] {
                        sessionID,
                        email}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgenerateReferralVoucher(System.IAsyncResult asyncResult, out string voucher) {
            object[] results = this.EndInvoke(asyncResult);
            voucher = ((string)(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void generateReferralVoucherAsync(string sessionID, string email) {
            this.generateReferralVoucherAsync(sessionID, email, null);
        }
        
        public void generateReferralVoucherAsync(string sessionID, string email, object userState) {
            if ((this.generateReferralVoucherOperationCompleted == null)) {
                this.generateReferralVoucherOperationCompleted = new System.Threading.SendOrPostCallback(this.OngenerateReferralVoucherOperationCompleted);
            }
            this.InvokeAsync("generateReferralVoucher", new object[] {
                        sessionID,
                        email}, this.generateReferralVoucherOperationCompleted, userState);
        }
        
        private void OngenerateReferralVoucherOperationCompleted(object arg) {
            if ((this.generateReferralVoucherCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.generateReferralVoucherCompleted(this, new generateReferralVoucherCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID deleteDeliveryAddress(string sessionID, int[] deliveryAddressIDs) {
            object[] results = this.Invoke("deleteDeliveryAddress", new object[] {
                        sessionID,
                        deliveryAddressIDs});
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegindeleteDeliveryAddress(string sessionID, int[] deliveryAddressIDs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteDeliveryAddress", new object[] {
                        sessionID,
                        deliveryAddressIDs}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EnddeleteDeliveryAddress(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void deleteDeliveryAddressAsync(string sessionID, int[] deliveryAddressIDs) {
            this.deleteDeliveryAddressAsync(sessionID, deliveryAddressIDs, null);
        }
        
        public void deleteDeliveryAddressAsync(string sessionID, int[] deliveryAddressIDs, object userState) {
            if ((this.deleteDeliveryAddressOperationCompleted == null)) {
                this.deleteDeliveryAddressOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteDeliveryAddressOperationCompleted);
            }
            this.InvokeAsync("deleteDeliveryAddress", new object[] {
                        sessionID,
                        deliveryAddressIDs}, this.deleteDeliveryAddressOperationCompleted, userState);
        }
        
        private void OndeleteDeliveryAddressOperationCompleted(object arg) {
            if ((this.deleteDeliveryAddressCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteDeliveryAddressCompleted(this, new deleteDeliveryAddressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getStringResource(string sessionID, string resourceToken, int maxLength, string onlyIfNewerThan, out string resource) {
            object[] results = this.Invoke("getStringResource", new object[] {
                        sessionID,
                        resourceToken,
                        maxLength,
                        onlyIfNewerThan});
            resource = ((string)(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetStringResource(string sessionID, string resourceToken, int maxLength, string onlyIfNewerThan, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getStringResource", new object[] {
                        sessionID,
                        resourceToken,
                        maxLength,
                        onlyIfNewerThan}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetStringResource(System.IAsyncResult asyncResult, out string resource) {
            object[] results = this.EndInvoke(asyncResult);
            resource = ((string)(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getStringResourceAsync(string sessionID, string resourceToken, int maxLength, string onlyIfNewerThan) {
            this.getStringResourceAsync(sessionID, resourceToken, maxLength, onlyIfNewerThan, null);
        }
        
        public void getStringResourceAsync(string sessionID, string resourceToken, int maxLength, string onlyIfNewerThan, object userState) {
            if ((this.getStringResourceOperationCompleted == null)) {
                this.getStringResourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetStringResourceOperationCompleted);
            }
            this.InvokeAsync("getStringResource", new object[] {
                        sessionID,
                        resourceToken,
                        maxLength,
                        onlyIfNewerThan}, this.getStringResourceOperationCompleted, userState);
        }
        
        private void OngetStringResourceOperationCompleted(object arg) {
            if ((this.getStringResourceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getStringResourceCompleted(this, new getStringResourceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getBinaryResource(string sessionID, string resourceToken, int maxLength, string onlyIfNewerThan) {
            object[] results = this.Invoke("getBinaryResource", new object[] {
                        sessionID,
                        resourceToken,
                        maxLength,
                        onlyIfNewerThan});
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetBinaryResource(string sessionID, string resourceToken, int maxLength, string onlyIfNewerThan, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getBinaryResource", new object[] {
                        sessionID,
                        resourceToken,
                        maxLength,
                        onlyIfNewerThan}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetBinaryResource(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getBinaryResourceAsync(string sessionID, string resourceToken, int maxLength, string onlyIfNewerThan) {
            this.getBinaryResourceAsync(sessionID, resourceToken, maxLength, onlyIfNewerThan, null);
        }
        
        public void getBinaryResourceAsync(string sessionID, string resourceToken, int maxLength, string onlyIfNewerThan, object userState) {
            if ((this.getBinaryResourceOperationCompleted == null)) {
                this.getBinaryResourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetBinaryResourceOperationCompleted);
            }
            this.InvokeAsync("getBinaryResource", new object[] {
                        sessionID,
                        resourceToken,
                        maxLength,
                        onlyIfNewerThan}, this.getBinaryResourceOperationCompleted, userState);
        }
        
        private void OngetBinaryResourceOperationCompleted(object arg) {
            if ((this.getBinaryResourceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getBinaryResourceCompleted(this, new getBinaryResourceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getPluginDIME(string gallavoVersion, string client, string clientVersion, string platform, string platformVersion, ref string type, string name, string minVersion, string keyaccount, string language, string contry, out int bytes, out string filename, out base64Data data) {
            object[] results = this.Invoke("getPluginDIME", new object[] {
                        gallavoVersion,
                        client,
                        clientVersion,
                        platform,
                        platformVersion,
                        type,
                        name,
                        minVersion,
                        keyaccount,
                        language,
                        contry});
            type = ((string)(results[1]));
            bytes = ((int)(results[2]));
            filename = ((string)(results[3]));
            data = ((base64Data)(results[4]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetPluginDIME(string gallavoVersion, string client, string clientVersion, string platform, string platformVersion, string type, string name, string minVersion, string keyaccount, string language, string contry, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getPluginDIME", new object[] {
                        gallavoVersion,
                        client,
                        clientVersion,
                        platform,
                        platformVersion,
                        type,
                        name,
                        minVersion,
                        keyaccount,
                        language,
                        contry}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetPluginDIME(System.IAsyncResult asyncResult, out string type, out int bytes, out string filename, out base64Data data) {
            object[] results = this.EndInvoke(asyncResult);
            type = ((string)(results[1]));
            bytes = ((int)(results[2]));
            filename = ((string)(results[3]));
            data = ((base64Data)(results[4]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getPluginDIMEAsync(string gallavoVersion, string client, string clientVersion, string platform, string platformVersion, string type, string name, string minVersion, string keyaccount, string language, string contry) {
            this.getPluginDIMEAsync(gallavoVersion, client, clientVersion, platform, platformVersion, type, name, minVersion, keyaccount, language, contry, null);
        }
        
        public void getPluginDIMEAsync(string gallavoVersion, string client, string clientVersion, string platform, string platformVersion, string type, string name, string minVersion, string keyaccount, string language, string contry, object userState) {
            if ((this.getPluginDIMEOperationCompleted == null)) {
                this.getPluginDIMEOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPluginDIMEOperationCompleted);
            }
            this.InvokeAsync("getPluginDIME", new object[] {
                        gallavoVersion,
                        client,
                        clientVersion,
                        platform,
                        platformVersion,
                        type,
                        name,
                        minVersion,
                        keyaccount,
                        language,
                        contry}, this.getPluginDIMEOperationCompleted, userState);
        }
        
        private void OngetPluginDIMEOperationCompleted(object arg) {
            if ((this.getPluginDIMECompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getPluginDIMECompleted(this, new getPluginDIMECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID checkResourceExists(string gallavoVersion, string keyaccount, string language, string name, out bool exists) {
            object[] results = this.Invoke("checkResourceExists", new object[] {
                        gallavoVersion,
                        keyaccount,
                        language,
                        name});
            exists = ((bool)(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegincheckResourceExists(string gallavoVersion, string keyaccount, string language, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("checkResourceExists", new object[] {
                        gallavoVersion,
                        keyaccount,
                        language,
                        name}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndcheckResourceExists(System.IAsyncResult asyncResult, out bool exists) {
            object[] results = this.EndInvoke(asyncResult);
            exists = ((bool)(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void checkResourceExistsAsync(string gallavoVersion, string keyaccount, string language, string name) {
            this.checkResourceExistsAsync(gallavoVersion, keyaccount, language, name, null);
        }
        
        public void checkResourceExistsAsync(string gallavoVersion, string keyaccount, string language, string name, object userState) {
            if ((this.checkResourceExistsOperationCompleted == null)) {
                this.checkResourceExistsOperationCompleted = new System.Threading.SendOrPostCallback(this.OncheckResourceExistsOperationCompleted);
            }
            this.InvokeAsync("checkResourceExists", new object[] {
                        gallavoVersion,
                        keyaccount,
                        language,
                        name}, this.checkResourceExistsOperationCompleted, userState);
        }
        
        private void OncheckResourceExistsOperationCompleted(object arg) {
            if ((this.checkResourceExistsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.checkResourceExistsCompleted(this, new checkResourceExistsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getProductListByFormat(string sessionID, string format, string onlyIfNewerThan, out string expiresSoft, out string expiresHard, out string products) {
            object[] results = this.Invoke("getProductListByFormat", new object[] {
                        sessionID,
                        format,
                        onlyIfNewerThan});
            expiresSoft = ((string)(results[1]));
            expiresHard = ((string)(results[2]));
            products = ((string)(results[3]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetProductListByFormat(string sessionID, string format, string onlyIfNewerThan, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getProductListByFormat", new object[] {
                        sessionID,
                        format,
                        onlyIfNewerThan}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetProductListByFormat(System.IAsyncResult asyncResult, out string expiresSoft, out string expiresHard, out string products) {
            object[] results = this.EndInvoke(asyncResult);
            expiresSoft = ((string)(results[1]));
            expiresHard = ((string)(results[2]));
            products = ((string)(results[3]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getProductListByFormatAsync(string sessionID, string format, string onlyIfNewerThan) {
            this.getProductListByFormatAsync(sessionID, format, onlyIfNewerThan, null);
        }
        
        public void getProductListByFormatAsync(string sessionID, string format, string onlyIfNewerThan, object userState) {
            if ((this.getProductListByFormatOperationCompleted == null)) {
                this.getProductListByFormatOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetProductListByFormatOperationCompleted);
            }
            this.InvokeAsync("getProductListByFormat", new object[] {
                        sessionID,
                        format,
                        onlyIfNewerThan}, this.getProductListByFormatOperationCompleted, userState);
        }
        
        private void OngetProductListByFormatOperationCompleted(object arg) {
            if ((this.getProductListByFormatCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getProductListByFormatCompleted(this, new getProductListByFormatCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getRelatedSalesByFormat(string sessionID, string format, string onlyIfNewerThan, out string expiresSoft, out string expiresHard, out string relatedSales) {
            object[] results = this.Invoke("getRelatedSalesByFormat", new object[] {
                        sessionID,
                        format,
                        onlyIfNewerThan});
            expiresSoft = ((string)(results[1]));
            expiresHard = ((string)(results[2]));
            relatedSales = ((string)(results[3]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetRelatedSalesByFormat(string sessionID, string format, string onlyIfNewerThan, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getRelatedSalesByFormat", new object[] {
                        sessionID,
                        format,
                        onlyIfNewerThan}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetRelatedSalesByFormat(System.IAsyncResult asyncResult, out string expiresSoft, out string expiresHard, out string relatedSales) {
            object[] results = this.EndInvoke(asyncResult);
            expiresSoft = ((string)(results[1]));
            expiresHard = ((string)(results[2]));
            relatedSales = ((string)(results[3]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getRelatedSalesByFormatAsync(string sessionID, string format, string onlyIfNewerThan) {
            this.getRelatedSalesByFormatAsync(sessionID, format, onlyIfNewerThan, null);
        }
        
        public void getRelatedSalesByFormatAsync(string sessionID, string format, string onlyIfNewerThan, object userState) {
            if ((this.getRelatedSalesByFormatOperationCompleted == null)) {
                this.getRelatedSalesByFormatOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetRelatedSalesByFormatOperationCompleted);
            }
            this.InvokeAsync("getRelatedSalesByFormat", new object[] {
                        sessionID,
                        format,
                        onlyIfNewerThan}, this.getRelatedSalesByFormatOperationCompleted, userState);
        }
        
        private void OngetRelatedSalesByFormatOperationCompleted(object arg) {
            if ((this.getRelatedSalesByFormatCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getRelatedSalesByFormatCompleted(this, new getRelatedSalesByFormatCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getProductList(string sessionID, string onlyIfNewerThan, out string expiresSoft, out string expiresHard, out Product[] products) {
            object[] results = this.Invoke("getProductList", new object[] {
                        sessionID,
                        onlyIfNewerThan});
            expiresSoft = ((string)(results[1]));
            expiresHard = ((string)(results[2]));
            products = ((Product[])(results[3]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetProductList(string sessionID, string onlyIfNewerThan, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getProductList", new object[] {
                        sessionID,
                        onlyIfNewerThan}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetProductList(System.IAsyncResult asyncResult, out string expiresSoft, out string expiresHard, out Product[] products) {
            object[] results = this.EndInvoke(asyncResult);
            expiresSoft = ((string)(results[1]));
            expiresHard = ((string)(results[2]));
            products = ((Product[])(results[3]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getProductListAsync(string sessionID, string onlyIfNewerThan) {
            this.getProductListAsync(sessionID, onlyIfNewerThan, null);
        }
        
        public void getProductListAsync(string sessionID, string onlyIfNewerThan, object userState) {
            if ((this.getProductListOperationCompleted == null)) {
                this.getProductListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetProductListOperationCompleted);
            }
            this.InvokeAsync("getProductList", new object[] {
                        sessionID,
                        onlyIfNewerThan}, this.getProductListOperationCompleted, userState);
        }
        
        private void OngetProductListOperationCompleted(object arg) {
            if ((this.getProductListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getProductListCompleted(this, new getProductListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getDeliveryMethodList(string sessionID, string onlyIfNewerThan, out DeliveryMethod[] deliveryMethods) {
            object[] results = this.Invoke("getDeliveryMethodList", new object[] {
                        sessionID,
                        onlyIfNewerThan});
            deliveryMethods = ((DeliveryMethod[])(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetDeliveryMethodList(string sessionID, string onlyIfNewerThan, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getDeliveryMethodList", new object[] {
                        sessionID,
                        onlyIfNewerThan}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetDeliveryMethodList(System.IAsyncResult asyncResult, out DeliveryMethod[] deliveryMethods) {
            object[] results = this.EndInvoke(asyncResult);
            deliveryMethods = ((DeliveryMethod[])(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getDeliveryMethodListAsync(string sessionID, string onlyIfNewerThan) {
            this.getDeliveryMethodListAsync(sessionID, onlyIfNewerThan, null);
        }
        
        public void getDeliveryMethodListAsync(string sessionID, string onlyIfNewerThan, object userState) {
            if ((this.getDeliveryMethodListOperationCompleted == null)) {
                this.getDeliveryMethodListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDeliveryMethodListOperationCompleted);
            }
            this.InvokeAsync("getDeliveryMethodList", new object[] {
                        sessionID,
                        onlyIfNewerThan}, this.getDeliveryMethodListOperationCompleted, userState);
        }
        
        private void OngetDeliveryMethodListOperationCompleted(object arg) {
            if ((this.getDeliveryMethodListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getDeliveryMethodListCompleted(this, new getDeliveryMethodListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getDeliveryCountryList(string sessionID, string onlyIfNewerThan, out Country[] deliveryCountries) {
            object[] results = this.Invoke("getDeliveryCountryList", new object[] {
                        sessionID,
                        onlyIfNewerThan});
            deliveryCountries = ((Country[])(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetDeliveryCountryList(string sessionID, string onlyIfNewerThan, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getDeliveryCountryList", new object[] {
                        sessionID,
                        onlyIfNewerThan}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetDeliveryCountryList(System.IAsyncResult asyncResult, out Country[] deliveryCountries) {
            object[] results = this.EndInvoke(asyncResult);
            deliveryCountries = ((Country[])(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getDeliveryCountryListAsync(string sessionID, string onlyIfNewerThan) {
            this.getDeliveryCountryListAsync(sessionID, onlyIfNewerThan, null);
        }
        
        public void getDeliveryCountryListAsync(string sessionID, string onlyIfNewerThan, object userState) {
            if ((this.getDeliveryCountryListOperationCompleted == null)) {
                this.getDeliveryCountryListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDeliveryCountryListOperationCompleted);
            }
            this.InvokeAsync("getDeliveryCountryList", new object[] {
                        sessionID,
                        onlyIfNewerThan}, this.getDeliveryCountryListOperationCompleted, userState);
        }
        
        private void OngetDeliveryCountryListOperationCompleted(object arg) {
            if ((this.getDeliveryCountryListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getDeliveryCountryListCompleted(this, new getDeliveryCountryListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getOutletList(string sessionID, string onlyIfNewerThan, out Outlet[] outlets) {
            object[] results = this.Invoke("getOutletList", new object[] {
                        sessionID,
                        onlyIfNewerThan});
            outlets = ((Outlet[])(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetOutletList(string sessionID, string onlyIfNewerThan, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getOutletList", new object[] {
                        sessionID,
                        onlyIfNewerThan}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetOutletList(System.IAsyncResult asyncResult, out Outlet[] outlets) {
            object[] results = this.EndInvoke(asyncResult);
            outlets = ((Outlet[])(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getOutletListAsync(string sessionID, string onlyIfNewerThan) {
            this.getOutletListAsync(sessionID, onlyIfNewerThan, null);
        }
        
        public void getOutletListAsync(string sessionID, string onlyIfNewerThan, object userState) {
            if ((this.getOutletListOperationCompleted == null)) {
                this.getOutletListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetOutletListOperationCompleted);
            }
            this.InvokeAsync("getOutletList", new object[] {
                        sessionID,
                        onlyIfNewerThan}, this.getOutletListOperationCompleted, userState);
        }
        
        private void OngetOutletListOperationCompleted(object arg) {
            if ((this.getOutletListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getOutletListCompleted(this, new getOutletListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getOutletListByFormat(string sessionID, string format, string onlyIfNewerThan, out string outlets) {
            object[] results = this.Invoke("getOutletListByFormat", new object[] {
                        sessionID,
                        format,
                        onlyIfNewerThan});
            outlets = ((string)(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetOutletListByFormat(string sessionID, string format, string onlyIfNewerThan, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getOutletListByFormat", new object[] {
                        sessionID,
                        format,
                        onlyIfNewerThan}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetOutletListByFormat(System.IAsyncResult asyncResult, out string outlets) {
            object[] results = this.EndInvoke(asyncResult);
            outlets = ((string)(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getOutletListByFormatAsync(string sessionID, string format, string onlyIfNewerThan) {
            this.getOutletListByFormatAsync(sessionID, format, onlyIfNewerThan, null);
        }
        
        public void getOutletListByFormatAsync(string sessionID, string format, string onlyIfNewerThan, object userState) {
            if ((this.getOutletListByFormatOperationCompleted == null)) {
                this.getOutletListByFormatOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetOutletListByFormatOperationCompleted);
            }
            this.InvokeAsync("getOutletListByFormat", new object[] {
                        sessionID,
                        format,
                        onlyIfNewerThan}, this.getOutletListByFormatOperationCompleted, userState);
        }
        
        private void OngetOutletListByFormatOperationCompleted(object arg) {
            if ((this.getOutletListByFormatCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getOutletListByFormatCompleted(this, new getOutletListByFormatCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getCreditCardList(string sessionID, string onlyIfNewerThan, out CreditCard[] creditCards) {
            object[] results = this.Invoke("getCreditCardList", new object[] {
                        sessionID,
                        onlyIfNewerThan});
            creditCards = ((CreditCard[])(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetCreditCardList(string sessionID, string onlyIfNewerThan, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getCreditCardList", new object[] {
                        sessionID,
                        onlyIfNewerThan}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetCreditCardList(System.IAsyncResult asyncResult, out CreditCard[] creditCards) {
            object[] results = this.EndInvoke(asyncResult);
            creditCards = ((CreditCard[])(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getCreditCardListAsync(string sessionID, string onlyIfNewerThan) {
            this.getCreditCardListAsync(sessionID, onlyIfNewerThan, null);
        }
        
        public void getCreditCardListAsync(string sessionID, string onlyIfNewerThan, object userState) {
            if ((this.getCreditCardListOperationCompleted == null)) {
                this.getCreditCardListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCreditCardListOperationCompleted);
            }
            this.InvokeAsync("getCreditCardList", new object[] {
                        sessionID,
                        onlyIfNewerThan}, this.getCreditCardListOperationCompleted, userState);
        }
        
        private void OngetCreditCardListOperationCompleted(object arg) {
            if ((this.getCreditCardListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCreditCardListCompleted(this, new getCreditCardListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getGroupSetList(string sessionID, string onlyIfNewerThan, out GroupSet[] groupSets) {
            object[] results = this.Invoke("getGroupSetList", new object[] {
                        sessionID,
                        onlyIfNewerThan});
            groupSets = ((GroupSet[])(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetGroupSetList(string sessionID, string onlyIfNewerThan, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getGroupSetList", new object[] {
                        sessionID,
                        onlyIfNewerThan}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetGroupSetList(System.IAsyncResult asyncResult, out GroupSet[] groupSets) {
            object[] results = this.EndInvoke(asyncResult);
            groupSets = ((GroupSet[])(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getGroupSetListAsync(string sessionID, string onlyIfNewerThan) {
            this.getGroupSetListAsync(sessionID, onlyIfNewerThan, null);
        }
        
        public void getGroupSetListAsync(string sessionID, string onlyIfNewerThan, object userState) {
            if ((this.getGroupSetListOperationCompleted == null)) {
                this.getGroupSetListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetGroupSetListOperationCompleted);
            }
            this.InvokeAsync("getGroupSetList", new object[] {
                        sessionID,
                        onlyIfNewerThan}, this.getGroupSetListOperationCompleted, userState);
        }
        
        private void OngetGroupSetListOperationCompleted(object arg) {
            if ((this.getGroupSetListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getGroupSetListCompleted(this, new getGroupSetListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getMainDataCombined(string sessionID, string onlyIfNewerThan, out string expiresSoft, out string expiresHard, out Product[] products, out DeliveryMethod[] deliveryMethods, out Country[] deliveryCountries, out Outlet[] outlets, out CreditCard[] creditCards, out GroupSet[] groupSets) {
            object[] results = this.Invoke("getMainDataCombined", new object[] {
                        sessionID,
                        onlyIfNewerThan});
            expiresSoft = ((string)(results[1]));
            expiresHard = ((string)(results[2]));
            products = ((Product[])(results[3]));
            deliveryMethods = ((DeliveryMethod[])(results[4]));
            deliveryCountries = ((Country[])(results[5]));
            outlets = ((Outlet[])(results[6]));
            creditCards = ((CreditCard[])(results[7]));
            groupSets = ((GroupSet[])(results[8]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetMainDataCombined(string sessionID, string onlyIfNewerThan, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getMainDataCombined", new object[] {
                        sessionID,
                        onlyIfNewerThan}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetMainDataCombined(System.IAsyncResult asyncResult, out string expiresSoft, out string expiresHard, out Product[] products, out DeliveryMethod[] deliveryMethods, out Country[] deliveryCountries, out Outlet[] outlets, out CreditCard[] creditCards, out GroupSet[] groupSets) {
            object[] results = this.EndInvoke(asyncResult);
            expiresSoft = ((string)(results[1]));
            expiresHard = ((string)(results[2]));
            products = ((Product[])(results[3]));
            deliveryMethods = ((DeliveryMethod[])(results[4]));
            deliveryCountries = ((Country[])(results[5]));
            outlets = ((Outlet[])(results[6]));
            creditCards = ((CreditCard[])(results[7]));
            groupSets = ((GroupSet[])(results[8]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getMainDataCombinedAsync(string sessionID, string onlyIfNewerThan) {
            this.getMainDataCombinedAsync(sessionID, onlyIfNewerThan, null);
        }
        
        public void getMainDataCombinedAsync(string sessionID, string onlyIfNewerThan, object userState) {
            if ((this.getMainDataCombinedOperationCompleted == null)) {
                this.getMainDataCombinedOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMainDataCombinedOperationCompleted);
            }
            this.InvokeAsync("getMainDataCombined", new object[] {
                        sessionID,
                        onlyIfNewerThan}, this.getMainDataCombinedOperationCompleted, userState);
        }
        
        private void OngetMainDataCombinedOperationCompleted(object arg) {
            if ((this.getMainDataCombinedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getMainDataCombinedCompleted(this, new getMainDataCombinedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getMainData(string sessionID, string onlyIfNewerThan, out string expiresSoft, out string expiresHard, out DeliveryMethod[] deliveryMethods, out Country[] deliveryCountries, out CreditCard[] creditCards, out GroupSet[] groupSets) {
            object[] results = this.Invoke("getMainData", new object[] {
                        sessionID,
                        onlyIfNewerThan});
            expiresSoft = ((string)(results[1]));
            expiresHard = ((string)(results[2]));
            deliveryMethods = ((DeliveryMethod[])(results[3]));
            deliveryCountries = ((Country[])(results[4]));
            creditCards = ((CreditCard[])(results[5]));
            groupSets = ((GroupSet[])(results[6]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetMainData(string sessionID, string onlyIfNewerThan, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getMainData", new object[] {
                        sessionID,
                        onlyIfNewerThan}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetMainData(System.IAsyncResult asyncResult, out string expiresSoft, out string expiresHard, out DeliveryMethod[] deliveryMethods, out Country[] deliveryCountries, out CreditCard[] creditCards, out GroupSet[] groupSets) {
            object[] results = this.EndInvoke(asyncResult);
            expiresSoft = ((string)(results[1]));
            expiresHard = ((string)(results[2]));
            deliveryMethods = ((DeliveryMethod[])(results[3]));
            deliveryCountries = ((Country[])(results[4]));
            creditCards = ((CreditCard[])(results[5]));
            groupSets = ((GroupSet[])(results[6]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getMainDataAsync(string sessionID, string onlyIfNewerThan) {
            this.getMainDataAsync(sessionID, onlyIfNewerThan, null);
        }
        
        public void getMainDataAsync(string sessionID, string onlyIfNewerThan, object userState) {
            if ((this.getMainDataOperationCompleted == null)) {
                this.getMainDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMainDataOperationCompleted);
            }
            this.InvokeAsync("getMainData", new object[] {
                        sessionID,
                        onlyIfNewerThan}, this.getMainDataOperationCompleted, userState);
        }
        
        private void OngetMainDataOperationCompleted(object arg) {
            if ((this.getMainDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getMainDataCompleted(this, new getMainDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getProductIDForFulfillerList(string sessionID, string fulfillerID, string onlyIfNewerThan, out ProductID[] products) {
            object[] results = this.Invoke("getProductIDForFulfillerList", new object[] {
                        sessionID,
                        fulfillerID,
                        onlyIfNewerThan});
            products = ((ProductID[])(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetProductIDForFulfillerList(string sessionID, string fulfillerID, string onlyIfNewerThan, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getProductIDForFulfillerList", new object[] {
                        sessionID,
                        fulfillerID,
                        onlyIfNewerThan}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetProductIDForFulfillerList(System.IAsyncResult asyncResult, out ProductID[] products) {
            object[] results = this.EndInvoke(asyncResult);
            products = ((ProductID[])(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getProductIDForFulfillerListAsync(string sessionID, string fulfillerID, string onlyIfNewerThan) {
            this.getProductIDForFulfillerListAsync(sessionID, fulfillerID, onlyIfNewerThan, null);
        }
        
        public void getProductIDForFulfillerListAsync(string sessionID, string fulfillerID, string onlyIfNewerThan, object userState) {
            if ((this.getProductIDForFulfillerListOperationCompleted == null)) {
                this.getProductIDForFulfillerListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetProductIDForFulfillerListOperationCompleted);
            }
            this.InvokeAsync("getProductIDForFulfillerList", new object[] {
                        sessionID,
                        fulfillerID,
                        onlyIfNewerThan}, this.getProductIDForFulfillerListOperationCompleted, userState);
        }
        
        private void OngetProductIDForFulfillerListOperationCompleted(object arg) {
            if ((this.getProductIDForFulfillerListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getProductIDForFulfillerListCompleted(this, new getProductIDForFulfillerListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getVersionInfo(AppStandard.Model.GallavoService.Program program, AppStandard.Model.GallavoService.NamedID customer, AppStandard.Model.GallavoService.NamedID keyaccount, string language, string country, out string currentVersion, out string recommendedVersion, out string oldestWorkingVersion, out string downloadURL, out string infoText) {
            object[] results = this.Invoke("getVersionInfo", new object[] {
                        program,
                        customer,
                        keyaccount,
                        language,
                        country});
            currentVersion = ((string)(results[1]));
            recommendedVersion = ((string)(results[2]));
            oldestWorkingVersion = ((string)(results[3]));
            downloadURL = ((string)(results[4]));
            infoText = ((string)(results[5]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetVersionInfo(AppStandard.Model.GallavoService.Program program, AppStandard.Model.GallavoService.NamedID customer, AppStandard.Model.GallavoService.NamedID keyaccount, string language, string country, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getVersionInfo", new object[] {
                        program,
                        customer,
                        keyaccount,
                        language,
                        country}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetVersionInfo(System.IAsyncResult asyncResult, out string currentVersion, out string recommendedVersion, out string oldestWorkingVersion, out string downloadURL, out string infoText) {
            object[] results = this.EndInvoke(asyncResult);
            currentVersion = ((string)(results[1]));
            recommendedVersion = ((string)(results[2]));
            oldestWorkingVersion = ((string)(results[3]));
            downloadURL = ((string)(results[4]));
            infoText = ((string)(results[5]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getVersionInfoAsync(AppStandard.Model.GallavoService.Program program, AppStandard.Model.GallavoService.NamedID customer, AppStandard.Model.GallavoService.NamedID keyaccount, string language, string country) {
            this.getVersionInfoAsync(program, customer, keyaccount, language, country, null);
        }
        
        public void getVersionInfoAsync(AppStandard.Model.GallavoService.Program program, AppStandard.Model.GallavoService.NamedID customer, AppStandard.Model.GallavoService.NamedID keyaccount, string language, string country, object userState) {
            if ((this.getVersionInfoOperationCompleted == null)) {
                this.getVersionInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetVersionInfoOperationCompleted);
            }
            this.InvokeAsync("getVersionInfo", new object[] {
                        program,
                        customer,
                        keyaccount,
                        language,
                        country}, this.getVersionInfoOperationCompleted, userState);
        }
        
        private void OngetVersionInfoOperationCompleted(object arg) {
            if ((this.getVersionInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getVersionInfoCompleted(this, new getVersionInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID openOrder(string sessionID, out string orderID) {
            object[] results = this.Invoke("openOrder", new object[] {
                        sessionID});
            orderID = ((string)(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BeginopenOrder(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("openOrder", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndopenOrder(System.IAsyncResult asyncResult, out string orderID) {
            object[] results = this.EndInvoke(asyncResult);
            orderID = ((string)(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void openOrderAsync(string sessionID) {
            this.openOrderAsync(sessionID, null);
        }
        
        public void openOrderAsync(string sessionID, object userState) {
            if ((this.openOrderOperationCompleted == null)) {
                this.openOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnopenOrderOperationCompleted);
            }
            this.InvokeAsync("openOrder", new object[] {
                        sessionID}, this.openOrderOperationCompleted, userState);
        }
        
        private void OnopenOrderOperationCompleted(object arg) {
            if ((this.openOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.openOrderCompleted(this, new openOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID closeOrder(string sessionID, AppStandard.Model.GallavoService.NamedID mode, out string invoiceNumber) {
            object[] results = this.Invoke("closeOrder", new object[] {
                        sessionID,
                        mode});
            invoiceNumber = ((string)(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegincloseOrder(string sessionID, AppStandard.Model.GallavoService.NamedID mode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("closeOrder", new object[] {
                        sessionID,
                        mode}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndcloseOrder(System.IAsyncResult asyncResult, out string invoiceNumber) {
            object[] results = this.EndInvoke(asyncResult);
            invoiceNumber = ((string)(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void closeOrderAsync(string sessionID, AppStandard.Model.GallavoService.NamedID mode) {
            this.closeOrderAsync(sessionID, mode, null);
        }
        
        public void closeOrderAsync(string sessionID, AppStandard.Model.GallavoService.NamedID mode, object userState) {
            if ((this.closeOrderOperationCompleted == null)) {
                this.closeOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OncloseOrderOperationCompleted);
            }
            this.InvokeAsync("closeOrder", new object[] {
                        sessionID,
                        mode}, this.closeOrderOperationCompleted, userState);
        }
        
        private void OncloseOrderOperationCompleted(object arg) {
            if ((this.closeOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.closeOrderCompleted(this, new closeOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getCurrentOpenOrder(string sessionID, out string orderID) {
            object[] results = this.Invoke("getCurrentOpenOrder", new object[] {
                        sessionID});
            orderID = ((string)(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetCurrentOpenOrder(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getCurrentOpenOrder", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetCurrentOpenOrder(System.IAsyncResult asyncResult, out string orderID) {
            object[] results = this.EndInvoke(asyncResult);
            orderID = ((string)(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getCurrentOpenOrderAsync(string sessionID) {
            this.getCurrentOpenOrderAsync(sessionID, null);
        }
        
        public void getCurrentOpenOrderAsync(string sessionID, object userState) {
            if ((this.getCurrentOpenOrderOperationCompleted == null)) {
                this.getCurrentOpenOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCurrentOpenOrderOperationCompleted);
            }
            this.InvokeAsync("getCurrentOpenOrder", new object[] {
                        sessionID}, this.getCurrentOpenOrderOperationCompleted, userState);
        }
        
        private void OngetCurrentOpenOrderOperationCompleted(object arg) {
            if ((this.getCurrentOpenOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCurrentOpenOrderCompleted(this, new getCurrentOpenOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID verifyVoucher(string sessionID, string voucher) {
            object[] results = this.Invoke("verifyVoucher", new object[] {
                        sessionID,
                        voucher});
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BeginverifyVoucher(string sessionID, string voucher, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("verifyVoucher", new object[] {
                        sessionID,
                        voucher}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndverifyVoucher(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void verifyVoucherAsync(string sessionID, string voucher) {
            this.verifyVoucherAsync(sessionID, voucher, null);
        }
        
        public void verifyVoucherAsync(string sessionID, string voucher, object userState) {
            if ((this.verifyVoucherOperationCompleted == null)) {
                this.verifyVoucherOperationCompleted = new System.Threading.SendOrPostCallback(this.OnverifyVoucherOperationCompleted);
            }
            this.InvokeAsync("verifyVoucher", new object[] {
                        sessionID,
                        voucher}, this.verifyVoucherOperationCompleted, userState);
        }
        
        private void OnverifyVoucherOperationCompleted(object arg) {
            if ((this.verifyVoucherCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.verifyVoucherCompleted(this, new verifyVoucherCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID verifyPayment(string sessionID, string PaymentXML, int priceTotal, string currency, out string URL, out string transactionID) {
            object[] results = this.Invoke("verifyPayment", new object[] {
                        sessionID,
                        PaymentXML,
                        priceTotal,
                        currency});
            URL = ((string)(results[1]));
            transactionID = ((string)(results[2]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BeginverifyPayment(string sessionID, string PaymentXML, int priceTotal, string currency, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("verifyPayment", new object[] {
                        sessionID,
                        PaymentXML,
                        priceTotal,
                        currency}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndverifyPayment(System.IAsyncResult asyncResult, out string URL, out string transactionID) {
            object[] results = this.EndInvoke(asyncResult);
            URL = ((string)(results[1]));
            transactionID = ((string)(results[2]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void verifyPaymentAsync(string sessionID, string PaymentXML, int priceTotal, string currency) {
            this.verifyPaymentAsync(sessionID, PaymentXML, priceTotal, currency, null);
        }
        
        public void verifyPaymentAsync(string sessionID, string PaymentXML, int priceTotal, string currency, object userState) {
            if ((this.verifyPaymentOperationCompleted == null)) {
                this.verifyPaymentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnverifyPaymentOperationCompleted);
            }
            this.InvokeAsync("verifyPayment", new object[] {
                        sessionID,
                        PaymentXML,
                        priceTotal,
                        currency}, this.verifyPaymentOperationCompleted, userState);
        }
        
        private void OnverifyPaymentOperationCompleted(object arg) {
            if ((this.verifyPaymentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.verifyPaymentCompleted(this, new verifyPaymentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID verifyOrderPayment(string sessionID) {
            object[] results = this.Invoke("verifyOrderPayment", new object[] {
                        sessionID});
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BeginverifyOrderPayment(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("verifyOrderPayment", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndverifyOrderPayment(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void verifyOrderPaymentAsync(string sessionID) {
            this.verifyOrderPaymentAsync(sessionID, null);
        }
        
        public void verifyOrderPaymentAsync(string sessionID, object userState) {
            if ((this.verifyOrderPaymentOperationCompleted == null)) {
                this.verifyOrderPaymentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnverifyOrderPaymentOperationCompleted);
            }
            this.InvokeAsync("verifyOrderPayment", new object[] {
                        sessionID}, this.verifyOrderPaymentOperationCompleted, userState);
        }
        
        private void OnverifyOrderPaymentOperationCompleted(object arg) {
            if ((this.verifyOrderPaymentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.verifyOrderPaymentCompleted(this, new verifyOrderPaymentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getShipmentCost(string sessionID, string GALLAVOOrderXML, string format, out int priceShipment, out int vatpercentShipment, out string shipmentInfo) {
            object[] results = this.Invoke("getShipmentCost", new object[] {
                        sessionID,
                        GALLAVOOrderXML,
                        format});
            priceShipment = ((int)(results[1]));
            vatpercentShipment = ((int)(results[2]));
            shipmentInfo = ((string)(results[3]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetShipmentCost(string sessionID, string GALLAVOOrderXML, string format, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getShipmentCost", new object[] {
                        sessionID,
                        GALLAVOOrderXML,
                        format}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetShipmentCost(System.IAsyncResult asyncResult, out int priceShipment, out int vatpercentShipment, out string shipmentInfo) {
            object[] results = this.EndInvoke(asyncResult);
            priceShipment = ((int)(results[1]));
            vatpercentShipment = ((int)(results[2]));
            shipmentInfo = ((string)(results[3]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getShipmentCostAsync(string sessionID, string GALLAVOOrderXML, string format) {
            this.getShipmentCostAsync(sessionID, GALLAVOOrderXML, format, null);
        }
        
        public void getShipmentCostAsync(string sessionID, string GALLAVOOrderXML, string format, object userState) {
            if ((this.getShipmentCostOperationCompleted == null)) {
                this.getShipmentCostOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetShipmentCostOperationCompleted);
            }
            this.InvokeAsync("getShipmentCost", new object[] {
                        sessionID,
                        GALLAVOOrderXML,
                        format}, this.getShipmentCostOperationCompleted, userState);
        }
        
        private void OngetShipmentCostOperationCompleted(object arg) {
            if ((this.getShipmentCostCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getShipmentCostCompleted(this, new getShipmentCostCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getShipmentInfo(string sessionID, string GALLAVOOrderXML, string responseType, out ShipmentInfo[] shipmentInfos) {
            object[] results = this.Invoke("getShipmentInfo", new object[] {
                        sessionID,
                        GALLAVOOrderXML,
                        responseType});
            shipmentInfos = ((ShipmentInfo[])(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetShipmentInfo(string sessionID, string GALLAVOOrderXML, string responseType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getShipmentInfo", new object[] {
                        sessionID,
                        GALLAVOOrderXML,
                        responseType}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetShipmentInfo(System.IAsyncResult asyncResult, out ShipmentInfo[] shipmentInfos) {
            object[] results = this.EndInvoke(asyncResult);
            shipmentInfos = ((ShipmentInfo[])(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getShipmentInfoAsync(string sessionID, string GALLAVOOrderXML, string responseType) {
            this.getShipmentInfoAsync(sessionID, GALLAVOOrderXML, responseType, null);
        }
        
        public void getShipmentInfoAsync(string sessionID, string GALLAVOOrderXML, string responseType, object userState) {
            if ((this.getShipmentInfoOperationCompleted == null)) {
                this.getShipmentInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetShipmentInfoOperationCompleted);
            }
            this.InvokeAsync("getShipmentInfo", new object[] {
                        sessionID,
                        GALLAVOOrderXML,
                        responseType}, this.getShipmentInfoOperationCompleted, userState);
        }
        
        private void OngetShipmentInfoOperationCompleted(object arg) {
            if ((this.getShipmentInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getShipmentInfoCompleted(this, new getShipmentInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getRebateCost(string sessionID, string GALLAVOOrderXML, string format, out int priceRebate, out int vatpercentRebate, out string rebateInfo, out int validRebateNumber) {
            object[] results = this.Invoke("getRebateCost", new object[] {
                        sessionID,
                        GALLAVOOrderXML,
                        format});
            priceRebate = ((int)(results[1]));
            vatpercentRebate = ((int)(results[2]));
            rebateInfo = ((string)(results[3]));
            validRebateNumber = ((int)(results[4]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetRebateCost(string sessionID, string GALLAVOOrderXML, string format, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getRebateCost", new object[] {
                        sessionID,
                        GALLAVOOrderXML,
                        format}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetRebateCost(System.IAsyncResult asyncResult, out int priceRebate, out int vatpercentRebate, out string rebateInfo, out int validRebateNumber) {
            object[] results = this.EndInvoke(asyncResult);
            priceRebate = ((int)(results[1]));
            vatpercentRebate = ((int)(results[2]));
            rebateInfo = ((string)(results[3]));
            validRebateNumber = ((int)(results[4]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getRebateCostAsync(string sessionID, string GALLAVOOrderXML, string format) {
            this.getRebateCostAsync(sessionID, GALLAVOOrderXML, format, null);
        }
        
        public void getRebateCostAsync(string sessionID, string GALLAVOOrderXML, string format, object userState) {
            if ((this.getRebateCostOperationCompleted == null)) {
                this.getRebateCostOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetRebateCostOperationCompleted);
            }
            this.InvokeAsync("getRebateCost", new object[] {
                        sessionID,
                        GALLAVOOrderXML,
                        format}, this.getRebateCostOperationCompleted, userState);
        }
        
        private void OngetRebateCostOperationCompleted(object arg) {
            if ((this.getRebateCostCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getRebateCostCompleted(this, new getRebateCostCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getOffer(string sessionID, string GALLAVOOrderXML, string format, out string invoice, out int priceTotal, out int priceWithoutShipping) {
            object[] results = this.Invoke("getOffer", new object[] {
                        sessionID,
                        GALLAVOOrderXML,
                        format});
            invoice = ((string)(results[1]));
            priceTotal = ((int)(results[2]));
            priceWithoutShipping = ((int)(results[3]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetOffer(string sessionID, string GALLAVOOrderXML, string format, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getOffer", new object[] {
                        sessionID,
                        GALLAVOOrderXML,
                        format}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetOffer(System.IAsyncResult asyncResult, out string invoice, out int priceTotal, out int priceWithoutShipping) {
            object[] results = this.EndInvoke(asyncResult);
            invoice = ((string)(results[1]));
            priceTotal = ((int)(results[2]));
            priceWithoutShipping = ((int)(results[3]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getOfferAsync(string sessionID, string GALLAVOOrderXML, string format) {
            this.getOfferAsync(sessionID, GALLAVOOrderXML, format, null);
        }
        
        public void getOfferAsync(string sessionID, string GALLAVOOrderXML, string format, object userState) {
            if ((this.getOfferOperationCompleted == null)) {
                this.getOfferOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetOfferOperationCompleted);
            }
            this.InvokeAsync("getOffer", new object[] {
                        sessionID,
                        GALLAVOOrderXML,
                        format}, this.getOfferOperationCompleted, userState);
        }
        
        private void OngetOfferOperationCompleted(object arg) {
            if ((this.getOfferCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getOfferCompleted(this, new getOfferCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID setGALLAVOOrderXML(string sessionID, string GALLAVOOrderXML) {
            object[] results = this.Invoke("setGALLAVOOrderXML", new object[] {
                        sessionID,
                        GALLAVOOrderXML});
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BeginsetGALLAVOOrderXML(string sessionID, string GALLAVOOrderXML, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setGALLAVOOrderXML", new object[] {
                        sessionID,
                        GALLAVOOrderXML}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndsetGALLAVOOrderXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void setGALLAVOOrderXMLAsync(string sessionID, string GALLAVOOrderXML) {
            this.setGALLAVOOrderXMLAsync(sessionID, GALLAVOOrderXML, null);
        }
        
        public void setGALLAVOOrderXMLAsync(string sessionID, string GALLAVOOrderXML, object userState) {
            if ((this.setGALLAVOOrderXMLOperationCompleted == null)) {
                this.setGALLAVOOrderXMLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetGALLAVOOrderXMLOperationCompleted);
            }
            this.InvokeAsync("setGALLAVOOrderXML", new object[] {
                        sessionID,
                        GALLAVOOrderXML}, this.setGALLAVOOrderXMLOperationCompleted, userState);
        }
        
        private void OnsetGALLAVOOrderXMLOperationCompleted(object arg) {
            if ((this.setGALLAVOOrderXMLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setGALLAVOOrderXMLCompleted(this, new setGALLAVOOrderXMLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getNextFile(string sessionID, out bool sendAnotherFile, out string filename, out string originalFilename, out int numberOfFilesSent, out int numberOfFilesTotal, out int bytesSent, out int bytesTotal, out bool isResent) {
            object[] results = this.Invoke("getNextFile", new object[] {
                        sessionID});
            sendAnotherFile = ((bool)(results[1]));
            filename = ((string)(results[2]));
            originalFilename = ((string)(results[3]));
            numberOfFilesSent = ((int)(results[4]));
            numberOfFilesTotal = ((int)(results[5]));
            bytesSent = ((int)(results[6]));
            bytesTotal = ((int)(results[7]));
            isResent = ((bool)(results[8]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetNextFile(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getNextFile", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetNextFile(System.IAsyncResult asyncResult, out bool sendAnotherFile, out string filename, out string originalFilename, out int numberOfFilesSent, out int numberOfFilesTotal, out int bytesSent, out int bytesTotal, out bool isResent) {
            object[] results = this.EndInvoke(asyncResult);
            sendAnotherFile = ((bool)(results[1]));
            filename = ((string)(results[2]));
            originalFilename = ((string)(results[3]));
            numberOfFilesSent = ((int)(results[4]));
            numberOfFilesTotal = ((int)(results[5]));
            bytesSent = ((int)(results[6]));
            bytesTotal = ((int)(results[7]));
            isResent = ((bool)(results[8]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getNextFileAsync(string sessionID) {
            this.getNextFileAsync(sessionID, null);
        }
        
        public void getNextFileAsync(string sessionID, object userState) {
            if ((this.getNextFileOperationCompleted == null)) {
                this.getNextFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetNextFileOperationCompleted);
            }
            this.InvokeAsync("getNextFile", new object[] {
                        sessionID}, this.getNextFileOperationCompleted, userState);
        }
        
        private void OngetNextFileOperationCompleted(object arg) {
            if ((this.getNextFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getNextFileCompleted(this, new getNextFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getNextFiles(string sessionID, out bool sendAnotherFile, out File[] files, out int numberOfFilesSent, out int numberOfFilesTotal, out int bytesSent, out int bytesTotal) {
            object[] results = this.Invoke("getNextFiles", new object[] {
                        sessionID});
            sendAnotherFile = ((bool)(results[1]));
            files = ((File[])(results[2]));
            numberOfFilesSent = ((int)(results[3]));
            numberOfFilesTotal = ((int)(results[4]));
            bytesSent = ((int)(results[5]));
            bytesTotal = ((int)(results[6]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetNextFiles(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getNextFiles", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetNextFiles(System.IAsyncResult asyncResult, out bool sendAnotherFile, out File[] files, out int numberOfFilesSent, out int numberOfFilesTotal, out int bytesSent, out int bytesTotal) {
            object[] results = this.EndInvoke(asyncResult);
            sendAnotherFile = ((bool)(results[1]));
            files = ((File[])(results[2]));
            numberOfFilesSent = ((int)(results[3]));
            numberOfFilesTotal = ((int)(results[4]));
            bytesSent = ((int)(results[5]));
            bytesTotal = ((int)(results[6]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getNextFilesAsync(string sessionID) {
            this.getNextFilesAsync(sessionID, null);
        }
        
        public void getNextFilesAsync(string sessionID, object userState) {
            if ((this.getNextFilesOperationCompleted == null)) {
                this.getNextFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetNextFilesOperationCompleted);
            }
            this.InvokeAsync("getNextFiles", new object[] {
                        sessionID}, this.getNextFilesOperationCompleted, userState);
        }
        
        private void OngetNextFilesOperationCompleted(object arg) {
            if ((this.getNextFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getNextFilesCompleted(this, new getNextFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        public void flushFiles(string sessionID) {
            this.Invoke("flushFiles", new object[] {
                        sessionID});
        }
        
        public System.IAsyncResult BeginflushFiles(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("flushFiles", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public void EndflushFiles(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void flushFilesAsync(string sessionID) {
            this.flushFilesAsync(sessionID, null);
        }
        
        public void flushFilesAsync(string sessionID, object userState) {
            if ((this.flushFilesOperationCompleted == null)) {
                this.flushFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnflushFilesOperationCompleted);
            }
            this.InvokeAsync("flushFiles", new object[] {
                        sessionID}, this.flushFilesOperationCompleted, userState);
        }
        
        private void OnflushFilesOperationCompleted(object arg) {
            if ((this.flushFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.flushFilesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID setFileDIME(string sessionID, string filename, int bytes, string type, base64Data data, string orderID) {
            object[] results = this.Invoke("setFileDIME", new object[] {
                        sessionID,
                        filename,
                        bytes,
                        type,
                        data,
                        orderID});
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BeginsetFileDIME(string sessionID, string filename, int bytes, string type, base64Data data, string orderID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setFileDIME", new object[] {
                        sessionID,
                        filename,
                        bytes,
                        type,
                        data,
                        orderID}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndsetFileDIME(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void setFileDIMEAsync(string sessionID, string filename, int bytes, string type, base64Data data, string orderID) {
            this.setFileDIMEAsync(sessionID, filename, bytes, type, data, orderID, null);
        }
        
        public void setFileDIMEAsync(string sessionID, string filename, int bytes, string type, base64Data data, string orderID, object userState) {
            if ((this.setFileDIMEOperationCompleted == null)) {
                this.setFileDIMEOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetFileDIMEOperationCompleted);
            }
            this.InvokeAsync("setFileDIME", new object[] {
                        sessionID,
                        filename,
                        bytes,
                        type,
                        data,
                        orderID}, this.setFileDIMEOperationCompleted, userState);
        }
        
        private void OnsetFileDIMEOperationCompleted(object arg) {
            if ((this.setFileDIMECompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setFileDIMECompleted(this, new setFileDIMECompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID setFileInline(string sessionID, string filename, int bytes, string type, string data) {
            object[] results = this.Invoke("setFileInline", new object[] {
                        sessionID,
                        filename,
                        bytes,
                        type,
                        data});
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BeginsetFileInline(string sessionID, string filename, int bytes, string type, string data, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setFileInline", new object[] {
                        sessionID,
                        filename,
                        bytes,
                        type,
                        data}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndsetFileInline(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void setFileInlineAsync(string sessionID, string filename, int bytes, string type, string data) {
            this.setFileInlineAsync(sessionID, filename, bytes, type, data, null);
        }
        
        public void setFileInlineAsync(string sessionID, string filename, int bytes, string type, string data, object userState) {
            if ((this.setFileInlineOperationCompleted == null)) {
                this.setFileInlineOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetFileInlineOperationCompleted);
            }
            this.InvokeAsync("setFileInline", new object[] {
                        sessionID,
                        filename,
                        bytes,
                        type,
                        data}, this.setFileInlineOperationCompleted, userState);
        }
        
        private void OnsetFileInlineOperationCompleted(object arg) {
            if ((this.setFileInlineCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setFileInlineCompleted(this, new setFileInlineCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getOrderHistoryList(string sessionID, out OrderHistory[] orderHistory) {
            object[] results = this.Invoke("getOrderHistoryList", new object[] {
                        sessionID});
            orderHistory = ((OrderHistory[])(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetOrderHistoryList(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getOrderHistoryList", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetOrderHistoryList(System.IAsyncResult asyncResult, out OrderHistory[] orderHistory) {
            object[] results = this.EndInvoke(asyncResult);
            orderHistory = ((OrderHistory[])(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getOrderHistoryListAsync(string sessionID) {
            this.getOrderHistoryListAsync(sessionID, null);
        }
        
        public void getOrderHistoryListAsync(string sessionID, object userState) {
            if ((this.getOrderHistoryListOperationCompleted == null)) {
                this.getOrderHistoryListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetOrderHistoryListOperationCompleted);
            }
            this.InvokeAsync("getOrderHistoryList", new object[] {
                        sessionID}, this.getOrderHistoryListOperationCompleted, userState);
        }
        
        private void OngetOrderHistoryListOperationCompleted(object arg) {
            if ((this.getOrderHistoryListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getOrderHistoryListCompleted(this, new getOrderHistoryListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID getOrderInvoice(string sessionID, string orderID, string format, out string invoice, out int priceTotal, out int priceWithoutShipping) {
            object[] results = this.Invoke("getOrderInvoice", new object[] {
                        sessionID,
                        orderID,
                        format});
            invoice = ((string)(results[1]));
            priceTotal = ((int)(results[2]));
            priceWithoutShipping = ((int)(results[3]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BegingetOrderInvoice(string sessionID, string orderID, string format, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getOrderInvoice", new object[] {
                        sessionID,
                        orderID,
                        format}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndgetOrderInvoice(System.IAsyncResult asyncResult, out string invoice, out int priceTotal, out int priceWithoutShipping) {
            object[] results = this.EndInvoke(asyncResult);
            invoice = ((string)(results[1]));
            priceTotal = ((int)(results[2]));
            priceWithoutShipping = ((int)(results[3]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void getOrderInvoiceAsync(string sessionID, string orderID, string format) {
            this.getOrderInvoiceAsync(sessionID, orderID, format, null);
        }
        
        public void getOrderInvoiceAsync(string sessionID, string orderID, string format, object userState) {
            if ((this.getOrderInvoiceOperationCompleted == null)) {
                this.getOrderInvoiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetOrderInvoiceOperationCompleted);
            }
            this.InvokeAsync("getOrderInvoice", new object[] {
                        sessionID,
                        orderID,
                        format}, this.getOrderInvoiceOperationCompleted, userState);
        }
        
        private void OngetOrderInvoiceOperationCompleted(object arg) {
            if ((this.getOrderInvoiceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getOrderInvoiceCompleted(this, new getOrderInvoiceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID prepareReorder(string sessionID, string orderID, out string reorderID, out string GALLAVOOrderXML) {
            object[] results = this.Invoke("prepareReorder", new object[] {
                        sessionID,
                        orderID});
            reorderID = ((string)(results[1]));
            GALLAVOOrderXML = ((string)(results[2]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BeginprepareReorder(string sessionID, string orderID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("prepareReorder", new object[] {
                        sessionID,
                        orderID}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EndprepareReorder(System.IAsyncResult asyncResult, out string reorderID, out string GALLAVOOrderXML) {
            object[] results = this.EndInvoke(asyncResult);
            reorderID = ((string)(results[1]));
            GALLAVOOrderXML = ((string)(results[2]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void prepareReorderAsync(string sessionID, string orderID) {
            this.prepareReorderAsync(sessionID, orderID, null);
        }
        
        public void prepareReorderAsync(string sessionID, string orderID, object userState) {
            if ((this.prepareReorderOperationCompleted == null)) {
                this.prepareReorderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprepareReorderOperationCompleted);
            }
            this.InvokeAsync("prepareReorder", new object[] {
                        sessionID,
                        orderID}, this.prepareReorderOperationCompleted, userState);
        }
        
        private void OnprepareReorderOperationCompleted(object arg) {
            if ((this.prepareReorderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.prepareReorderCompleted(this, new prepareReorderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("returnCode")]
        public AppStandard.Model.GallavoService.NamedID uploadOrder(string sessionID, string filename, int bytes, bool lastFlag, out string orderID) {
            object[] results = this.Invoke("uploadOrder", new object[] {
                        sessionID,
                        filename,
                        bytes,
                        lastFlag});
            orderID = ((string)(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public System.IAsyncResult BeginuploadOrder(string sessionID, string filename, int bytes, bool lastFlag, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("uploadOrder", new object[] {
                        sessionID,
                        filename,
                        bytes,
                        lastFlag}, callback, asyncState);
        }
        
        public AppStandard.Model.GallavoService.NamedID EnduploadOrder(System.IAsyncResult asyncResult, out string orderID) {
            object[] results = this.EndInvoke(asyncResult);
            orderID = ((string)(results[1]));
            return ((AppStandard.Model.GallavoService.NamedID)(results[0]));
        }
        
        public void uploadOrderAsync(string sessionID, string filename, int bytes, bool lastFlag) {
            this.uploadOrderAsync(sessionID, filename, bytes, lastFlag, null);
        }
        
        public void uploadOrderAsync(string sessionID, string filename, int bytes, bool lastFlag, object userState) {
            if ((this.uploadOrderOperationCompleted == null)) {
                this.uploadOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnuploadOrderOperationCompleted);
            }
            this.InvokeAsync("uploadOrder", new object[] {
                        sessionID,
                        filename,
                        bytes,
                        lastFlag}, this.uploadOrderOperationCompleted, userState);
        }
        
        private void OnuploadOrderOperationCompleted(object arg) {
            if ((this.uploadOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.uploadOrderCompleted(this, new uploadOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://pts.example/GALLAVOServer", ResponseNamespace="http://pts.example/GALLAVOServer")]
        [return: System.Xml.Serialization.SoapElementAttribute("numerPlusOne")]
        public int ping(int number) {
            object[] results = this.Invoke("ping", new object[] {
                        number});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult Beginping(int number, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ping", new object[] {
                        number}, callback, asyncState);
        }
        
        public int Endping(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void pingAsync(int number) {
            this.pingAsync(number, null);
        }
        
        public void pingAsync(int number, object userState) {
            if ((this.pingOperationCompleted == null)) {
                this.pingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnpingOperationCompleted);
            }
            this.InvokeAsync("ping", new object[] {
                        number}, this.pingOperationCompleted, userState);
        }
        
        private void OnpingOperationCompleted(object arg) {
            if ((this.pingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.pingCompleted(this, new pingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }

}
