CREATE PROCEDURE [dbo].[SelectGraficoTempoProcessoDiaSemanaMes]
    @Tipo INT,
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The average time (hours) of the company's processes opened in the period, from their opening
    -- to their last activity (0 while they have none), per period and process name.
    -- The period is the day (@Tipo 1, dd/MM/yyyy), the week from @DataInicio (2, 'Semana 1' holds
    -- its first seven days) or the month (3, MM/yyyy). The lists (ids joined by commas, NULL for
    -- all) narrow the processes by their user's diretoria, regional, filial and cargo, and by user.
    SELECT P.Data, P.Nome, CAST(AVG(ISNULL(DATEDIFF(MINUTE, P.DataInclusao, P.UltimaAtividade), 0) / 60.0) AS DECIMAL(18, 2)) AS Valor, CAST(NULL AS VARCHAR(20)) AS Cor, MIN(P.Filial) AS Filial
    FROM (SELECT PR.Nome, PR.DataInclusao,
                 (SELECT MAX(PA.DataInclusao) FROM [dbo].[ProcessoAtividade] PA WHERE PA.IdProcesso = PR.Id AND PA.Ativo = 1) AS UltimaAtividade,
                 CASE @Tipo WHEN 1 THEN DATEDIFF(DAY, CAST(@DataInicio AS DATE), CAST(PR.DataInclusao AS DATE))
                            WHEN 2 THEN DATEDIFF(DAY, CAST(@DataInicio AS DATE), CAST(PR.DataInclusao AS DATE)) / 7
                            ELSE YEAR(PR.DataInclusao) * 100 + MONTH(PR.DataInclusao) END AS Periodo,
                 CASE @Tipo WHEN 1 THEN CONVERT(VARCHAR(10), CAST(PR.DataInclusao AS DATE), 103)
                            WHEN 2 THEN 'Semana ' + CAST(DATEDIFF(DAY, CAST(@DataInicio AS DATE), CAST(PR.DataInclusao AS DATE)) / 7 + 1 AS VARCHAR(10))
                            ELSE RIGHT('0' + CAST(MONTH(PR.DataInclusao) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(PR.DataInclusao) AS VARCHAR(4)) END AS Data,
                 (SELECT MIN(F.Nome) FROM [dbo].[UsuarioFilial] UF INNER JOIN [dbo].[Filial] F ON F.Id = UF.IdFilial
                  WHERE UF.IdUsuario = PR.IdUsuario AND UF.Ativo = 1) AS Filial
          FROM [dbo].[Processo] PR
          WHERE PR.IdEmpresa = @IdEmpresa
            AND PR.Ativo = 1
            AND CAST(PR.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND (@IdDiretoria IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] X WHERE X.IdUsuario = PR.IdUsuario AND X.Ativo = 1
                                         AND ',' + @IdDiretoria + ',' LIKE '%,' + CAST(X.IdDiretoria AS VARCHAR(10)) + ',%'))
            AND (@IdRegional IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = PR.IdUsuario AND X.Ativo = 1
                                         AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
            AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = PR.IdUsuario AND X.Ativo = 1
                                         AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))
            AND (@IdCargo IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = PR.IdUsuario AND X.Ativo = 1
                                         AND ',' + @IdCargo + ',' LIKE '%,' + CAST(X.IdCargo AS VARCHAR(10)) + ',%'))
            AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(PR.IdUsuario AS VARCHAR(10)) + ',%')) P
    GROUP BY P.Periodo, P.Data, P.Nome
    ORDER BY P.Periodo, P.Nome
END
