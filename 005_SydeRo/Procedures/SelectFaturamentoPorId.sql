CREATE PROCEDURE [dbo].[SelectFaturamentoPorId]
    @IdFaturamento INT
AS
BEGIN
    -- How many instalments a billing plan splits a sale into.
    SELECT F.QuantidadeVezes
    FROM [dbo].[Faturamento] F
    WHERE F.Id = @IdFaturamento
END
