namespace AppStandard.Model.RestAPI
{
    /// <summary>
    /// The registration data sent to the REST API of the order server. The member names are the
    /// ECML field names and go over the wire as they are.
    /// </summary>
    public class REST_RegisterUser
    {
        public string Login { get; set; }
        public string Password { get; set; }
        public string Ecom_ShipTo_Postal_Name_Prefix { get; set; }
        public string Ecom_ShipTo_Postal_Name_First { get; set; }
        public string Ecom_ShipTo_Postal_Name_Last { get; set; }
        public string Ecom_ShipTo_Postal_Street_Line1 { get; set; }
        public string Ecom_ShipTo_Postal_PostalCode { get; set; }
        public string Ecom_ShipTo_Postal_City { get; set; }
        public string Ecom_ShipTo_Postal_CountryCode { get; set; }
        public string Ecom_ShipTo_Postal_Street_Company1 { get; set; }
        public string Ecom_ShipTo_Online_Email { get; set; }
        public string Birthday { get; set; }
    }
}
