/*
 * Builds a fresh SQLite database from schema.sql, points Gateway.Default at it, then takes
 * MessageService through two topics, a reply and a private message, printing what each read
 * returns.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using NBear.Data;
using Obsaro.Entities;
using Obsaro.ServiceImpls;

// Makes a new database in the file given (obsaro.db by default) and runs a few jobs of MessageService on it.
string file = args.Length > 0 ? args[0] : "obsaro.db";
// Removes any database left by an earlier run; File.Delete does not throw when the file is absent.
File.Delete(file);
string connectionString = "Data Source=" + file;
using (var connection = new SqliteConnection(connectionString))
{
    connection.Open();
    var command = connection.CreateCommand();
    // The schema is read from the folder holding the program's binaries, not from the working
    // folder.
    command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql"));
    command.ExecuteNonQuery();
}
// Set before MessageService is created, so the service's calls find the new database.
Gateway.Default = new Gateway(connectionString);

var service = new MessageService();
service.insert_Content(new Lists { Catalog = 1, Class = 1, _Title = "Hello", _Content = "The first topic", UserName = "ann", _Date = DateTime.Now });
service.insert_Content(new Lists { Catalog = 1, Class = 1, _Title = "Rules", _Content = "Be kind", UserName = "bob", _Date = DateTime.Now });
Lists[] topics = service.GetContentPage(10, 1, 1, 1, "ListId");
foreach (Lists topic in topics)
{
    Console.WriteLine("topic {0}: {1} by {2}", topic.ListId, topic._Title, topic.UserName);
}

// The reply is tied to the first topic read back, whose ListId came from the database; the
// inserted objects never set ListId.
service.insert_ReplyContent(new Reply { TopIc_ID = topics[0].ListId, _Title = "Re: Hello", _Content = "Welcome", UserName = "bob", _DateTime = DateTime.Now });
foreach (Reply reply in service.GetReplyPage(topics[0].ListId, 10, 1))
{
    Console.WriteLine("reply to topic {0}: {1} by {2}", reply.TopIc_ID, reply._Content, reply.UserName);
}

service.insert_MsgContent(new Msg { From_userName = "ann", To_userName = "bob", Msg_Title = "Hi", Msg_Content = "See my topic", Msg_DateTime = DateTime.Now });
foreach (Msg msg in service.GetMsgContent(20, "bob"))
{
    Console.WriteLine("message to {0} from {1}: {2}: {3}", msg.To_userName, msg.From_userName, msg.Msg_Title, msg.Msg_Content);
}
