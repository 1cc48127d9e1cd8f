-- The permissions under the name the provider uses; the model's data group is tblPermission. An
-- upgrade drops every view first.
CREATE VIEW tblPermision AS SELECT ID, Name, Description FROM tblPermission
