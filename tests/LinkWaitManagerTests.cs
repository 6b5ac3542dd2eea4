/*
 * Checks LinkWaitManager through the shared GlobalManager connection, so every test reads and
 * writes the real dispenser.db in the working directory. xUnit builds a new instance per test, and
 * the constructor empties the LinkWaitEntity table first, so each test sees only its own rows. The
 * tests drive the manager's start, end and insert calls, then compare the rows read back in Id
 * order. The last test checks LinkWaitComparator without touching the database.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Garretor.Dispenser.Comparator.LinkWait;
using Garretor.Dispenser.Entities.LinkWaits;
using Garretor.Dispenser.Enums;
using Garretor.Dispenser.Managers;
using Garretor.Dispenser.Managers.LinkWaits;
using Garretor.Repositories;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Garretor.Dispenser.Tests
{
    public class LinkWaitManagerTests
    {
        private readonly IFreeSql _freeSql = GlobalManager.Instance.FreeSql;
        private readonly LinkWaitManager _manager;

        public LinkWaitManagerTests()
        {
            _manager = new LinkWaitManager(new Repository(_freeSql));
            // 自動同期でテーブルを作ってから空にする
            _freeSql.Select<LinkWaitEntity>().ToList();
            // Uses the same relative file as GlobalManager; the select just above must run first,
            // because on a fresh file the table does not exist yet and this DELETE would throw.
            using var connection = new SqliteConnection("Data Source=dispenser.db");
            connection.Open();
            new SqliteCommand("DELETE FROM LinkWaitEntity", connection).ExecuteNonQuery();
        }

        private LinkWaitEntity[] Rows()
        {
            // Ids rise with each insert, so ordering by Id makes position match insert order; the
            // plain SELECT guarantees no order.
            return _freeSql.Select<LinkWaitEntity>().ToList().OrderBy(r => r.Id).ToArray();
        }

        [Fact]
        public async Task StartsOpenARowOfTheirDirection()
        {
            await _manager.UpStreamWaitStart();
            await _manager.DownStreamWaitStart();

            // Expects one row per start call, in call order, and none closed yet.
            Assert.Equal(new[] { LinkType.UpStreamLink, LinkType.DownStreamLink }, Rows().Select(r => r.LinkType));
            Assert.All(Rows(), r => Assert.Null(r.WaitEndTime));
        }

        [Fact]
        public async Task EndClosesOnlyTheNewestOpenRowOfItsDirection()
        {
            await _manager.UpStreamWaitStart();
            await _manager.UpStreamWaitStart();
            await _manager.DownStreamWaitStart();
            await _manager.DownStreamWaitStart();

            await _manager.UpStreamWaitEnd();
            // Rows are up, up, down, down; only the second up row gets an end time, giving open,
            // closed, open, open. The down end then closes the fourth row alone.
            Assert.Equal(new[] { true, false, true, true }, Rows().Select(r => r.WaitEndTime == null));
            await _manager.DownStreamWaitEnd();
            Assert.Equal(new[] { true, false, true, false }, Rows().Select(r => r.WaitEndTime == null));
        }

        [Fact]
        public async Task EndWithNoOpenRowOfItsDirectionWritesNothing()
        {
            await _manager.DownStreamWaitStart();
            await _manager.UpStreamWaitEnd();

            // Expects the lone down row to stay open: an up end neither closes a row of the other
            // direction nor adds one.
            Assert.Null(Assert.Single(Rows()).WaitEndTime);
        }

        [Fact]
        public async Task InsertLinkWaitKeepsTimesAndDirection()
        {
            // The added ticks fill all seven sub-second digits, so the equality check fails unless
            // the time survives the round trip through the database to the tick.
            var start = new DateTime(2026, 1, 2, 3, 4, 5).AddTicks(1234567);
            await _manager.InsertLinkWait(new LinkWaitEntity
            {
                LinkType = LinkType.DownStreamLink, WaitStartTime = start, WaitEndTime = start.AddMinutes(1)
            });

            var row = Assert.Single(Rows());
            Assert.Equal((LinkType.DownStreamLink, start, start.AddMinutes(1)), (row.LinkType, row.WaitStartTime, row.WaitEndTime));
        }

        [Fact]
        public void ComparatorMatchesByDirectionAndStartTimeOnly()
        {
            var start = DateTime.Now;
            var rows = new[]
            {
                new LinkWaitModel { RowNum = 1, WaitStartTime = start },
                new LinkWaitModel { RowNum = 2, WaitStartTime = start, WaitEndTime = start },
                new LinkWaitModel { RowNum = 3, WaitStartTime = start, LinkType = LinkType.DownStreamLink }
            };

            // Rows 1 and 2 share the default LinkType and start time and differ only in end time,
            // so Distinct keeps 1 and drops 2; row 3 differs in LinkType and stays.
            Assert.Equal(new[] { 1, 3 }, rows.Distinct(new LinkWaitComparator()).Select(r => r.RowNum));
        }
    }
}
