CREATE PROCEDURE [dbo].[SelectRelatorioProgressoCurso]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The course progress of the company's users in the period (whole days; the steps done or tried),
    -- by user, course, module and step order: the user, current cargo, the progress' filial, course,
    -- module, step and its kind, the status (Concluído, Reprovado, Em andamento), time spent and
    -- when. The lists (ids joined by commas, NULL or empty: all) narrow the progress by its
    -- diretoria, regional and filial and by user (@IdUsuarios); @IdUsuario is the user asking.
    SELECT U.Nome AS Usuario, CG.Nome AS Cargo, FI.Nome AS Filial, CR.Nome AS Curso, M.Nome AS Modulo, E.Nome AS Etapa, TE.Nome AS TipoEtapa,
           CASE WHEN P.Concluido = 1 THEN 'Concluído' WHEN P.Reprovado = 1 THEN 'Reprovado' ELSE 'Em andamento' END AS Status, P.Tempo, P.DataRealizacao
    FROM [dbo].[ProgressoEtapaModuloCurso] P
    INNER JOIN [dbo].[EtapaModuloCurso] E ON E.Id = P.IdEtapaModuloCurso
    INNER JOIN [dbo].[ModuloCurso] M ON M.Id = E.IdModuloCurso
    INNER JOIN [dbo].[Curso] CR ON CR.Id = M.IdCurso
    LEFT JOIN [dbo].[Valor] TE ON TE.Id = E.IdTipoEtapaModuloCurso
    INNER JOIN [dbo].[Usuario] U ON U.Id = P.IdUsuario
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = P.IdFilial
    WHERE P.IdEmpresa = @IdEmpresa AND P.Ativo = 1
      AND CAST(P.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdDiretoria, '') = '' OR CHARINDEX(',' + CAST(P.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(P.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(P.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdUsuarios, '') = '' OR CHARINDEX(',' + CAST(P.IdUsuario AS VARCHAR(10)) + ',', ',' + @IdUsuarios + ',') > 0)
    ORDER BY U.Nome, CR.Nome, M.Nome, E.Ordem, P.DataRealizacao
END
