CREATE PROCEDURE [dbo].[SelectHistoricoUltimosCoaching]
    @IdUsuario INT
AS
BEGIN
    -- The active coachings (evaluation type 901) the user made, newest first, with the person
    -- coached, the date (dd/mm/yyyy) and the grade (the model keeps no signatures).
    SELECT AV.Id AS IdUsuario, AV.Nome, A.Id AS IdAvaliacao, A.GUID AS GUIDAvaliacao,
           CONVERT(VARCHAR(10), A.DataRealizacao, 103) AS DataInclusao, CAST(A.Nota AS VARCHAR(20)) AS Nota
    FROM [dbo].[Avaliacao] A
    LEFT JOIN [dbo].[Usuario] AV ON AV.Id = A.IdAvaliado
    WHERE A.IdExecutor = @IdUsuario
      AND A.IdTipoAvaliacao = 901
      AND A.Ativo = 1
    ORDER BY A.DataRealizacao DESC, A.Id DESC
END
