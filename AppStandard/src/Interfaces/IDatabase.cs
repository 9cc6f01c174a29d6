using System.Collections.Generic;
using AppStandard.Model;

namespace AppStandard.Interfaces
{
    public interface IDatabase
    {
        // Settings stored in realm db.
        string ReadDBValue(string key);
        /// <summary>
        /// Returns the values of keys that start with the given prefix.
        /// </summary>
        List<string> ReadStartWithDBValue(string key);
        bool SaveDBValue(string key, string value);
        bool UpdateDBValue(string key, string value);
        bool DeleteDBValue(string key);

        // Stores all the translations in a realm db.
        Dictionary<string, string> ReadTranslationValues(string locale);

        // Saves and reads which Country and PLZ combination has been enterd on the checkout page with enter address manually
        List<Contact> GetLRUAddressList(string prefix);
    }
}
