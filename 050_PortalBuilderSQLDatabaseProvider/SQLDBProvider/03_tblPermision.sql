-- The permissions under the name the provider uses; the model's data group is tblPermission.
CREATE OR ALTER VIEW tblPermision AS SELECT ID, Name, Description FROM tblPermission
