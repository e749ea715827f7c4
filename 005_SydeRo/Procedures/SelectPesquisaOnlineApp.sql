CREATE PROCEDURE [dbo].[SelectPesquisaOnlineApp]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The company's active online surveys (evaluation type 947) that the user made, newest first.
    SELECT A.Id, A.GUID, CONVERT(VARCHAR(10), A.DataRealizacao, 103) AS DataRealizacao
    FROM [dbo].[Avaliacao] A
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.IdExecutor = @IdUsuario
      AND A.IdTipoAvaliacao = 947
      AND A.Ativo = 1
    ORDER BY A.DataRealizacao DESC, A.Id DESC
END
