-- Engine tables of the portal database: the security, token, organization, person and archive
-- tables the provider reads and writes. Each is created only when the database lacks it, since
-- the engine scripts run again on every upgrade.
if not exists (select * from dbo.sysobjects where id = object_id(N'[tblUserAccount]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)
    create table tblUserAccount (UserID int not null primary key, Name nvarchar(50) null, Password nvarchar(50) null, Description nvarchar(50) null, Enabled bit null, FullName nvarchar(50) null, email nvarchar(50) null);
if not exists (select * from dbo.sysobjects where id = object_id(N'[tblRole]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)
    create table tblRole (ID int not null primary key, Name nvarchar(50) null, Description nvarchar(50) null, Enabled bit null);
if not exists (select * from dbo.sysobjects where id = object_id(N'[tblUserRole]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)
    create table tblUserRole (UserID int not null, RoleID int not null);
if not exists (select * from dbo.sysobjects where id = object_id(N'[tblPermission]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)
    create table tblPermission (ID int not null primary key, Name nvarchar(50) null, Description nvarchar(50) null);
if not exists (select * from dbo.sysobjects where id = object_id(N'[tblRolePremision]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)
    create table tblRolePremision (RoleID int not null, PremisionID int not null, Allowed bit null);
if not exists (select * from dbo.sysobjects where id = object_id(N'[tblOrganizationUnitRole]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)
    create table tblOrganizationUnitRole (OrganizationUnitID int not null, RoleID int not null);
if not exists (select * from dbo.sysobjects where id = object_id(N'[tblToken]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)
    create table tblToken (ID int not null, Token nvarchar(100) null, UserAccountID int null, DateCreated datetime null, DateExpired datetime null, UserAccount nvarchar(50) null);
if not exists (select * from dbo.sysobjects where id = object_id(N'[tblOrganization]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)
    create table tblOrganization (ID int not null primary key, Name nvarchar(100) null, Address nvarchar(200) null, Description varchar(200) null, Website nvarchar(100) null, Email nvarchar(100) null, Phone nvarchar(50) null, Fax nvarchar(50) null);
if not exists (select * from dbo.sysobjects where id = object_id(N'[tblOrganizationUnit]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)
    create table tblOrganizationUnit (ID nvarchar(50) not null primary key, OrganizationID int null, Name nvarchar(100) null, Description nvarchar(200) null, ParentID nvarchar(50) null);
if not exists (select * from dbo.sysobjects where id = object_id(N'[tblOrganizationUnitAccount]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)
    create table tblOrganizationUnitAccount (OrganizationUnitID nvarchar(50) not null, UserID int not null);
if not exists (select * from dbo.sysobjects where id = object_id(N'[tblPerson]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)
    create table tblPerson (UserID int not null primary key, FirstName nvarchar(50) null, LastName nvarchar(50) null, Title nvarchar(50) null, Address nvarchar(200) null, eMail nvarchar(100) null, FullName nvarchar(100) null);
if not exists (select * from dbo.sysobjects where id = object_id(N'[tblArhiva]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)
    create table tblArhiva (ArhivskiBroj int not null);
if not exists (select * from dbo.sysobjects where id = object_id(N'[tblDBProperty]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)
    create table tblDBProperty (Property nvarchar(50) not null, Value nvarchar(200) null);
