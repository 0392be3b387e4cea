-- Deployment Manager database (SQLite); runs at every start of the host
CREATE TABLE IF NOT EXISTS Project (ProjectId INTEGER PRIMARY KEY, ProjectName TEXT NOT NULL UNIQUE, Description TEXT);
CREATE TABLE IF NOT EXISTS Environment (EnvironmentId INTEGER PRIMARY KEY, EnvironmentName TEXT NOT NULL UNIQUE, Description TEXT);
CREATE TABLE IF NOT EXISTS ServerType (ServerTypeId INTEGER PRIMARY KEY, ServerTypeName TEXT NOT NULL, Category TEXT);
INSERT OR IGNORE INTO ServerType (ServerTypeId, ServerTypeName, Category) VALUES
    (1, 'IIS web server', 'Web'), (2, 'Windows service host', 'Windows'), (3, 'Database server', 'Database');
CREATE TABLE IF NOT EXISTS Server (ServerId INTEGER PRIMARY KEY, ServerName TEXT NOT NULL, ServerTypeId INTEGER, EnvironmentId INTEGER, DefaultFlag INTEGER);
CREATE TABLE IF NOT EXISTS Release (ReleaseId INTEGER PRIMARY KEY, ProjectId INTEGER, VersionNumber TEXT, ReleaseName TEXT NOT NULL, ReleasePath TEXT, ReleaseDate TEXT);
CREATE TABLE IF NOT EXISTS ServerDeploymentSetting (SettingId INTEGER PRIMARY KEY, ServerId INTEGER, EnvironmentId INTEGER, ProjectId INTEGER, AppPoolName TEXT, DeploymentPath TEXT);
CREATE TABLE IF NOT EXISTS ProjectEnvironment (ProjectId INTEGER, EnvironmentId INTEGER, Prechecks TEXT);
CREATE TABLE IF NOT EXISTS RefreshLibrary (RefreshLibraryId INTEGER PRIMARY KEY, ProjectId INTEGER, EnvironmentId INTEGER, LibraryName TEXT NOT NULL);
CREATE TABLE IF NOT EXISTS ReleaseLog (ReleaseLogId INTEGER PRIMARY KEY, ReleaseId INTEGER, ServerId INTEGER, Status TEXT, AppliedOn TEXT);
CREATE TABLE IF NOT EXISTS SupportRule (SupportRuleId INTEGER PRIMARY KEY, ProjectId INTEGER, RuleName TEXT NOT NULL, RuleValue TEXT, StatusFlag INTEGER);
CREATE TABLE IF NOT EXISTS SystemSetting (SystemSettingId INTEGER PRIMARY KEY, ProjectId INTEGER, SettingName TEXT NOT NULL, SettingValue TEXT, PreSteps TEXT, PostSteps TEXT);
CREATE TABLE IF NOT EXISTS EmailSetting (EmailSettingId INTEGER PRIMARY KEY, SmtpServer TEXT, SmtpPort TEXT, FromAddress TEXT, ToAddress TEXT);
CREATE TABLE IF NOT EXISTS MailLog (MailLogId INTEGER PRIMARY KEY, EmailMessage TEXT, BodyData TEXT, LoggedOn TEXT);
CREATE TABLE IF NOT EXISTS EntityClass (EntityClassId INTEGER PRIMARY KEY, EntityXml TEXT, SavedOn TEXT);
CREATE TABLE IF NOT EXISTS CustomAssembly (AssemblyId TEXT PRIMARY KEY, AssemblyBytes BLOB, CsCode TEXT);
CREATE TABLE IF NOT EXISTS EndpointAddress (EndpointName TEXT PRIMARY KEY, Address TEXT);
CREATE TABLE IF NOT EXISTS BaselineScriptLog (BaselineScriptLogId INTEGER PRIMARY KEY, BaselineVersionName TEXT, ImplName TEXT, ChangeType TEXT, ObjectName TEXT, ScriptText TEXT);
