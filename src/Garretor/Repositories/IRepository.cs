/*
 * Write-only persistence: it can insert and update, but never read or delete.
 */
using System.Threading.Tasks;

namespace Garretor.Repositories
{
    /// <summary>
    /// エンティティを保存する
    /// </summary>
    public interface IRepository
    {
        Task InsertAsync<T>(T entity);
        Task UpdateAsync<T>(T entity);
    }
}
