/*
 * Runs against the shared GlobalManager connection, so dispenser.db is found relative to the
 * working directory; nothing is cleared first, so rows from earlier runs print too.
 */
using System;

using Garretor.Dispenser.Entities.LinkWaits;
using Garretor.Dispenser.Managers;
using Garretor.Dispenser.Managers.LinkWaits;
using Garretor.Repositories;

// リンク待ちを dispenser.db に記録し、全行を表示する
var freeSql = GlobalManager.Instance.FreeSql;
var manager = new LinkWaitManager(new Repository(freeSql));
await manager.UpStreamWaitStart();
await manager.DownStreamWaitStart();
await manager.UpStreamWaitEnd();
foreach (var row in freeSql.Select<LinkWaitEntity>().ToList())
{
    Console.WriteLine($"{row.Id} {row.LinkType} {row.WaitStartTime:O} {row.WaitEndTime:O}");
}
