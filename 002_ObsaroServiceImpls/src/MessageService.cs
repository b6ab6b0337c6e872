/*
 * Reads and writes the forum's topics (Lists), replies (Reply), private messages (Msg) and
 * favourites (fav) through NBear's Gateway.Default, with no state of its own. Paged list methods
 * fetch one page using the offset (pageID - 1) * pageSize, and the matching count methods apply
 * the same filters, so a caller can work out how many pages there are. Field edits build a new
 * entity with only its key set, call Attach, assign the changed fields and Save it. Counters are
 * changed with Update expressions that the database evaluates. Messages are hidden per side by the
 * FromIsDel/ToIsDel flags, and rows are removed only once both flags are set.
 */
using System;
using System.Linq;
using NBear.Common;
using NBear.Data;
using Obsaro.Entities;

namespace Obsaro.ServiceImpls
{
    /// <summary>
    /// Stateless query and update methods for the forum data; every call goes straight to
    /// Gateway.Default, so each method is a single database round trip apart from Delete_Content
    /// and Delete_Reply, which make two.
    /// </summary>
    public class MessageService
    {
        /// <summary>
        /// 所有(一般是按类别(0-4)通过ClassName来指定)记录
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="pageID"></param>
        /// <param name="catalogName"></param>
        /// <param name="className"></param>
        /// <param name="sortName"></param>
        /// <returns></returns>
        public Lists[] GetAllContent(int pageSize, int pageID, int catalogName, int className, string sortName)
        {
            // The sort clause is built from the caller's column text after trimming; a null
            // sortName throws here before any query runs.
            OrderByClip GetOrderBy = new OrderByClip(sortName.Trim());
            // A catalogName of 0 means "every catalog", so only the class filter is applied.
            if (catalogName == 0)
            {
                // The second ToArray argument is the number of rows to skip: pageSize 20 and
                // pageID 3 skip 40 rows and return rows 41–60, so pageID is 1-based.
                return Gateway.Default.From<Lists>().Where(Lists._.Class==className).OrderBy(GetOrderBy).ToArray<Lists>(pageSize, (pageID - 1) * pageSize);
            }
            else
            {
                return Gateway.Default.From<Lists>().Where(Lists._.Catalog==catalogName &&Lists._.Class == className).OrderBy(GetOrderBy).ToArray<Lists>(pageSize, (pageID - 1) * pageSize);
            }
        }

        /// <summary>
        /// 所有(一般是按类别(0-4)通过ClassName来指定)记录;按标题/用户名检索
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="pageID"></param>
        /// <param name="catalogName"></param>
        /// <param name="className"></param>
        /// <param name="SearchText">标题内容/用户名</param>
        /// <param name="typeName">类型</param>
        /// <param name="sortName">排序名称</param>
        /// <returns></returns>
        public Lists[] GetAllContent(int pageSize, int pageID, int catalogName, int className, string SearchText, string typeName, string sortName)
        {
            // Same sort handling as the unfiltered overload; a null sortName throws before the
            // search branch is chosen.
            OrderByClip GetOrderBy = new OrderByClip(sortName.Trim());
            // Only the exact string "topic" selects a title search; any other typeName, null
            // included, searches by exact user name.
            if (typeName == "topic")
            {
                if (catalogName == 0)
                {
                    // The search text is wrapped in % on both sides, so this is a contains match
                    // on the title; unlike the unfiltered overload, className is not applied in
                    // either search branch.
                    return Gateway.Default.From<Lists>().Where(Lists._._Title.Like("%" + SearchText + "%")).OrderBy(GetOrderBy).ToArray<Lists>(pageSize, (pageID - 1) * pageSize);
                }
                else
                {
                    return Gateway.Default.From<Lists>().Where(Lists._.Catalog==catalogName && Lists._._Title.Like("%" + SearchText + "%")).OrderBy(GetOrderBy).ToArray<Lists>(pageSize, (pageID - 1) * pageSize);
                }
            }
            else
            {
                if (catalogName == 0)
                {
                    // The user name branch uses equality, not LIKE, so partial names find nothing.
                    return Gateway.Default.From<Lists>().Where(Lists._.UserName==SearchText).OrderBy(GetOrderBy).ToArray<Lists>(pageSize, (pageID - 1) * pageSize);
                }
                else
                {
                    return Gateway.Default.From<Lists>().Where(Lists._.Catalog==catalogName && Lists._.UserName==SearchText).OrderBy(GetOrderBy).ToArray<Lists>(pageSize, (pageID - 1) * pageSize);
                }
            }
        }

