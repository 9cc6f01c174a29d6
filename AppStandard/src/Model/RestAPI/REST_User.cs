using System.Collections.Generic;

namespace AppStandard.Model.RestAPI.RestUser
{
    /// <summary>
    /// A user as the REST API of the order server returns it: the ECML fields by name, with "Login"
    /// and "UserID".
    /// </summary>
    public class REST_User
    {
        public Dictionary<string, string> Content { get; set; }
    }
}
