/*
 * Records link waits as LinkWaitEntity rows: a start call inserts an open row stamped with the
 * current time and the link type, and the matching end call finds the newest open row of that type
 * and sets its end time. Start must come before end for an end to have any effect, and an end with
 * no open row does nothing. Reads go through the shared FreeSql instance, while writes go through
 * the injected repository.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using FreeSql;
using Garretor.Repositories;
using Garretor.Dispenser.Managers.SQLiteManagers;
using Garretor.Dispenser.Entities.LinkWaits;
using Garretor.Dispenser.Enums;

namespace Garretor.Dispenser.Managers.LinkWaits
{
    public class LinkWaitManager : SQLiteManager<LinkWaitEntity>, ILinkWaitManager
    {
        private readonly IRepository _repository;
        private readonly IFreeSql _freesql;

        public LinkWaitManager(IRepository repository) : base(repository)
        {
            _repository = repository;
            // Queries use the process-wide FreeSql instance from GlobalManager, not the
            // repository.
            _freesql = GlobalManager.Instance.FreeSql;
        }

        /// <summary>
        /// 挿入リンク待ち終了を記録する
        /// </summary>
        /// <returns></returns>
        public async Task DownStreamWaitEnd()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT * FROM LinkWaitEntity ");
            sb.Append("WHERE LinkType = @linktype AND WaitEndTime is NULL ");
            // The newest row by id wins, so if two downstream starts are open, one end closes only
            // the later one and the earlier stays open.
            sb.Append("ORDER BY id DESC LIMIT 1");
            var finds = _freesql.Select<LinkWaitEntity>()
                .WithSql(sb.ToString(), new { linktype = (int)LinkType.DownStreamLink })
                .ToList();
            // No open downstream wait means an end without a start, which is ignored.
            if( finds.Count > 0 )
            {
                finds[0].WaitEndTime = DateTime.Now;
                await _repository.UpdateAsync(finds[0]);
            }
        }

        /// <summary>
        /// 挿入リンク待ち開始を記録する
        /// </summary>
        /// <returns></returns>
        public async Task DownStreamWaitStart()
        {
            // WaitStartTime and CurrentTime each read the clock separately, so they may differ
            // slightly.
            await _repository.InsertAsync<LinkWaitEntity>(
                new LinkWaitEntity 
                {
                    CurrentTime = DateTime.Now, 
                    LinkType = LinkType.DownStreamLink, 
                    WaitStartTime = DateTime.Now 
                });
        }

        /// <summary>
        /// 待ち時間を挿入する
        /// </summary>
        /// <param name="linkWait"></param>
        /// <returns></returns>
        public async Task InsertLinkWait(LinkWaitEntity linkWait)
        {
            // Stores the caller's entity as given, without setting times or link type.
            await _repository.InsertAsync<LinkWaitEntity>(linkWait);
        }

        /// <summary>
        /// リンク待ち終了を記録する
        /// </summary>
        /// <returns></returns>
        public async Task UpStreamWaitEnd()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT * FROM LinkWaitEntity ");
            sb.Append("WHERE LinkType = @linktype AND WaitEndTime is NULL ");
            sb.Append("ORDER BY id DESC LIMIT 1");
            // Same lookup as the downstream end, filtered by the upstream type (0).
            var finds = _freesql.Select<LinkWaitEntity>()
                .WithSql(sb.ToString(), new { linktype = (int)LinkType.UpStreamLink})
                .ToList();
            if (finds.Count > 0)
            {
                finds[0].WaitEndTime = DateTime.Now;
                await _repository.UpdateAsync(finds[0]);
            }
        }

        /// <summary>
        /// リンク待ち開始を記録する
        /// </summary>
        /// <returns></returns>
        public async Task UpStreamWaitStart()
        {
            await _repository.InsertAsync<LinkWaitEntity>(
                new LinkWaitEntity 
                { 
                    CurrentTime = DateTime.Now, 
                    LinkType = LinkType.UpStreamLink, 
                    WaitStartTime = DateTime.Now 
                });
        }
    }
}