        /// <summary>
        /// 获取选定条数的短消息(前20条)
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public Msg[] GetMsgContent(int pageSize,string UserName)
        {
            // Returns at most the 20 newest messages addressed to UserName that the recipient has
            // not flagged as deleted; the first ToArray argument is the constant 20, not pageSize.
            return Gateway.Default.From<Msg>().Where(Msg._.To_userName == UserName && Msg._.ToIsDel == false).OrderBy(Msg._.Msg_DateTime.Desc).ToArray<Msg>(20, 0); 
        
        }

        /// <summary>
        /// 获取短消息
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="Msg_ID"></param>
        /// <returns></returns>
        public Msg GetMsgContent(string UserName, int Msg_ID)
        {
            // Matching on both the ID and the recipient means a message ID belonging to someone
            // else's inbox finds nothing for this user.
            return Gateway.Default.Find<Msg>(Msg._.To_userName == UserName && Msg._.ID==Msg_ID);
        }

        /// <summary>
        /// 获取发送的短消息
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="Msg_ID"></param>
        /// <param name="sendBox"></param>
        /// <returns></returns>
        public Msg GetMsgContent(string UserName, int Msg_ID, string sendBox)
        {
            // The sendBox argument is never read; it only selects this overload, which matches on
            // the sender instead of the recipient.
            return Gateway.Default.Find<Msg>(Msg._.From_userName == UserName && Msg._.ID == Msg_ID);
        }
        /// <summary>
        /// 获取发信箱已发消息的列表
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="UserName"></param>
        /// <param name="sendBox"></param>
        /// <returns></returns>
        public Msg[]  GetMsgContent(int pageSize, string UserName, string sendBox)
        { 
           // Sent-box list: messages from UserName not flagged deleted by the sender, newest
           // first, always the first page (offset 0) of pageSize rows.
           return Gateway.Default.From<Msg>().Where(Msg._.From_userName == UserName && Msg._.FromIsDel == false).OrderBy(Msg._.Msg_DateTime.Desc).ToArray<Msg>(pageSize, 0);
        }
        /// <summary>
        /// 分页获取所有(一般是按类别(0-4)通过ClassName来指定)首页记录
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="pageID"></param>
        /// <param name="catalogName"></param>
        /// <param name="className"></param>
        /// <param name="sortName"></param>
        /// <returns></returns>
        public Lists[] GetContentPage(int pageSize, int pageID, int catalogName, int className, string sortName)
        {
            // Same query as the first GetAllContent overload; the catalog and class conditions are
            // written in a different order, but the result is the same.
            OrderByClip GetOrderBy = new OrderByClip(sortName.Trim());

            if (catalogName == 0)
            {
                return Gateway.Default.From<Lists>().Where(Lists._.Class==className).OrderBy(GetOrderBy).ToArray<Lists>(pageSize, (pageID - 1) * pageSize);
            }
            else
            {
                return Gateway.Default.From<Lists>().Where(Lists._.Class==className &&Lists._.Catalog==catalogName).OrderBy(GetOrderBy).ToArray<Lists>(pageSize, (pageID - 1) * pageSize);
            }
        }
        /// <summary>
        /// 查看收藏夹信息
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public fav[] GetFavContent(int pageSize, string UserName)
        {
            // Favourites of one user, most recently added first, first page only.
            return Gateway.Default.From<fav>().Where(fav._.UserName == UserName).OrderBy(fav._.Add_DateTime.Desc).ToArray<fav>(pageSize, 0);
        }

        /// <summary>
        /// 生成Rss
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="catalog"></param>
        /// <returns></returns>
        public Lists[] GetRssContent(int pageSize,int catalog)
        {
            // A catalog of 0 returns topics from every catalog; otherwise only that catalog.
            // Either way the newest pageSize topics by _Date come back.
            if (catalog != 0)
            {
                return Gateway.Default.From<Lists>().Where(Lists._.Catalog==catalog).OrderBy(Lists._._Date.Desc).ToArray<Lists>(pageSize, 0);
            }
            else
            {
                // WhereClip.All supplies an always-true condition because Where needs a clause
                // even when nothing is filtered.
                return Gateway.Default.From<Lists>().Where(WhereClip.All).OrderBy(Lists._._Date.Desc).ToArray<Lists>(pageSize, 0);
            }
        }
        /// <summary>
        /// 标题
        /// </summary>
        /// <param name="Record"></param>
        /// <returns></returns>
        public Lists[] GetTitle(int Record)
        {
            // Looks up topics by ListId and returns them as an array; OrderByClip.Default asks for
            // no particular order.
            return Gateway.Default.FindArray<Lists>(Lists._.ListId == Record, OrderByClip.Default);
        }

