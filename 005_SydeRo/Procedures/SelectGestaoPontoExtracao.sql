CREATE PROCEDURE [dbo].[SelectGestaoPontoExtracao]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdAprovador VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The export of the time sheet consolidated per user: the period's hours due, worked, balance,
    -- absences and days by status, over the same days and filters as SelectGestaoPonto; by user.
    -- @IdUsuarioLogado is the user asking.
    CREATE TABLE #Dia (Data DATE)
    DECLARE @Dia DATE = CAST(@DataInicio AS DATE)
    WHILE @Dia <= CAST(@DataTermino AS DATE)
    BEGIN
        INSERT INTO #Dia (Data) VALUES (@Dia)
        SET @Dia = DATEADD(DAY, 1, @Dia)
    END

    SELECT C.Codigo, C.Usuario, C.CPF, CONCAT(CASE WHEN SUM(C.Previstos) < 0 THEN '-' ELSE '' END, CASE WHEN ABS(SUM(C.Previstos)) < 600 THEN '0' ELSE '' END, ABS(SUM(C.Previstos)) / 60, ':', RIGHT(CONCAT('0', ABS(SUM(C.Previstos)) % 60), 2)) AS HorasPrevistas, CONCAT(CASE WHEN SUM(C.Trabalhados) < 0 THEN '-' ELSE '' END, CASE WHEN ABS(SUM(C.Trabalhados)) < 600 THEN '0' ELSE '' END, ABS(SUM(C.Trabalhados)) / 60, ':', RIGHT(CONCAT('0', ABS(SUM(C.Trabalhados)) % 60), 2)) AS HorasTrabalhadas,
           CONCAT(CASE WHEN SUM(C.Trabalhados - C.Previstos) < 0 THEN '-' ELSE '' END, CASE WHEN ABS(SUM(C.Trabalhados - C.Previstos)) < 600 THEN '0' ELSE '' END, ABS(SUM(C.Trabalhados - C.Previstos)) / 60, ':', RIGHT(CONCAT('0', ABS(SUM(C.Trabalhados - C.Previstos)) % 60), 2)) AS Saldo, CAST(SUM(C.Falta) AS INT) AS Faltas, CONCAT(CASE WHEN SUM(C.Falta * C.Previstos) < 0 THEN '-' ELSE '' END, CASE WHEN ABS(SUM(C.Falta * C.Previstos)) < 600 THEN '0' ELSE '' END, ABS(SUM(C.Falta * C.Previstos)) / 60, ':', RIGHT(CONCAT('0', ABS(SUM(C.Falta * C.Previstos)) % 60), 2)) AS HorasFaltas,
           CAST(SUM(CASE WHEN C.IdStatus IN (10200, 10201) THEN 1 ELSE 0 END) AS INT) AS DiasAprovados,
           CAST(SUM(CASE WHEN C.IdStatus = 10202 THEN 1 ELSE 0 END) AS INT) AS DiasAbonados,
           CAST(SUM(CASE WHEN C.IdStatus IN (10203, 10300) AND C.Previstos > 0 THEN 1 ELSE 0 END) AS INT) AS DiasPendentes
    FROM (SELECT B.*, CASE WHEN B.Entrada IS NULL OR B.Saida IS NULL THEN 0 ELSE (CAST(LEFT(B.Saida, 2) AS INT) * 60 + CAST(SUBSTRING(B.Saida, 4, 2) AS INT)) - (CAST(LEFT(B.Entrada, 2) AS INT) * 60 + CAST(SUBSTRING(B.Entrada, 4, 2) AS INT))
                            - CASE WHEN B.InicioIntervalo IS NULL OR B.TerminoIntervalo IS NULL THEN 0 ELSE (CAST(LEFT(B.TerminoIntervalo, 2) AS INT) * 60 + CAST(SUBSTRING(B.TerminoIntervalo, 4, 2) AS INT)) - (CAST(LEFT(B.InicioIntervalo, 2) AS INT) * 60 + CAST(SUBSTRING(B.InicioIntervalo, 4, 2) AS INT)) END END AS Trabalhados,
                       CASE WHEN B.Previstos > 0 AND B.Entrada IS NULL AND B.IdStatus <> 10202 THEN 1 ELSE 0 END AS Falta
                FROM (SELECT U.Id AS IdUsuario, U.Nome AS Usuario, U.Codigo, U.CPF, U.PIS, U.DataAdmissao, D.Data, G.Id AS IdGestaoPonto,
                       ISNULL(G.IdStatusGestaoPonto, 10300) AS IdStatus, G.IdAprovador, G.Justificativa,
                       ISNULL((SELECT TOP 1 A.Hora FROM [dbo].[GestaoPontoApontamento] A WHERE A.IdGestaoPonto = G.Id AND A.Ativo = 1 AND A.IdTipoBatidaPonto = 9300 ORDER BY A.Id DESC),
                              (SELECT MIN(ISNULL(NULLIF(L.HoraEditada, ''), L.Hora)) FROM [dbo].[Deslocamento] DS INNER JOIN [dbo].[LocalIntermediario] L ON L.IdDeslocamento = DS.Id AND L.Ativo = 1
                               WHERE DS.IdUsuario = U.Id AND DS.Ativo = 1 AND DS.DataReferencia = CONVERT(VARCHAR(8), D.Data, 112)
                                 AND L.IdTipoApontamento = 3400 AND L.IdTipoLocalIntermediario = 3500)) AS Entrada,
                       ISNULL((SELECT TOP 1 A.Hora FROM [dbo].[GestaoPontoApontamento] A WHERE A.IdGestaoPonto = G.Id AND A.Ativo = 1 AND A.IdTipoBatidaPonto = 9302 ORDER BY A.Id DESC),
                              (SELECT MIN(ISNULL(NULLIF(L.HoraEditada, ''), L.Hora)) FROM [dbo].[Deslocamento] DS INNER JOIN [dbo].[LocalIntermediario] L ON L.IdDeslocamento = DS.Id AND L.Ativo = 1
                               WHERE DS.IdUsuario = U.Id AND DS.Ativo = 1 AND DS.DataReferencia = CONVERT(VARCHAR(8), D.Data, 112)
                                 AND L.IdTipoApontamento = 3401 AND L.IdTipoLocalIntermediario = 3500)) AS InicioIntervalo,
                       ISNULL((SELECT TOP 1 A.Hora FROM [dbo].[GestaoPontoApontamento] A WHERE A.IdGestaoPonto = G.Id AND A.Ativo = 1 AND A.IdTipoBatidaPonto = 9303 ORDER BY A.Id DESC),
                              (SELECT MAX(ISNULL(NULLIF(L.HoraEditada, ''), L.Hora)) FROM [dbo].[Deslocamento] DS INNER JOIN [dbo].[LocalIntermediario] L ON L.IdDeslocamento = DS.Id AND L.Ativo = 1
                               WHERE DS.IdUsuario = U.Id AND DS.Ativo = 1 AND DS.DataReferencia = CONVERT(VARCHAR(8), D.Data, 112)
                                 AND L.IdTipoApontamento = 3401 AND L.IdTipoLocalIntermediario = 3501)) AS TerminoIntervalo,
                       ISNULL((SELECT TOP 1 A.Hora FROM [dbo].[GestaoPontoApontamento] A WHERE A.IdGestaoPonto = G.Id AND A.Ativo = 1 AND A.IdTipoBatidaPonto = 9301 ORDER BY A.Id DESC),
                              (SELECT MAX(ISNULL(NULLIF(L.HoraEditada, ''), L.Hora)) FROM [dbo].[Deslocamento] DS INNER JOIN [dbo].[LocalIntermediario] L ON L.IdDeslocamento = DS.Id AND L.Ativo = 1
                               WHERE DS.IdUsuario = U.Id AND DS.Ativo = 1 AND DS.DataReferencia = CONVERT(VARCHAR(8), D.Data, 112)
                                 AND L.IdTipoApontamento = 3400 AND L.IdTipoLocalIntermediario = 3501)) AS Saida,
                       ISNULL((SELECT SUM((CAST(LEFT(CH.HoraTermino, 2) AS INT) * 60 + CAST(SUBSTRING(CH.HoraTermino, 4, 2) AS INT)) - (CAST(LEFT(CH.HoraInicio, 2) AS INT) * 60 + CAST(SUBSTRING(CH.HoraInicio, 4, 2) AS INT))) FROM [dbo].[UsuarioCargaHoraria] CH
                               WHERE CH.IdUsuario = U.Id AND CH.Ativo = 1 AND CH.DiaSemana = DATEPART(WEEKDAY, D.Data)), 0) AS Previstos
                FROM [dbo].[Usuario] U
                CROSS JOIN #Dia D
                LEFT JOIN [dbo].[GestaoPonto] G ON G.Id = (SELECT TOP 1 X.Id FROM [dbo].[GestaoPonto] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1
                                                          AND X.Data = CONVERT(VARCHAR(10), D.Data, 103) ORDER BY X.Id DESC)
                WHERE U.IdEmpresa = @IdEmpresa
                  AND U.Ativo = 1
                  AND (ISNULL(@IdUsuarios, '') = '' OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(U.Id AS VARCHAR(10)) + ',%')
                  AND (ISNULL(@IdAprovador, '') = '' OR ',' + @IdAprovador + ',' LIKE '%,' + CAST(G.IdAprovador AS VARCHAR(10)) + ',%')) B) C
    GROUP BY C.IdUsuario, C.Codigo, C.Usuario, C.CPF
    ORDER BY C.Usuario, C.IdUsuario
END
