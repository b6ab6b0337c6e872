/*
 * Checks each MessageService job on a fresh database: a test seeds rows through the service's
 * insert methods or the Topic helper, then calls its queries and updates and compares the results.
 * Row ids come from insert order, starting at 1, so the expected values depend on the order of the
 * inserts. Entity round trips are checked with Gateway.Default directly.
 */
using System.Linq;
using NBear.Data;
using Obsaro.Entities;
using Xunit;

namespace Obsaro.Tests
{
    /// <summary>
    /// One test a job of MessageService, on a database made from schema.sql.
    /// </summary>
    public class JobTests : Database
    {
        private static string[] Titles(Lists[] topics)
        {
            // Keeps the order of the results, so Assert.Equal also checks how the query sorted
            // them.
            return topics.Select(t => t._Title).ToArray();
        }

        private void TwoTopicsAndThreeFavourites()
        {
            // This gives topics 1 "a" and 2 "b". Ann favourites both of them, on day 1 and day 2,
            // and bob favourites topic 1 on day 3.
            Topic(1, 1, "a");
            Topic(1, 1, "b");
            service.insert_Fav(new fav { UserName = "ann", favID = 1, Add_DateTime = Day(1) });
            service.insert_Fav(new fav { UserName = "ann", favID = 2, Add_DateTime = Day(2) });
            service.insert_Fav(new fav { UserName = "bob", favID = 1, Add_DateTime = Day(3) });
        }

        [Fact]
        public void PostAndListTopics()
        {
            Topic(1, 1, "a", hits: 5);
            Topic(2, 1, "b", hits: 9);
            Topic(1, 2, "c", hits: 7);

            // With 0 as third argument both catalogs match, class 2 ("c") is left out, and the
            // padded order text still sorts b (9 hits) before a (5 hits). With 1, only catalog 1's
            // "a" is left.
            Assert.Equal(new[] { "b", "a" }, Titles(service.GetAllContent(10, 1, 0, 1, " Hits desc ")));
            Assert.Equal(new[] { "a" }, Titles(service.GetAllContent(10, 1, 1, 1, "Hits desc")));
            // With one row per page, page 1 holds b and page 2 holds a.
            Assert.Equal(new[] { "b" }, Titles(service.GetContentPage(1, 1, 0, 1, "Hits desc")));
            Assert.Equal(new[] { "a" }, Titles(service.GetContentPage(1, 2, 0, 1, "Hits desc")));
            Assert.Equal(new[] { "c" }, Titles(service.GetContentPage(10, 1, 1, 2, "Hits desc")));
            // The expected 2 is the number of class 1 topics across all catalogs, and 1 is the
            // number in catalog 1 alone.
            Assert.Equal(2, service.GetMaxPage(0, 1));
            Assert.Equal(1, service.GetMaxPage(1, 1));
        }

        [Fact]
        public void SearchTopics()
        {
            Topic(1, 1, "Hello world", "ann");
            Topic(2, 1, "Other", "bob");
            Topic(2, 3, "hello again", "bob");

            // A "topic" search matches "llo" anywhere in the title, and the class 3 topic is
            // expected here even though the fourth argument is 1.
            Assert.Equal(new[] { "Hello world", "hello again" }, Titles(service.GetAllContent(10, 1, 0, 1, "llo", "topic", "ListId")));
            Assert.Equal(new[] { "hello again" }, Titles(service.GetAllContent(10, 1, 2, 1, "llo", "topic", "ListId")));
            Assert.Equal(new[] { "Other", "hello again" }, Titles(service.GetAllContent(10, 1, 0, 1, "bob", "user", "ListId")));
            // A "user" search needs the whole name: "bo" matches nothing.
            Assert.Empty(service.GetAllContent(10, 1, 0, 1, "bo", "user", "ListId"));
            Assert.Equal(new[] { "Hello world" }, Titles(service.GetAllContent(10, 1, 1, 1, "ann", "user", "ListId")));
            Assert.Equal(2, service.GetMaxPage(0, 1, "llo", "topic"));
            Assert.Equal(1, service.GetMaxPage(1, 1, "llo", "topic"));
            // The expected 2 is bob's topics across all catalogs, and 0 is the result for catalog
            // 1, which has none of his.
            Assert.Equal(2, service.GetMaxPage(2, 1, "bob", "user"));
            Assert.Equal(0, service.GetMaxPage(1, 1, "bob", "user"));
            Assert.Equal(2, service.GetUserPost("bob"));
        }

