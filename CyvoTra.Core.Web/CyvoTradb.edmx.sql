-- Creates the CyvoTradb store on SQL Server: a table per entity type, their primary keys and foreign keys.
-- Existing tables are dropped first. A line that holds only the batch separator ends each batch.
SET QUOTED_IDENTIFIER OFF;
GO

IF OBJECT_ID(N'[dbo].[FK_NamedComponentComponent]', 'F') IS NOT NULL ALTER TABLE [dbo].[NamedComponents] DROP CONSTRAINT [FK_NamedComponentComponent];
IF OBJECT_ID(N'[dbo].[FK_NamedComponentSetup]', 'F') IS NOT NULL ALTER TABLE [dbo].[NamedComponents] DROP CONSTRAINT [FK_NamedComponentSetup];
IF OBJECT_ID(N'[dbo].[FK_ExperimentSetup]', 'F') IS NOT NULL ALTER TABLE [dbo].[Experiments] DROP CONSTRAINT [FK_ExperimentSetup];
IF OBJECT_ID(N'[dbo].[FK_ExperimentSpectrometer]', 'F') IS NOT NULL ALTER TABLE [dbo].[Experiments] DROP CONSTRAINT [FK_ExperimentSpectrometer];
IF OBJECT_ID(N'[dbo].[FK_ExperimentSample]', 'F') IS NOT NULL ALTER TABLE [dbo].[Experiments] DROP CONSTRAINT [FK_ExperimentSample];
IF OBJECT_ID(N'[dbo].[FK_ExperimentHardObject]', 'F') IS NOT NULL ALTER TABLE [dbo].[Experiments] DROP CONSTRAINT [FK_ExperimentHardObject];
IF OBJECT_ID(N'[dbo].[FK_ExperimentUser]', 'F') IS NOT NULL ALTER TABLE [dbo].[Experiments] DROP CONSTRAINT [FK_ExperimentUser];
IF OBJECT_ID(N'[dbo].[FK_UserBaseObject_JunkCounter_BaseObject]', 'F') IS NOT NULL ALTER TABLE [dbo].[UserBaseObject_JunkCounter] DROP CONSTRAINT [FK_UserBaseObject_JunkCounter_BaseObject];
IF OBJECT_ID(N'[dbo].[FK_UserBaseObject_JunkCounter_User]', 'F') IS NOT NULL ALTER TABLE [dbo].[UserBaseObject_JunkCounter] DROP CONSTRAINT [FK_UserBaseObject_JunkCounter_User];
IF OBJECT_ID(N'[dbo].[FK_UserHardObject]', 'F') IS NOT NULL ALTER TABLE [dbo].[BaseObjects_HardObject] DROP CONSTRAINT [FK_UserHardObject];
IF OBJECT_ID(N'[dbo].[FK_NumberedAuthorUser]', 'F') IS NOT NULL ALTER TABLE [dbo].[NumberedAuthors] DROP CONSTRAINT [FK_NumberedAuthorUser];
IF OBJECT_ID(N'[dbo].[FK_BaseEntryNumberedAuthor]', 'F') IS NOT NULL ALTER TABLE [dbo].[NumberedAuthors] DROP CONSTRAINT [FK_BaseEntryNumberedAuthor];
IF OBJECT_ID(N'[dbo].[FK_BaseComponentBaseComponent1]', 'F') IS NOT NULL ALTER TABLE [dbo].[BaseObjects_NMRObject] DROP CONSTRAINT [FK_BaseComponentBaseComponent1];
IF OBJECT_ID(N'[dbo].[FK_BaseObjectBaseObject]', 'F') IS NOT NULL ALTER TABLE [dbo].[BaseObjects] DROP CONSTRAINT [FK_BaseObjectBaseObject];
IF OBJECT_ID(N'[dbo].[FK_Script_inherits_Component]', 'F') IS NOT NULL ALTER TABLE [dbo].[BaseObjects_Script] DROP CONSTRAINT [FK_Script_inherits_Component];
IF OBJECT_ID(N'[dbo].[FK_Cpd_inherits_Component]', 'F') IS NOT NULL ALTER TABLE [dbo].[BaseObjects_Cpd] DROP CONSTRAINT [FK_Cpd_inherits_Component];
IF OBJECT_ID(N'[dbo].[FK_Wave_inherits_Component]', 'F') IS NOT NULL ALTER TABLE [dbo].[BaseObjects_Wave] DROP CONSTRAINT [FK_Wave_inherits_Component];
IF OBJECT_ID(N'[dbo].[FK_Pulseprogram_inherits_Component]', 'F') IS NOT NULL ALTER TABLE [dbo].[BaseObjects_Pulseprogram] DROP CONSTRAINT [FK_Pulseprogram_inherits_Component];
IF OBJECT_ID(N'[dbo].[FK_Component_inherits_NMRObject]', 'F') IS NOT NULL ALTER TABLE [dbo].[BaseObjects_Component] DROP CONSTRAINT [FK_Component_inherits_NMRObject];
IF OBJECT_ID(N'[dbo].[FK_Setup_inherits_NMRObject]', 'F') IS NOT NULL ALTER TABLE [dbo].[BaseObjects_Setup] DROP CONSTRAINT [FK_Setup_inherits_NMRObject];
IF OBJECT_ID(N'[dbo].[FK_NMRObject_inherits_BaseObject]', 'F') IS NOT NULL ALTER TABLE [dbo].[BaseObjects_NMRObject] DROP CONSTRAINT [FK_NMRObject_inherits_BaseObject];
IF OBJECT_ID(N'[dbo].[FK_Sample_inherits_HardObject]', 'F') IS NOT NULL ALTER TABLE [dbo].[BaseObjects_Sample] DROP CONSTRAINT [FK_Sample_inherits_HardObject];
IF OBJECT_ID(N'[dbo].[FK_Spectrometer_inherits_HardObject]', 'F') IS NOT NULL ALTER TABLE [dbo].[BaseObjects_Spectrometer] DROP CONSTRAINT [FK_Spectrometer_inherits_HardObject];
IF OBJECT_ID(N'[dbo].[FK_HardObject_inherits_BaseObject]', 'F') IS NOT NULL ALTER TABLE [dbo].[BaseObjects_HardObject] DROP CONSTRAINT [FK_HardObject_inherits_BaseObject];
GO
IF OBJECT_ID(N'[dbo].[UserBaseObject_JunkCounter]', 'U') IS NOT NULL DROP TABLE [dbo].[UserBaseObject_JunkCounter];
IF OBJECT_ID(N'[dbo].[NamedComponents]', 'U') IS NOT NULL DROP TABLE [dbo].[NamedComponents];
IF OBJECT_ID(N'[dbo].[NumberedAuthors]', 'U') IS NOT NULL DROP TABLE [dbo].[NumberedAuthors];
IF OBJECT_ID(N'[dbo].[Experiments]', 'U') IS NOT NULL DROP TABLE [dbo].[Experiments];
IF OBJECT_ID(N'[dbo].[BaseObjects_Script]', 'U') IS NOT NULL DROP TABLE [dbo].[BaseObjects_Script];
IF OBJECT_ID(N'[dbo].[BaseObjects_Cpd]', 'U') IS NOT NULL DROP TABLE [dbo].[BaseObjects_Cpd];
IF OBJECT_ID(N'[dbo].[BaseObjects_Wave]', 'U') IS NOT NULL DROP TABLE [dbo].[BaseObjects_Wave];
IF OBJECT_ID(N'[dbo].[BaseObjects_Pulseprogram]', 'U') IS NOT NULL DROP TABLE [dbo].[BaseObjects_Pulseprogram];
IF OBJECT_ID(N'[dbo].[BaseObjects_Component]', 'U') IS NOT NULL DROP TABLE [dbo].[BaseObjects_Component];
IF OBJECT_ID(N'[dbo].[BaseObjects_Setup]', 'U') IS NOT NULL DROP TABLE [dbo].[BaseObjects_Setup];
IF OBJECT_ID(N'[dbo].[BaseObjects_NMRObject]', 'U') IS NOT NULL DROP TABLE [dbo].[BaseObjects_NMRObject];
IF OBJECT_ID(N'[dbo].[BaseObjects_Sample]', 'U') IS NOT NULL DROP TABLE [dbo].[BaseObjects_Sample];
IF OBJECT_ID(N'[dbo].[BaseObjects_Spectrometer]', 'U') IS NOT NULL DROP TABLE [dbo].[BaseObjects_Spectrometer];
IF OBJECT_ID(N'[dbo].[BaseObjects_HardObject]', 'U') IS NOT NULL DROP TABLE [dbo].[BaseObjects_HardObject];
IF OBJECT_ID(N'[dbo].[BaseObjects]', 'U') IS NOT NULL DROP TABLE [dbo].[BaseObjects];
IF OBJECT_ID(N'[dbo].[Users]', 'U') IS NOT NULL DROP TABLE [dbo].[Users];
GO

