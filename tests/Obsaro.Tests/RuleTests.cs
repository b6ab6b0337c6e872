/*
 * Pins down the data-layer behaviour that the service jobs depend on: change tracking after
 * Attach, paging, combined conditions, null columns and eager loading of a favourite's topic. Like
 * JobTests, each test starts from an empty database, so the ids count from 1.
 */
using System;
using System.Linq;
using NBear.Data;
using Obsaro.Entities;
using Xunit;

namespace Obsaro.Tests
{
    /// <summary>
    /// The rules that the jobs rest on.
    /// </summary>
    public class RuleTests : Database
    {
        [Fact]
        public void AnAttachedEntityUpdatesOnlyWhatWasSetAfterAttach()
        {
            Topic(1, 1, "a", hits: 4);

            // Hits is set before Attach and therefore does not count as a change, so the first
            // Save leaves hits at 4 and the title at "a".
            var topic = new Lists { ListId = 1, Hits = 9 };
            topic.Attach();
            Gateway.Default.Save(topic);
            Assert.Equal(new object[] { "a", 4 }, new object[] { service.GetTopic(1)._Title, service.GetTopic(1).Hits });

            // A field set after Attach is written on Save as an update of row 1: the expected
            // count of 1 shows that no new topic was added.
            topic.UserName = "bob";
            Gateway.Default.Save(topic);
            Lists stored = service.GetTopic(1);
            Assert.Equal(new object[] { "bob", "a", 4, 1 }, new object[] { stored.UserName, stored._Title, stored.Hits, service.GetMaxPage(1, 1) });

            Lists loaded = service.GetTopic(1);
            loaded._Content = "changed";
            // An entity loaded from the database is saved as an update even through
            // insert_Content, so the count stays at 1 and only the content changes.
            service.insert_Content(loaded);
            Assert.Equal(1, service.GetMaxPage(1, 1));
            Assert.Equal("changed", service.GetTopic(1)._Content);
        }

        [Fact]
        public void PagesSkipWholePagesAndStopAtTheEnd()
        {
            for (int i = 1; i <= 5; i++)
            {
                Topic(1, 1, "t" + i, hits: i);
            }
            for (int i = 1; i <= 21; i++)
            {
                service.insert_MsgContent(new Msg { To_userName = "bob", Msg_Title = "m" + i, Msg_DateTime = Day(i) });
            }

            // Sorted by ascending hits with two per page, page 2 skips t1 and t2, page 3 holds
            // only t5, and page 4 is empty.
            Assert.Equal(new[] { "t3", "t4" }, service.GetContentPage(2, 2, 0, 1, "Hits").Select(t => t._Title));
            Assert.Equal(new[] { "t5" }, service.GetContentPage(2, 3, 0, 1, "Hits").Select(t => t._Title));
            Assert.Empty(service.GetContentPage(2, 4, 0, 1, "Hits"));

            Msg[] inbox = service.GetMsgContent(5, "bob");
            Assert.Equal(20, inbox.Length);
            // With 5 as first argument the inbox returns 20 of the 21 messages, newest first, from
            // m21 down to m2.
            Assert.Equal(new[] { "m21", "m2" }, new[] { inbox.First().Msg_Title, inbox.Last().Msg_Title });
        }

        [Fact]
        public void ConditionsJoinedWithAndMustAllHold()
        {
            service.insert_MsgContent(new Msg { To_userName = "bob", IsRead = true });
            service.insert_MsgContent(new Msg { To_userName = "bob", ToIsDel = true });
            service.insert_MsgContent(new Msg { To_userName = "ann" });
            service.insert_MsgContent(new Msg { To_userName = "bob" });

            // Of bob's four test messages, only the plain one is unread and not deleted, so the
            // expected count is 1. The received count of 2 adds the read one and leaves out the
            // deleted one.
            Assert.Equal(1, service.GetMsgRead("bob"));
            Assert.Equal(2, service.GetMsgPost("bob", "TO"));
        }

        [Fact]
        public void ANullColumnLeavesTheFieldAtItsDefault()
        {
            // Only the key columns are filled, so every other field is read from a NULL column.
            Sql("INSERT INTO Msg (ID) VALUES (1); INSERT INTO Lists (ListId) VALUES (1); INSERT INTO fav (Listid) VALUES (1);");

            // NULL gives null for strings, DateTime.MinValue for dates, false for flags and 0 for
            // numbers.
            Assert.Equal(new object[] { 1, null, null, null, null, DateTime.MinValue, false, false, false }, Gateway.Default.Find<Msg>(1).GetPropertyValues());
            Assert.Equal(new object[] { 1, 0, 0, null, null, null, DateTime.MinValue, 0, false, 0 }, service.GetTopic(1).GetPropertyValues());
            Assert.Equal(new object[] { 1, null, DateTime.MinValue, 0 }, Gateway.Default.Find<fav>(1).GetPropertyValues());
        }

        [Fact]
        public void AFavouritesTopicIsLoadedOnceAndIsNullWhereNoneMatches()
        {
            Topic(1, 1, "a");
            service.insert_Fav(new fav { UserName = "ann", favID = 1, Add_DateTime = Day(2) });
            // Favourite 5 points at a topic that does not exist. It is dated earlier, so it comes
            // second in the list.
            service.insert_Fav(new fav { UserName = "ann", favID = 5, Add_DateTime = Day(1) });

            fav[] favs = service.GetFavContent(10, "ann");
            Assert.Equal("a", favs[0].Lists._Title);
            Assert.Null(favs[1].Lists);

            // The topic was read when GetFavContent ran, so renaming it afterwards does not change
            // the object already held.
            service.Update_Content("1", "b", "c", "1", "1");
            Assert.Equal("a", favs[0].Lists._Title);
        }
    }
}