        [Fact]
        public void ReadTopicHitsAndSticky()
        {
            Topic(1, 1, "a");

            Assert.Equal("a", service.GetTopic(1)._Title);
            Assert.Equal(new[] { "a" }, Titles(service.GetTitle(1)));
            // A missing id gives null, not an exception.
            Assert.Null(service.GetTopic(2));

            // "hits" and "Reply" each add one, "delReply" takes one away, "istop" flips the sticky
            // flag, and "other" changes nothing. The expected values are 2 hits and 2 − 1 = 1
            // reply.
            service.Update_Topic(1, "hits");
            service.Update_Topic(1, "hits");
            service.Update_Topic(1, "istop");
            service.Update_Topic(1, "Reply");
            service.Update_Topic(1, "Reply");
            service.Update_Topic(1, "delReply");
            service.Update_Topic(1, "other");
            Lists topic = service.GetTopic(1);
            Assert.Equal(2, topic.Hits);
            Assert.True(topic.IsTop);
            Assert.Equal(1, topic.Reply);

            // A second "istop" flips the flag back to false.
            service.Update_Topic(1, "istop");
            Assert.False(service.GetTopic(1).IsTop);
        }

        [Fact]
        public void EditTopic()
        {
            service.insert_Content(new Lists { Catalog = 1, Class = 1, _Title = "a", _Content = "b", UserName = "ann", _Date = Day(3), Hits = 4, Reply = 2 });

            // The id, catalog and class are passed as text and stored as numbers (5, 6). The
            // author, date, hit count and reply count are expected to stay as inserted.
            service.Update_Content("1", "new title", "new text", "5", "6");
            Lists topic = service.GetTopic(1);
            Assert.Equal(new object[] { "new title", "new text", 5, 6 }, new object[] { topic._Title, topic._Content, topic.Catalog, topic.Class });
            Assert.Equal(new object[] { "ann", Day(3), 4, 2 }, new object[] { topic.UserName, topic._Date, topic.Hits, topic.Reply });

            // With two arguments only the class changes, and the title and catalog keep the values
            // of the earlier edit.
            service.Update_Content("1", "7");
            topic = service.GetTopic(1);
            Assert.Equal(7, topic.Class);
            Assert.Equal(new object[] { "new title", 5 }, new object[] { topic._Title, topic.Catalog });
        }

        [Fact]
        public void DeleteTopic()
        {
            TwoTopicsAndThreeFavourites();

            // Deleting topic 1 also removes the favourites that point at it: ann's and bob's for
            // topic 1 go, and ann's for topic 2 stays.
            service.Delete_Content(1);

            Assert.Null(service.GetTopic(1));
            Assert.NotNull(service.GetTopic(2));
            Assert.Equal(2, service.GetFavContent(10, "ann").Single().favID);
            Assert.Equal(0, service.GetFavPost("bob"));
        }

