CREATE PROCEDURE [dbo].[SelectRelatorioProgressoCursoPDF]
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
    -- The employee training record of the company's users for the period (whole days): per course
    -- step done or tried, and per answer given in it, the period (dd/MM/yyyy a dd/MM/yyyy), the
    -- employee (name, current cargo, CPF, PIS, code, admission, work card, working hours), the
    -- progress' filial (sector) with the company's CNPJ, the course, module, step and its kind, the
    -- status (Concluído, Reprovado, Em andamento), the question, the answer (criterion) and its
    -- grade, and when; by employee, course, module and step order. The lists (ids joined by commas,
    -- NULL or empty: all) narrow the progress by its diretoria, regional and filial and by user
    -- (@IdUsuarios); @IdUsuario is the user asking.
    SELECT CONVERT(VARCHAR(10), @DataInicio, 103) + ' a ' + CONVERT(VARCHAR(10), @DataTermino, 103) AS Periodo,
           U.Nome AS Empregado, CG.Nome AS Cargo, U.CPF, U.PIS, U.Codigo AS Matricula, U.DataAdmissao, FI.Nome AS Setor, EM.CNPJ AS SetorCNPJ,
           U.CarteiraTrabalho, CAST(NULL AS VARCHAR(10)) AS Serie, CAST(NULL AS VARCHAR(10)) AS CentroCusto,
           U.HoraEntrada + ' - ' + U.HoraSaida AS HorarioTrabalho,
           CR.Nome AS Curso, M.Nome AS Modulo, E.Nome AS Etapa, TE.Nome AS TipoEtapa, CASE WHEN P.Concluido = 1 THEN 'Concluído' WHEN P.Reprovado = 1 THEN 'Reprovado' ELSE 'Em andamento' END AS Status,
           QU.Nome AS Questionario, CT.Nome AS Resposta, CAST(Q.Nota AS VARCHAR(20)) AS Nota, P.DataRealizacao
    FROM [dbo].[ProgressoEtapaModuloCurso] P
    INNER JOIN [dbo].[EtapaModuloCurso] E ON E.Id = P.IdEtapaModuloCurso
    INNER JOIN [dbo].[ModuloCurso] M ON M.Id = E.IdModuloCurso
    INNER JOIN [dbo].[Curso] CR ON CR.Id = M.IdCurso
    LEFT JOIN [dbo].[Valor] TE ON TE.Id = E.IdTipoEtapaModuloCurso
    INNER JOIN [dbo].[Usuario] U ON U.Id = P.IdUsuario
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = P.IdFilial
    INNER JOIN [dbo].[Empresa] EM ON EM.Id = P.IdEmpresa
    LEFT JOIN [dbo].[ProgressoEtapaModuloCursoQuestionario] Q ON Q.IdProgressoEtapaModuloCurso = P.Id AND Q.Ativo = 1
    LEFT JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    LEFT JOIN [dbo].[Criterio] CT ON CT.Id = Q.IdCriterio
    WHERE P.IdEmpresa = @IdEmpresa AND P.Ativo = 1
      AND CAST(P.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdDiretoria, '') = '' OR CHARINDEX(',' + CAST(P.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(P.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(P.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdUsuarios, '') = '' OR CHARINDEX(',' + CAST(P.IdUsuario AS VARCHAR(10)) + ',', ',' + @IdUsuarios + ',') > 0)
    ORDER BY U.Nome, U.Id, CR.Nome, M.Nome, E.Ordem, P.DataRealizacao, Q.Id
END
