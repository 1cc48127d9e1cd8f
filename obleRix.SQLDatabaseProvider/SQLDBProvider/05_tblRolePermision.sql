-- The role permissions under the names the provider uses; the model's data group is tblRolePremision.
CREATE VIEW tblRolePermision AS SELECT RoleID, PremisionID AS PermisionID, Allowed FROM tblRolePremision