        public Reply[] GetReplyPage(int Record,  int pageSize,int pageID)
        {
            // Replies to one topic, oldest first so a thread reads in posting order, paged with
            // the same 1-based offset formula as the topic lists.
            return Gateway.Default.From<Reply>().Where(Reply._.TopIc_ID==Record).OrderBy(Reply._._DateTime.Asc).ToArray<Reply>(pageSize, (pageID - 1) * pageSize);
        }

        /// <summary>
        /// 插入主题数据
        /// </summary>
        /// <param name="User_Content"></param>
        public void insert_Content(Lists User_Content)
        {
            // Save on a freshly built entity that was never attached inserts a new row.
            Gateway.Default.Save<Lists>(User_Content);
        }


        /// <summary>
        /// 插入回复数据
        /// </summary>
        /// <param name="User_Content"></param>
        public void insert_ReplyContent(Reply User_Content)
        {
            // Adding a reply does not touch the topic's reply counter; callers raise it separately
            // through Update_Topic with "Reply".
            Gateway.Default.Save<Reply>(User_Content);
        
        }
        /// <summary>
        /// 发送短消息
        /// </summary>
        /// <param name="User_Content"></param>
        public void insert_MsgContent(Msg User_Content)
        {
            Gateway.Default.Save<Msg>(User_Content);
        }
        /// <summary>
        /// 加入收藏夹
        /// </summary>
        /// <param name="Add_Fav"></param>
        public void insert_Fav(fav Add_Fav)
        {
            Gateway.Default.Save<fav>(Add_Fav);
        
        }
        /// <summary>
        /// 更新主题数据
        /// </summary>
        /// <param name="updateID"></param>
        /// <param name="updateTitle"></param>
        /// <param name="updateContent"></param>
        /// <param name="catalogID"></param>
        /// <param name="classID"></param>
        public void Update_Content(string updateID, string updateTitle, string updateContent, string catalogID, string classID)
        {
            // The new entity carries only the key; Attach marks it as an existing row, so the Save
            // below updates that row instead of inserting one.
            Lists l = new Lists();
            // All IDs arrive as strings; int.Parse throws FormatException on non-numeric text and
            // OverflowException outside the int range, and this happens before anything is saved.
            l.ListId = int.Parse(updateID);
            l.Attach();
            // Only fields set after Attach are meant to be written, so other columns such as Hits
            // or IsTop are left as they are.
            l._Title = updateTitle;
            l._Content = updateContent;
            l.Catalog = int.Parse(catalogID);
            l.Class = int.Parse(classID);
             Gateway.Default.Save<Lists>(l);
        }

        /// <summary>
        /// 更新主题类别
        /// </summary>
        /// <param name="updateID">要更新的ID</param>
        /// <param name="classID">类别ID</param>
        public void Update_Content(string updateID, string classID)
        {
            // Same Attach-then-save pattern as above, used to move a topic to another class while
            // leaving its title and content untouched.
            Lists l = new Lists();
            l.ListId = int.Parse(updateID);
            l.Attach();
            l.Class = int.Parse(classID);
            Gateway.Default.Save<Lists>(l);
        }


        /// <summary>
        /// 更新回复数据
        /// </summary>
        /// <param name="updateID"></param>
        /// <param name="updateTitle"></param>
        /// <param name="updateContent"></param>
        public void Update_Reply(int updateID, string updateTitle, string updateContent)
        {
            // Attaches by reply id and overwrites only title and content; the topic link and
            // timestamps are left alone.
            Reply rp = new Reply();
            rp.id=updateID;
            rp.Attach();
            rp._Title = updateTitle;
            rp._Content = updateContent;
            Gateway.Default.Save<Reply>(rp);
        }

