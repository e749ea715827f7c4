CREATE PROCEDURE [dbo].[SelectRelatorioCurso]
    @IdEmpresa INT,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL
AS
BEGIN
    -- The progress of the company's users in the courses' steps: per step done or tried, the course,
    -- module and step, the user, the time spent, whether it was concluded or failed and when,
    -- narrowed by the user list and the user's current role (an empty list: all); by user, course,
    -- module and step order.
    SELECT U.Nome AS Usuario, CR.Nome AS Curso, M.Nome AS Modulo, E.Nome AS Etapa, P.Tempo, P.Concluido, P.Reprovado, P.DataRealizacao
    FROM [dbo].[ProgressoEtapaModuloCurso] P
    INNER JOIN [dbo].[EtapaModuloCurso] E ON E.Id = P.IdEtapaModuloCurso
    INNER JOIN [dbo].[ModuloCurso] M ON M.Id = E.IdModuloCurso
    INNER JOIN [dbo].[Curso] CR ON CR.Id = M.IdCurso
    INNER JOIN [dbo].[Usuario] U ON U.Id = P.IdUsuario
    WHERE CR.IdEmpresa = @IdEmpresa AND P.Ativo = 1
      AND (ISNULL(@IdUsuarios, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuarios + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0))
    ORDER BY U.Nome, CR.Nome, M.Nome, E.Ordem
END
