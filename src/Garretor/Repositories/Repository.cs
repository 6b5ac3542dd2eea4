/*
 * Passes each save to the injected IFreeSql and awaits it, discarding the affected-row count, so
 * an update that matches no row still completes without error.
 */
using System.Threading.Tasks;

namespace Garretor.Repositories
{
    /// <summary>
    /// IFreeSql でエンティティを保存する
    /// </summary>
    public class Repository : IRepository
    {
        private readonly IFreeSql _freeSql;

        public Repository(IFreeSql freeSql)
        {
            _freeSql = freeSql;
        }

        /// <summary>
        /// 1 行を挿入する
        /// </summary>
        public async Task InsertAsync<T>(T entity)
        {
            await _freeSql.Insert(entity).ExecuteAffrowsAsync();
        }

        /// <summary>
        /// 主キーの一致する行を更新する
        /// </summary>
        public async Task UpdateAsync<T>(T entity)
        {
            // The entity is the parameter source: its key picks the row and its other properties
            // overwrite that row's columns.
            await _freeSql.Update<T>().SetSource(entity).ExecuteAffrowsAsync();
        }
    }
}
