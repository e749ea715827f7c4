CREATE PROCEDURE [dbo].[SelectEtapaModuloCursoApp]
    @IdCurso INT,
    @IdUsuario INT,
    @CaminhoArquivo NVARCHAR(500)
AS
BEGIN
    -- The active steps of the course's active modules in order, each with its file address, its
    -- quiz form, the user's latest progress on it and whether it is open to the user (it does not
    -- depend on the step before it, or the user concluded that one).
    SELECT E.Id, E.Ativo, M.IdCurso, M.Id AS IdModulo, M.Nome AS Modulo, E.Nome, @CaminhoArquivo + E.Arquivo AS Arquivo,
           E.IdTipoEtapaModuloCurso, E.Ordem, F.IdFormulario,
           CAST(CASE WHEN E.DepedendeAnterior = 0
                       OR NOT EXISTS (SELECT 1 FROM [dbo].[EtapaModuloCurso] A WHERE A.IdModuloCurso = E.IdModuloCurso AND A.Ativo = 1 AND A.Ordem < E.Ordem)
                       OR EXISTS (SELECT 1 FROM [dbo].[ProgressoEtapaModuloCurso] PA
                                  WHERE PA.IdUsuario = @IdUsuario AND PA.Concluido = 1 AND PA.Ativo = 1
                                    AND PA.IdEtapaModuloCurso = (SELECT TOP 1 A.Id FROM [dbo].[EtapaModuloCurso] A
                                                                 WHERE A.IdModuloCurso = E.IdModuloCurso AND A.Ativo = 1 AND A.Ordem < E.Ordem
                                                                 ORDER BY A.Ordem DESC))
                     THEN 1 ELSE 0 END AS BIT) AS Liberado,
           P.GUID, P.Tempo, CAST(ISNULL(P.Concluido, 0) AS BIT) AS Concluido
    FROM [dbo].[ModuloCurso] M
    INNER JOIN [dbo].[EtapaModuloCurso] E ON E.IdModuloCurso = M.Id AND E.Ativo = 1
    OUTER APPLY (SELECT TOP 1 FE.IdFormulario FROM [dbo].[FormularioEtapaModuloCurso] FE
                 WHERE FE.IdEtapaModuloCurso = E.Id AND FE.Ativo = 1 ORDER BY FE.Id DESC) F
    OUTER APPLY (SELECT TOP 1 PR.GUID, PR.Tempo, PR.Concluido FROM [dbo].[ProgressoEtapaModuloCurso] PR
                 WHERE PR.IdEtapaModuloCurso = E.Id AND PR.IdUsuario = @IdUsuario AND PR.Ativo = 1
                 ORDER BY PR.Concluido DESC, PR.Id DESC) P
    WHERE M.IdCurso = @IdCurso
      AND M.Ativo = 1
    ORDER BY M.Id, E.Ordem, E.Id
END
