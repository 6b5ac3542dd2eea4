/*
 * Declares paired start and end recording of upstream and downstream link waits, extending the
 * SQLite manager for link-wait entities.
 */
using System.Threading.Tasks;
using Garretor.Dispenser.Managers.SQLiteManagers;
using Garretor.Dispenser.Entities.LinkWaits;

namespace Garretor.Dispenser.Managers.LinkWaits
{
    public interface ILinkWaitManager : ISQLiteManager<LinkWaitEntity>
    {
        Task UpStreamWaitStart();
        Task UpStreamWaitEnd();
        Task DownStreamWaitStart();
        Task DownStreamWaitEnd();
    }
}
