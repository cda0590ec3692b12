using System;
using System.Data;
using System.IO;
using ExchangeBLL;
using ExchangeDAL;
using ExchangeModel;

// A caller's part: point the setting at a new database file, then call the business layer.
File.Delete("example.db");
DbHelperSQL.connectionString = "Data Source=example.db";
var bll = new UserDetailBLL();
bll.Add(new UserDetail { UserID = "u1", UserNikeName = "Alice", UserMobile = "13800000001", UserInvitationCode = "A001" });
bll.Add(new UserDetail { UserID = "u2", UserNikeName = "Bob", UserMobile = "13800000002", UserInvitationCode = "B002" });
bll.UpdateNikeName("Bobby", "u2");
foreach (DataRow row in bll.GetUserDetailData().Rows)
{
    Console.WriteLine(row["UserID"] + " " + row["UserNikeName"] + " " + row["UserMobile"] + " " + row["UserInvitationCode"]);
}
Console.WriteLine(bll.MobileExits("13800000001"));
Console.WriteLine(bll.MobileExits("13900000000"));