CREATE TABLE [dbo].[Users] (
    [Username] nvarchar(256) NOT NULL,
    [Firstname] nvarchar(max) NULL,
    [Middlename] nvarchar(max) NULL,
    [Lastname] nvarchar(max) NULL,
    [Datetime] datetime NOT NULL
);
GO

CREATE TABLE [dbo].[BaseObjects] (
    [Id] uniqueidentifier NOT NULL,
    [Name] nvarchar(50) NOT NULL,
    [Datetime] datetime NOT NULL,
    [Info] nvarchar(max) NOT NULL,
    [Script] nvarchar(max) NOT NULL,
    [VersionInfo] nvarchar(max) NOT NULL,
    [VersionNumber] int NOT NULL,
    [IsDraft] bit NOT NULL,
    [BaseObject_Id] uniqueidentifier NULL
);
GO

CREATE TABLE [dbo].[BaseObjects_HardObject] (
    [Id] uniqueidentifier NOT NULL,
    [ContactPerson] nvarchar(max) NOT NULL,
    [ContactEmail] nvarchar(max) NOT NULL,
    [User_Username] nvarchar(256) NOT NULL
);
GO

CREATE TABLE [dbo].[BaseObjects_Spectrometer] (
    [Id] uniqueidentifier NOT NULL
);
GO

