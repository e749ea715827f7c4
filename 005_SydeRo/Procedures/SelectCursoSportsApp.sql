CREATE PROCEDURE [dbo].[SelectCursoSportsApp]
    @IdEmpresa INT,
    @IdAluno INT
AS
BEGIN
    -- The company's active courses open today, by name, each with its active steps and how many
    -- of them the student has concluded.
    SELECT X.Id, X.Nome, X.Descricao, X.Ativo, X.TotalEtapas, X.EtapasRealizadas,
           CASE WHEN X.TotalEtapas = 0 THEN 0 ELSE 100.0 * X.EtapasRealizadas / X.TotalEtapas END AS PorcentagemRealizado
    FROM (SELECT C.Id, C.Nome, C.Descricao, C.Ativo,
                 (SELECT COUNT(E.Id) FROM [dbo].[EtapaModuloCurso] E
                  INNER JOIN [dbo].[ModuloCurso] M ON M.Id = E.IdModuloCurso
                  WHERE M.IdCurso = C.Id AND M.Ativo = 1 AND E.Ativo = 1) AS TotalEtapas,
                 (SELECT COUNT(E.Id) FROM [dbo].[EtapaModuloCurso] E
                  INNER JOIN [dbo].[ModuloCurso] M ON M.Id = E.IdModuloCurso
                  WHERE M.IdCurso = C.Id AND M.Ativo = 1 AND E.Ativo = 1
                    AND EXISTS (SELECT 1 FROM [dbo].[ProgressoEtapaModuloCurso] P
                                WHERE P.IdEtapaModuloCurso = E.Id AND P.IdAluno = @IdAluno AND P.Concluido = 1 AND P.Ativo = 1)) AS EtapasRealizadas
          FROM [dbo].[Curso] C
          WHERE C.IdEmpresa = @IdEmpresa
            AND C.Ativo = 1
            AND (C.DataInicio IS NULL OR CAST(C.DataInicio AS DATE) <= CAST(GETDATE() AS DATE))
            AND (C.DataFim IS NULL OR CAST(C.DataFim AS DATE) >= CAST(GETDATE() AS DATE))) X
    ORDER BY X.Nome
END
