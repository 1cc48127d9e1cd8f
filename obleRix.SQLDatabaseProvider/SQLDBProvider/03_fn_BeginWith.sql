-- Whether a value begins with a prefix: the PartOf criteria operator.
CREATE FUNCTION dbo.fn_BeginWith (@Column nvarchar(4000), @Value nvarchar(4000))
RETURNS bit
AS
BEGIN
    IF @Column LIKE @Value + '%' RETURN 1
    RETURN 0
END