        /// <summary>
        /// 更新主题数据(hits固顶回复)
        /// </summary>
        /// <param name="updateID"></param>
        /// <param name="updateName"></param>
        public void Update_Topic(int updateID, string updateName)
        {
            // An updateName that matches none of the cases does nothing and raises no error.
            switch (updateName)
            {
                    //更新点击量
                case "hits":
                    {
                        // The new value is the expression Hits + 1 evaluated inside the UPDATE
                        // statement, so the current count is never read into this code first.
                        Gateway.Default.Update<Lists>(
                                new PropertyItem[] { Lists._.Hits },
                                new object[] { ((ExpressionClip)Lists._.Hits) + 1 },
                                Lists._.ListId==updateID
                            );
                        break;
                    }
                    //更新固顶
                case "istop":
                    {
                        // Negating the column expression flips IsTop: a pinned topic becomes
                        // unpinned and the reverse, so calling this twice restores the original
                        // state.
                        Gateway.Default.Update<Lists>(
                                new PropertyItem[] { Lists._.IsTop },
                                new object[] { !(ExpressionClip)Lists._.IsTop},
                                Lists._.ListId == updateID
                            );
                        break;
                    }
                    //更新回复统计数
                case "Reply":
                    {
                        // Raises the stored reply count by one, again inside the database, for the
                        // topic whose ListId is updateID.
                        Gateway.Default.Update<Lists>(
                                new PropertyItem[] { Lists._.Reply },
                                new object[] { ((ExpressionClip)Lists._.Reply) + 1 },
                                Lists._.ListId == updateID
                            );
                        break;
                    }
                    //跟新回复统计数
                case "delReply":
                    {
                        // Lowers the reply count by one; Delete_Reply calls this before it removes
                        // the reply row.
                        Gateway.Default.Update<Lists>(
                                new PropertyItem[] { Lists._.Reply },
                                new object[] { ((ExpressionClip)Lists._.Reply) - 1 },
                                Lists._.ListId == updateID
                            );
                        break;
                    }
            }
        }

        /// <summary>
        /// 更新消息数据
        /// </summary>
        /// <param name="updateID">要更新的消息ID</param>
        /// <param name="DelType">类型 1发信箱 2收信箱</param>
        public void Update_Msg(int updateID,int DelType)
        {
            // The message row is kept; only one side's deleted flag is set, so the other party
            // still sees it.
            Msg msg = new Msg();
            msg.ID = updateID;
            msg.Attach();
            // A DelType of 1 hides the message from the sender's outbox; any other value hides it
            // from the recipient's inbox.
            if (DelType == 1)
            {
                msg.FromIsDel = true;
            }
            else
            {
                msg.ToIsDel = true;
            }
            // Once both FromIsDel and ToIsDel are true, Delete_Msg removes the row for good.
            Gateway.Default.Save<Msg>(msg);
        }

        /// <summary>
        /// 消息设置为已读
        /// </summary>
        /// <param name="updateID"></param>
        /// <param name="isRead"></param>
        public void Update_Msg(int updateID,bool isRead)
        {
            Msg msg = new Msg();
            msg.ID = updateID;
            msg.Attach();
            // Writes whatever isRead holds, so the same method can mark a message unread again
            // with false.
            msg.IsRead = isRead;
            Gateway.Default.Save<Msg>(msg);
        
        }

        /// <summary>
        /// 删除主题内容
        /// </summary>
        /// <param name="delID"></param>
        public void Delete_Content(int delID)
        {
            // Deletes the topic by primary key, then every fav row whose favID equals the same
            // number; the two deletes are separate calls.
            Gateway.Default.Delete<Lists>(delID);
            Gateway.Default.Delete<fav>(fav._.favID==delID);
        }
        /// <summary>
        /// 删除收藏夹内容
        /// </summary>
        /// <param name="delID"></param>
        public void Delete_Fav(int delID)
        {
            // Removes favourites by favID; no user filter is applied here.
            Gateway.Default.Delete<fav>(fav._.favID == delID);        
        }
        /// <summary>
        /// 删除回复内容
        /// </summary>
        /// <param name="delID"></param>
        /// <param name="listid"></param>
        public void Delete_Reply(int delID,int listid)
        {
            // The topic's reply counter is lowered first, and that happens whether or not a reply
            // with delID exists when the delete runs.
            Update_Topic(listid, "delReply");
            Gateway.Default.Delete<Reply>(delID);            
        }
        /// <summary>
        /// 删除消息内容
        /// </summary>
        public void Delete_Msg()
        {
            // Purges every message, for all users, that both sender and recipient have flagged as
            // deleted; messages hidden by only one side stay.
            Gateway.Default.Delete<Msg>(Msg._.FromIsDel == true && Msg._.ToIsDel == true);
        }

