/*
 * Platform access to the device's contacts, offering the list both synchronously and as a Task.
 */
using AppStandard.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AppStandard.Interfaces
{
    public interface IContactService
    {
        System.Collections.Generic.IList<AppStandard.Model.Contact> GetContactList();

        Task<System.Collections.Generic.IList<AppStandard.Model.Contact>> GetContactListAsync();
    }
}