CREATE TABLE [dbo].[BaseObjects_Sample] (
    [Id] uniqueidentifier NOT NULL
);
GO

CREATE TABLE [dbo].[BaseObjects_NMRObject] (
    [Id] uniqueidentifier NOT NULL,
    [IsPrivate] bit NOT NULL,
    [BaseComponent_Id] uniqueidentifier NULL
);
GO

CREATE TABLE [dbo].[BaseObjects_Setup] (
    [Id] uniqueidentifier NOT NULL,
    [Dimentionality] tinyint NOT NULL,
    [Type] nvarchar(max) NOT NULL
);
GO

CREATE TABLE [dbo].[BaseObjects_Component] (
    [Id] uniqueidentifier NOT NULL,
    [Content] nvarchar(max) NOT NULL
);
GO

CREATE TABLE [dbo].[BaseObjects_Pulseprogram] (
    [Id] uniqueidentifier NOT NULL
);
GO

CREATE TABLE [dbo].[BaseObjects_Wave] (
    [Id] uniqueidentifier NOT NULL
);
GO

CREATE TABLE [dbo].[BaseObjects_Cpd] (
    [Id] uniqueidentifier NOT NULL
);
GO

CREATE TABLE [dbo].[BaseObjects_Script] (
    [Id] uniqueidentifier NOT NULL,
    [Type] nvarchar(max) NOT NULL,
    [IsIncludable] bit NOT NULL
);
GO

CREATE TABLE [dbo].[Experiments] (
    [Id] uniqueidentifier NOT NULL,
    [Remark] nvarchar(max) NOT NULL,
    [Name] nvarchar(max) NOT NULL,
    [Datetime] datetime NOT NULL,
    [Script] nvarchar(max) NOT NULL,
    [User_Username] nvarchar(256) NOT NULL,
    [HardObject_Id] uniqueidentifier NULL,
    [Sample_Id] uniqueidentifier NOT NULL,
    [Spectrometer_Id] uniqueidentifier NOT NULL,
    [Setup_Id] uniqueidentifier NOT NULL
);
GO

CREATE TABLE [dbo].[NumberedAuthors] (
    [Id] uniqueidentifier NOT NULL,
    [Index] int NOT NULL,
    [BaseEntry_Id] uniqueidentifier NOT NULL,
    [User_Username] nvarchar(256) NOT NULL
);
GO

CREATE TABLE [dbo].[NamedComponents] (
    [Id] uniqueidentifier NOT NULL,
    [Identifier] nvarchar(max) NOT NULL,
    [Setup_Id] uniqueidentifier NOT NULL,
    [Component_Id] uniqueidentifier NOT NULL
);
GO

CREATE TABLE [dbo].[UserBaseObject_JunkCounter] (
    [Users_Username] nvarchar(256) NOT NULL,
    [BaseObjects_Id] uniqueidentifier NOT NULL
);
GO

