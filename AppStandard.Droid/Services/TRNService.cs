using System.Web.Services;
using System.Xml.Serialization;

namespace AppStandard.Droid.Services
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void openSessionCompletedEventHandler(object sender, openSessionCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void openSessionLightCompletedEventHandler(object sender, openSessionLightCompletedEventArgs e);


	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void pingCompletedEventHandler(object sender, pingCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void prepareReorderCompletedEventHandler(object sender, prepareReorderCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void relocateCompletedEventHandler(object sender, relocateCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void setFileDIMECompletedEventHandler(object sender, setFileDIMECompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void setFileInlineCompletedEventHandler(object sender, setFileInlineCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void setGALLAVOOrderXMLCompletedEventHandler(object sender, setGALLAVOOrderXMLCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void setValueVoucherCompletedEventHandler(object sender, setValueVoucherCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void uploadOrderCompletedEventHandler(object sender, uploadOrderCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void validateSessionCompletedEventHandler(object sender, validateSessionCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void verifyOrderPaymentCompletedEventHandler(object sender, verifyOrderPaymentCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void verifyPaymentCompletedEventHandler(object sender, verifyPaymentCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void verifyVoucherCompletedEventHandler(object sender, verifyVoucherCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void getNextFilesCompletedEventHandler(object sender, getNextFilesCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void getOfferCompletedEventHandler(object sender, getOfferCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void getOrderHistoryListCompletedEventHandler(object sender, getOrderHistoryListCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void getOrderInvoiceCompletedEventHandler(object sender, getOrderInvoiceCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void getOutletListByFormatCompletedEventHandler(object sender, getOutletListByFormatCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void getOutletListCompletedEventHandler(object sender, getOutletListCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void getPluginDIMECompletedEventHandler(object sender, getPluginDIMECompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void getProductIDForFulfillerListCompletedEventHandler(object sender, getProductIDForFulfillerListCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void getProductListByFormatCompletedEventHandler(object sender, getProductListByFormatCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void getProductListCompletedEventHandler(object sender, getProductListCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void getRebateCostCompletedEventHandler(object sender, getRebateCostCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void getRelatedSalesByFormatCompletedEventHandler(object sender, getRelatedSalesByFormatCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void getServerListCompletedEventHandler(object sender, getServerListCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void getShipmentCostCompletedEventHandler(object sender, getShipmentCostCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void getShipmentInfoCompletedEventHandler(object sender, getShipmentInfoCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void getStringResourceCompletedEventHandler(object sender, getStringResourceCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void getVersionInfoCompletedEventHandler(object sender, getVersionInfoCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.7.3056.0")]
	public delegate void openOrderCompletedEventHandler(object sender, openOrderCompletedEventArgs e);
}
