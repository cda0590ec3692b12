create table if not exists UserDetail (UserID text primary key, UserNikeName text, UserMobile text, UserIcon text, UserInvitationCode text, UserIntegral integer default 0, UserMBAmount real default 0, AddTime text default current_timestamp);
create table if not exists IntegralRecord (RecordID integer primary key autoincrement, UserID text, ChangeIntegral integer, Remark text, AddTime text default current_timestamp);
create table if not exists TldList (TldID integer primary key autoincrement, UserID text unique, UserFid text, UserMobile text, TldAmount real default 0, AddTime text default current_timestamp);
create table if not exists UserAssets (AssetsID integer primary key autoincrement, UserID text, AssertType text, CurrencyEN text, Amount real);
create table if not exists UserContract (ContractID integer primary key autoincrement, UserID text, SortLevel integer, CurrencyName text, ContractStatues text, IsIceAssets text, ContractAmount real, AddTime text default current_timestamp);
create table if not exists UserCalculatePower (PowerID integer primary key autoincrement, UserID text, PowerType integer, CalculatePower real default 1, AddTime text default current_timestamp);
create table if not exists UserPushNews (NewsID integer primary key autoincrement, UserID text, NewsTitle text, NewsContent text, AddTime text default current_timestamp);
create table if not exists UserExcit (UserID text, AddTime text default current_timestamp);