        /// <summary>
        /// 获取记录的总数(pageCout)
        /// </summary>
        /// <param name="catalogName"></param>
        /// <param name="className"></param>
        /// <returns></returns>
        public int GetMaxPage(int catalogName, int className)
        {
            // Returns the number of matching topics, not a page count: 45 topics with pageSize 20
            // make three pages (20, 20, 5).
            int maxPage = 0;
            // Uses the same catalogName-0 rule and filters as GetAllContent/GetContentPage, so the
            // count fits their pages.
            if (catalogName == 0)
            {
                maxPage = Gateway.Default.Count<Lists>(Lists._.Class==className);
            }
            else
            {
                maxPage = Gateway.Default.Count<Lists>(Lists._.Class==className && Lists._.Catalog==catalogName);
            }
            return maxPage;
        }
        /// <summary>
        /// 获取所有的记录总数(pageCout)以及检索
        /// </summary>
        /// <param name="catalogName"></param>
        /// <param name="className"></param>
        /// <param name="searchText"></param>
        /// <param name="typeName"></param>
        /// <returns></returns>
        public int GetMaxPage(int catalogName, int className, string searchText, string typeName)
        {
            int maxPage = 0;
            // Mirrors the filters of the search overload of GetAllContent, title contains match or
            // exact user name, so the total fits those search pages.
            if (typeName == "topic")
            {
                if (catalogName == 0)
                {
                    maxPage = Gateway.Default.Count<Lists>(Lists._._Title.Like("%" + searchText + "%"));
                }
                else
                {
                    maxPage = Gateway.Default.Count<Lists>(Lists._._Title.Like("%" + searchText + "%") && Lists._.Catalog==catalogName);
                }
            }
            else
            {
                if (catalogName == 0)
                {
                    maxPage =Gateway.Default.Count<Lists>(Lists._.UserName==searchText);
                }
                else
                {
                    maxPage = Gateway.Default.Count<Lists>(Lists._.UserName==searchText && Lists._.Catalog==catalogName);
                }
            }
            return maxPage;
        }
        /// <summary>
        /// 某篇文章的所有回复统计数($pageCout)
        /// </summary>
        /// <param name="listID"></param>
        /// <returns></returns>
        public int GetMaxPage(int listID)
        {
            // Counts the replies of one topic straight from the Reply table, not from the topic's
            // stored Reply counter, which can differ from it.
            return Gateway.Default.Count<Reply>(Reply._.TopIc_ID==listID);
        }

        /// <summary>
        /// 统计发帖数
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public int GetUserPost(string userName)
        {
            // Counts every topic posted under this user name, in all catalogs and classes.
            return Gateway.Default.Count<Lists>(Lists._.UserName==userName);
        }
        /// <summary>
        /// 统计收藏的查看收藏数
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public int GetFavMaxPage(string userName)
        {
            // Row count behind the paged GetFavContent list for this user.
            return Gateway.Default.Count<fav>(fav._.UserName==userName);
        }
        /// <summary>
        /// 统计收藏的查看收藏数
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public int GetFavPost(string userName)
        {
            // Runs the same count as GetFavMaxPage.
            return Gateway.Default.Count<fav>(fav._.UserName==userName);
        }
        /// <summary>
        /// 统计短消息数(分收信箱和发信箱)
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public int GetMsgPost(string userName, string type)
        {
            // Only the exact, case-sensitive "TO" counts the inbox; any other type counts the
            // sender's outbox, each excluding messages hidden by that side.
            if (type == "TO")
            {
                return Gateway.Default.Count<Msg>(Msg._.To_userName==userName && Msg._.ToIsDel==false);
            }else
            {
                return Gateway.Default.Count<Msg>(Msg._.From_userName == userName && Msg._.FromIsDel == false);
            }
        }

        /// <summary>
        /// 统计短消息数(未读)
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public int GetMsgRead(string userName)
        {
            // Unread inbox count: addressed to the user, not hidden by the recipient and with
            // IsRead still false.
            return Gateway.Default.Count<Msg>(Msg._.To_userName == userName && Msg._.ToIsDel==false && Msg._.IsRead==false);
        }

        /// <summary>
        /// 得到主题
        /// </summary>
        /// <param name="TopicID"></param>
        /// <returns></returns>
        public Lists GetTopic(int TopicID)
        {
            // Loads a single topic by its primary key.
            return Gateway.Default.Find<Lists>(TopicID);
        }
        /// <summary>
        /// 得到回复
        /// </summary>
        /// <param name="ReplyID"></param>
        /// <returns></returns>
        public Reply GetReply(int ReplyID)
        {
            // Loads a single reply by its primary key.
            return Gateway.Default.Find<Reply>(ReplyID);
        
        }
    }
}
