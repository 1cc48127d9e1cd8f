-- The role permissions under the names the provider uses; the model's data group is tblRolePremision.
CREATE OR ALTER VIEW tblRolePermision AS SELECT RoleID, PremisionID AS PermisionID, Allowed FROM tblRolePremision
