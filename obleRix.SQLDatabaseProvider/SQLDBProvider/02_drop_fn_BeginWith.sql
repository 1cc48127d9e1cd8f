-- The prefix test is made again on every upgrade.
if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[fn_BeginWith]')) drop function [dbo].[fn_BeginWith]