ALTER TABLE [dbo].[Users] ADD CONSTRAINT [PK_Users] PRIMARY KEY CLUSTERED ([Username] ASC);
GO
ALTER TABLE [dbo].[BaseObjects] ADD CONSTRAINT [PK_BaseObjects] PRIMARY KEY CLUSTERED ([Id] ASC);
GO
ALTER TABLE [dbo].[BaseObjects_HardObject] ADD CONSTRAINT [PK_BaseObjects_HardObject] PRIMARY KEY CLUSTERED ([Id] ASC);
GO
ALTER TABLE [dbo].[BaseObjects_Spectrometer] ADD CONSTRAINT [PK_BaseObjects_Spectrometer] PRIMARY KEY CLUSTERED ([Id] ASC);
GO
ALTER TABLE [dbo].[BaseObjects_Sample] ADD CONSTRAINT [PK_BaseObjects_Sample] PRIMARY KEY CLUSTERED ([Id] ASC);
GO
ALTER TABLE [dbo].[BaseObjects_NMRObject] ADD CONSTRAINT [PK_BaseObjects_NMRObject] PRIMARY KEY CLUSTERED ([Id] ASC);
GO
ALTER TABLE [dbo].[BaseObjects_Setup] ADD CONSTRAINT [PK_BaseObjects_Setup] PRIMARY KEY CLUSTERED ([Id] ASC);
GO
ALTER TABLE [dbo].[BaseObjects_Component] ADD CONSTRAINT [PK_BaseObjects_Component] PRIMARY KEY CLUSTERED ([Id] ASC);
GO
ALTER TABLE [dbo].[BaseObjects_Pulseprogram] ADD CONSTRAINT [PK_BaseObjects_Pulseprogram] PRIMARY KEY CLUSTERED ([Id] ASC);
GO
ALTER TABLE [dbo].[BaseObjects_Wave] ADD CONSTRAINT [PK_BaseObjects_Wave] PRIMARY KEY CLUSTERED ([Id] ASC);
GO
ALTER TABLE [dbo].[BaseObjects_Cpd] ADD CONSTRAINT [PK_BaseObjects_Cpd] PRIMARY KEY CLUSTERED ([Id] ASC);
GO
ALTER TABLE [dbo].[BaseObjects_Script] ADD CONSTRAINT [PK_BaseObjects_Script] PRIMARY KEY CLUSTERED ([Id] ASC);
GO
ALTER TABLE [dbo].[Experiments] ADD CONSTRAINT [PK_Experiments] PRIMARY KEY CLUSTERED ([Id] ASC);
GO
ALTER TABLE [dbo].[NumberedAuthors] ADD CONSTRAINT [PK_NumberedAuthors] PRIMARY KEY CLUSTERED ([Id] ASC);
GO
ALTER TABLE [dbo].[NamedComponents] ADD CONSTRAINT [PK_NamedComponents] PRIMARY KEY CLUSTERED ([Id] ASC);
GO
ALTER TABLE [dbo].[UserBaseObject_JunkCounter] ADD CONSTRAINT [PK_UserBaseObject_JunkCounter] PRIMARY KEY CLUSTERED ([Users_Username], [BaseObjects_Id] ASC);
GO