        [Fact]
        public void Replies()
        {
            // The topic starts with a reply count of 3, so deleting a reply later shows up as 2.
            service.insert_Content(new Lists { _Title = "a", Reply = 3 });
            service.insert_ReplyContent(new Reply { TopIc_ID = 1, _Title = "second", _Content = "2", UserName = "bob", _DateTime = Day(2) });
            // Replies get ids 1 to 4 in insert order, so id 1 is "second" and id 3 belongs to
            // topic 2.
            service.insert_ReplyContent(new Reply { TopIc_ID = 1, _Title = "first", _Content = "1", UserName = "bob", _DateTime = Day(1) });
            service.insert_ReplyContent(new Reply { TopIc_ID = 2, _Title = "elsewhere", _DateTime = Day(1) });
            service.insert_ReplyContent(new Reply { TopIc_ID = 1, _Title = "third", _Content = "3", UserName = "bob", _DateTime = Day(3) });

            // Pages of two replies to topic 1 are sorted by date, so day 1 "first" comes before
            // day 2 "second", and "third" is on page 2.
            Assert.Equal(new[] { "first", "second" }, service.GetReplyPage(1, 2, 1).Select(r => r._Title));
            Assert.Equal(new[] { "third" }, service.GetReplyPage(1, 2, 2).Select(r => r._Title));
            Assert.Equal(3, service.GetMaxPage(1));
            Assert.Equal("second", service.GetReply(1)._Title);

            // Only the title and content change. The author, topic and date stay as they were.
            service.Update_Reply(1, "edited", "changed");
            Reply reply = service.GetReply(1);
            Assert.Equal(new object[] { "edited", "changed", "bob", 1, Day(2) }, new object[] { reply._Title, reply._Content, reply.UserName, reply.TopIc_ID, reply._DateTime });

            // Both the reply and the topic's reply count go down: 3 replies become 2, and the
            // stored count goes from 3 to 2.
            service.Delete_Reply(1, 1);
            Assert.Null(service.GetReply(1));
            Assert.Equal(2, service.GetMaxPage(1));
            Assert.Equal(2, service.GetTopic(1).Reply);
        }

        [Fact]
        public void PrivateMessages()
        {
            service.insert_MsgContent(new Msg { From_userName = "ann", To_userName = "bob", Msg_Title = "one", Msg_DateTime = Day(1) });
            service.insert_MsgContent(new Msg { From_userName = "carl", To_userName = "bob", Msg_Title = "two", Msg_DateTime = Day(2) });
            service.insert_MsgContent(new Msg { From_userName = "bob", To_userName = "ann", Msg_Title = "three", Msg_DateTime = Day(3) });

            // The inbox is newest first and holds only messages sent to bob. With "send" the list
            // holds the ones he sent.
            Assert.Equal(new[] { "two", "one" }, service.GetMsgContent(10, "bob").Select(m => m.Msg_Title));
            Assert.Equal(new[] { "three" }, service.GetMsgContent(10, "bob", "send").Select(m => m.Msg_Title));
            // A single lookup finds message 1 for its recipient, and finds it for its sender only
            // with "send".
            Assert.Equal("one", service.GetMsgContent("bob", 1).Msg_Title);
            Assert.Null(service.GetMsgContent("ann", 1));
            Assert.Equal("one", service.GetMsgContent("ann", 1, "send").Msg_Title);
            Assert.Null(service.GetMsgContent("bob", 1, "send"));

            // The unread count drops after a message is marked read, while the received count (2)
            // still includes it.
            Assert.Equal(2, service.GetMsgRead("bob"));
            service.Update_Msg(1, true);
            Assert.True(service.GetMsgContent("bob", 1).IsRead);
            Assert.Equal(1, service.GetMsgRead("bob"));
            Assert.Equal(2, service.GetMsgPost("bob", "TO"));
            Assert.Equal(1, service.GetMsgPost("bob", "FROM"));

            // A second argument of 1 hides the message from the sender's list only, and 2 hides it
            // from the recipient's list. Neither changes the sender's count, as carl's count of 1
            // shows.
            service.Update_Msg(1, 1);
            Assert.Empty(service.GetMsgContent(10, "ann", "send"));
            Assert.Equal(new[] { "two", "one" }, service.GetMsgContent(10, "bob").Select(m => m.Msg_Title));
            service.Update_Msg(2, 2);
            Assert.Equal(1, service.GetMsgPost("carl", "FROM"));
            // Message 1 is hidden only from its sender, so it still exists and the "send" lookup
            // still finds it.
            service.Delete_Msg();
            Assert.NotNull(service.GetMsgContent("ann", 1, "send"));

            service.Update_Msg(1, 2);
            Assert.Empty(service.GetMsgContent(10, "bob"));
            // Once both sides have hidden message 1, Delete_Msg removes it, while message 2,
            // hidden from one side only, stays.
            service.Delete_Msg();
            Assert.Null(service.GetMsgContent("ann", 1, "send"));
            Assert.NotNull(service.GetMsgContent("carl", 2, "send"));
        }

