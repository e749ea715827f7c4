CREATE PROCEDURE [dbo].[SelectAvaliacao]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The company's active evaluations that the user made or was evaluated in, one row per
    -- client visit, newest first, with the evaluation's latest status (0 when it has none).
    SELECT A.Id, A.Id AS IdAvaliacao, ISNULL(AC.IdCliente, 0) AS IdCliente, A.IdTipoAvaliacao,
           ISNULL((SELECT TOP 1 S.IdTipoStatusAvaliacao FROM [dbo].[AvaliacaoStatus] S WHERE S.IdAvaliacao = A.Id AND S.Ativo = 1 ORDER BY S.Id DESC), 0) AS IdTipoStatusAvaliacao,
           A.Ativo
    FROM [dbo].[Avaliacao] A
    LEFT JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND (A.IdExecutor = @IdUsuario OR A.IdAvaliado = @IdUsuario)
    ORDER BY A.DataRealizacao DESC, A.Id DESC
END
