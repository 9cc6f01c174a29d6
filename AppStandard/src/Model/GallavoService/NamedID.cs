using System.Xml.Serialization;

namespace AppStandard.Model.GallavoService
{
    /// <summary>
    /// An id with a name, as the order server's SOAP interface passes them: a call's return code
    /// (ID) with its text (name), or a named parameter.
    /// </summary>
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public class NamedID
    {
        public string ID;
        public string name;
    }

    /// <summary>
    /// The calling program, sent to openSession.
    /// </summary>
    [SoapType(Namespace = "http://pts.example/GALLAVOServer")]
    public class Program
    {
        public NamedID client;
        public NamedID version;
        public NamedID protocol;
    }
}
