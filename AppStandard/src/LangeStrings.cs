namespace AppStandard
{
    /// <summary>
    /// Long texts: the SOAP 1.1 RPC/encoded request of the GALLAVOServer operation setFileDIME,
    /// with the file inline as base64. Start + one filled setFileDimeTemplate + End form one
    /// request. The caller fills #SESSION_ID#, #ORDER_ID#, #FILENAME# and #BASE64DATA#; bytes is
    /// 0 (the server takes the size of the data) and type is the JPEG image type.
    /// </summary>
    public static class LangeStrings
    {
        public const string setFileDimeTemplateStart =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"" +
            " xmlns:soapenc=\"http://schemas.xmlsoap.org/soap/encoding/\"" +
            " xmlns:tns=\"http://pts.example/GALLAVOServer\"" +
            " xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"" +
            " xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">" +
            "<soap:Body soap:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">";

        public const string setFileDimeTemplate =
            "<tns:setFileDIME>" +
            "<sessionID xsi:type=\"xsd:string\">#SESSION_ID#</sessionID>" +
            "<filename xsi:type=\"xsd:string\">#FILENAME#</filename>" +
            "<bytes xsi:type=\"xsd:int\">0</bytes>" +
            "<type xsi:type=\"xsd:string\">image/jpeg</type>" +
            "<data xsi:type=\"tns:base64Data\">#BASE64DATA#</data>" +
            "<orderID xsi:type=\"xsd:string\">#ORDER_ID#</orderID>" +
            "</tns:setFileDIME>";

        public const string setFileDimeTemplateEnd =
            "</soap:Body>" +
            "</soap:Envelope>";
    }
}
