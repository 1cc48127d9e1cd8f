-- Whether a value begins with a prefix: the PartOf criteria operator.
CREATE OR ALTER FUNCTION dbo.fn_BeginWith (@Column nvarchar(4000), @Value nvarchar(4000))
RETURNS bit
AS
BEGIN
    RETURN CASE WHEN @Column LIKE @Value + '%' THEN 1 ELSE 0 END
END