        [Fact]
        public void Favourites()
        {
            TwoTopicsAndThreeFavourites();

            fav[] favs = service.GetFavContent(10, "ann");
            // Ann's favourites come newest first (topic 2 on day 2, then topic 1), and each one
            // carries the topic it points at.
            Assert.Equal(new[] { 2, 1 }, favs.Select(f => f.favID));
            Assert.Equal(new[] { "b", "a" }, favs.Select(f => f.Lists._Title));
            Assert.Equal(2, service.GetFavMaxPage("ann"));
            Assert.Equal(1, service.GetFavPost("bob"));

            // The argument is a topic id: ann's and bob's favourites of topic 1 both go, leaving
            // ann 1 and bob 0.
            service.Delete_Fav(1);
            Assert.Equal(1, service.GetFavPost("ann"));
            Assert.Equal(0, service.GetFavMaxPage("bob"));
        }

        [Fact]
        public void RssList()
        {
            Topic(1, 1, "old", day: 1);
            Topic(2, 1, "newest", day: 3);
            Topic(1, 2, "newer", day: 2);

            // The first argument caps the count and 0 covers all catalogs, so the two newest dates
            // come first. In catalog 1 only two topics exist, so a cap of 5 still gives two.
            Assert.Equal(new[] { "newest", "newer" }, Titles(service.GetRssContent(2, 0)));
            Assert.Equal(new[] { "newer", "old" }, Titles(service.GetRssContent(5, 1)));
        }

        [Fact]
        public void EntitiesSaveAndLoad()
        {
            // On a fresh database each save gets id 1. GetPropertyValues lists the id first, then
            // the remaining fields in the order the expected arrays use.
            Gateway.Default.Save(new Catalog { Name = "News" });
            Gateway.Default.Save(new Class { Name = "Help" });
            Gateway.Default.Save(new Msg { Msg_Title = "t", Msg_Content = "c", From_userName = "ann", To_userName = "bob", Msg_DateTime = Day(4), IsRead = true, FromIsDel = true, ToIsDel = true });
            Gateway.Default.Save(new Reply { TopIc_ID = 7, _Title = "t", _Content = "c", UserName = "ann", Email = "ann@example.org", IP = "127.0.0.1", _DateTime = Day(5) });
            Gateway.Default.Save(new fav { UserName = "ann", Add_DateTime = Day(6), favID = 8 });
            Gateway.Default.Save(new Lists { Catalog = 1, Class = 2, _Title = "t", _Content = "c", UserName = "ann", _Date = Day(7), Hits = 3, IsTop = true, Reply = 4 });

            Assert.Equal("News", Gateway.Default.Find<Catalog>(1).Name);
            Assert.Equal("Help", Gateway.Default.Find<Class>(1).Name);
            Assert.Equal(new object[] { 1, "t", "c", "ann", "bob", Day(4), true, true, true }, Gateway.Default.Find<Msg>(1).GetPropertyValues());
            Assert.Equal(new object[] { 1, 7, "t", "c", "ann", "ann@example.org", "127.0.0.1", Day(5) }, Gateway.Default.Find<Reply>(1).GetPropertyValues());
            Assert.Equal(new object[] { 1, "ann", Day(6), 8 }, Gateway.Default.Find<fav>(1).GetPropertyValues());
            Assert.Equal(new object[] { 1, 1, 2, "t", "c", "ann", Day(7), 3, true, 4 }, Gateway.Default.Find<Lists>(1).GetPropertyValues());
        }
    }
}
