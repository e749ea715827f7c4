CREATE PROCEDURE [dbo].[SelectStatusProcessoFinalizado]
    @IdProcesso INT,
    @IdEmpresa INT
AS
BEGIN
    -- Whether the company's process has done every active activity of its flow (the activities
    -- of the company whose IdProcesso is the process's IdProcesso): there is at least one, and
    -- each has an active activity done in the process.
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Processo] P
                                  INNER JOIN [dbo].[Atividade] A ON A.IdProcesso = P.IdProcesso AND A.IdEmpresa = P.IdEmpresa AND A.Ativo = 1
                                  WHERE P.Id = @IdProcesso AND P.IdEmpresa = @IdEmpresa)
                      AND NOT EXISTS (SELECT 1 FROM [dbo].[Processo] P
                                      INNER JOIN [dbo].[Atividade] A ON A.IdProcesso = P.IdProcesso AND A.IdEmpresa = P.IdEmpresa AND A.Ativo = 1
                                      WHERE P.Id = @IdProcesso AND P.IdEmpresa = @IdEmpresa
                                        AND NOT EXISTS (SELECT 1 FROM [dbo].[ProcessoAtividade] PA
                                                        WHERE PA.IdProcesso = P.Id AND PA.IdAtividade = A.Id AND PA.Ativo = 1))
                 THEN 1 ELSE 0 END AS BIT)
END
