CREATE PROCEDURE [dbo].[SelectRetornaDataUltimasPesquisas]
    @IdUsuario INT
AS
BEGIN
    -- The active surveys (evaluation type 902) the user made, newest first, with the date
    -- (dd/mm/yyyy) and time (hh:mm) they were made.
    SELECT A.Id AS IdAvaliacao, CONVERT(VARCHAR(10), A.DataRealizacao, 103) AS Data, CONVERT(VARCHAR(5), A.DataRealizacao, 108) AS Hora
    FROM [dbo].[Avaliacao] A
    WHERE A.IdExecutor = @IdUsuario
      AND A.IdTipoAvaliacao = 902
      AND A.Ativo = 1
    ORDER BY A.DataRealizacao DESC, A.Id DESC
END
