CREATE PROCEDURE [dbo].[SelectZonaDesempenhoSelsara]
    @IdEmpresa INT
AS
BEGIN
    -- The company's performance zones: the model holds none, so no rows, in the columns the
    -- caller reads.
    SELECT CAST(NULL AS VARCHAR(20)) AS Cor, CAST(NULL AS INT) AS Humor, CAST(NULL AS VARCHAR(200)) AS Mensagem, CAST(NULL AS VARCHAR(20)) AS TotalPontos
    WHERE 1 = 0
END