ALTER TABLE [dbo].[BaseObjects_HardObject] ADD CONSTRAINT [FK_HardObject_inherits_BaseObject] FOREIGN KEY ([Id]) REFERENCES [dbo].[BaseObjects] ([Id]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
ALTER TABLE [dbo].[BaseObjects_Spectrometer] ADD CONSTRAINT [FK_Spectrometer_inherits_HardObject] FOREIGN KEY ([Id]) REFERENCES [dbo].[BaseObjects_HardObject] ([Id]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
ALTER TABLE [dbo].[BaseObjects_Sample] ADD CONSTRAINT [FK_Sample_inherits_HardObject] FOREIGN KEY ([Id]) REFERENCES [dbo].[BaseObjects_HardObject] ([Id]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
ALTER TABLE [dbo].[BaseObjects_NMRObject] ADD CONSTRAINT [FK_NMRObject_inherits_BaseObject] FOREIGN KEY ([Id]) REFERENCES [dbo].[BaseObjects] ([Id]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
ALTER TABLE [dbo].[BaseObjects_Setup] ADD CONSTRAINT [FK_Setup_inherits_NMRObject] FOREIGN KEY ([Id]) REFERENCES [dbo].[BaseObjects_NMRObject] ([Id]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
ALTER TABLE [dbo].[BaseObjects_Component] ADD CONSTRAINT [FK_Component_inherits_NMRObject] FOREIGN KEY ([Id]) REFERENCES [dbo].[BaseObjects_NMRObject] ([Id]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
ALTER TABLE [dbo].[BaseObjects_Pulseprogram] ADD CONSTRAINT [FK_Pulseprogram_inherits_Component] FOREIGN KEY ([Id]) REFERENCES [dbo].[BaseObjects_Component] ([Id]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
ALTER TABLE [dbo].[BaseObjects_Wave] ADD CONSTRAINT [FK_Wave_inherits_Component] FOREIGN KEY ([Id]) REFERENCES [dbo].[BaseObjects_Component] ([Id]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
ALTER TABLE [dbo].[BaseObjects_Cpd] ADD CONSTRAINT [FK_Cpd_inherits_Component] FOREIGN KEY ([Id]) REFERENCES [dbo].[BaseObjects_Component] ([Id]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
ALTER TABLE [dbo].[BaseObjects_Script] ADD CONSTRAINT [FK_Script_inherits_Component] FOREIGN KEY ([Id]) REFERENCES [dbo].[BaseObjects_Component] ([Id]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
ALTER TABLE [dbo].[BaseObjects] ADD CONSTRAINT [FK_BaseObjectBaseObject] FOREIGN KEY ([BaseObject_Id]) REFERENCES [dbo].[BaseObjects] ([Id]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
ALTER TABLE [dbo].[BaseObjects_NMRObject] ADD CONSTRAINT [FK_BaseComponentBaseComponent1] FOREIGN KEY ([BaseComponent_Id]) REFERENCES [dbo].[BaseObjects_NMRObject] ([Id]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
ALTER TABLE [dbo].[NumberedAuthors] ADD CONSTRAINT [FK_BaseEntryNumberedAuthor] FOREIGN KEY ([BaseEntry_Id]) REFERENCES [dbo].[BaseObjects_NMRObject] ([Id]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
ALTER TABLE [dbo].[NumberedAuthors] ADD CONSTRAINT [FK_NumberedAuthorUser] FOREIGN KEY ([User_Username]) REFERENCES [dbo].[Users] ([Username]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
ALTER TABLE [dbo].[BaseObjects_HardObject] ADD CONSTRAINT [FK_UserHardObject] FOREIGN KEY ([User_Username]) REFERENCES [dbo].[Users] ([Username]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
ALTER TABLE [dbo].[UserBaseObject_JunkCounter] ADD CONSTRAINT [FK_UserBaseObject_JunkCounter_User] FOREIGN KEY ([Users_Username]) REFERENCES [dbo].[Users] ([Username]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
ALTER TABLE [dbo].[UserBaseObject_JunkCounter] ADD CONSTRAINT [FK_UserBaseObject_JunkCounter_BaseObject] FOREIGN KEY ([BaseObjects_Id]) REFERENCES [dbo].[BaseObjects] ([Id]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
ALTER TABLE [dbo].[Experiments] ADD CONSTRAINT [FK_ExperimentUser] FOREIGN KEY ([User_Username]) REFERENCES [dbo].[Users] ([Username]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
ALTER TABLE [dbo].[Experiments] ADD CONSTRAINT [FK_ExperimentHardObject] FOREIGN KEY ([HardObject_Id]) REFERENCES [dbo].[BaseObjects_HardObject] ([Id]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
ALTER TABLE [dbo].[Experiments] ADD CONSTRAINT [FK_ExperimentSample] FOREIGN KEY ([Sample_Id]) REFERENCES [dbo].[BaseObjects_Sample] ([Id]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
ALTER TABLE [dbo].[Experiments] ADD CONSTRAINT [FK_ExperimentSpectrometer] FOREIGN KEY ([Spectrometer_Id]) REFERENCES [dbo].[BaseObjects_Spectrometer] ([Id]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
ALTER TABLE [dbo].[Experiments] ADD CONSTRAINT [FK_ExperimentSetup] FOREIGN KEY ([Setup_Id]) REFERENCES [dbo].[BaseObjects_Setup] ([Id]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
ALTER TABLE [dbo].[NamedComponents] ADD CONSTRAINT [FK_NamedComponentSetup] FOREIGN KEY ([Setup_Id]) REFERENCES [dbo].[BaseObjects_Setup] ([Id]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
ALTER TABLE [dbo].[NamedComponents] ADD CONSTRAINT [FK_NamedComponentComponent] FOREIGN KEY ([Component_Id]) REFERENCES [dbo].[BaseObjects_Component] ([Id]) ON DELETE NO ACTION ON UPDATE NO ACTION;
GO
