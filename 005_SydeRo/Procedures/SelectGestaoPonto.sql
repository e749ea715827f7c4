CREATE PROCEDURE [dbo].[SelectGestaoPonto]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdAprovador VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The time sheet of the company's active users (@IdUsuarios, ids joined by commas; NULL: all)
    -- for every day of the period: the day's record (GestaoPonto, Data as dd/mm/yyyy; none: Id 0,
    -- Pendente 10300) with its punches as edited there, else the app's (the day's journey: turn and
    -- lunch start and end), the hours worked and, per user, the period's hours, balance against
    -- the working hours of each weekday (UsuarioCargaHoraria) and absences (hours due, no entry,
    -- not excused); @IdAprovador narrows the days by who approved them; by user and day.
    -- @IdUsuarioLogado is the user asking.
    CREATE TABLE #Dia (Data DATE)
    DECLARE @Dia DATE = CAST(@DataInicio AS DATE)
    WHILE @Dia <= CAST(@DataTermino AS DATE)
    BEGIN
        INSERT INTO #Dia (Data) VALUES (@Dia)
        SET @Dia = DATEADD(DAY, 1, @Dia)
    END

    SELECT ISNULL(C.IdGestaoPonto, 0) AS Id, @IdEmpresa AS IdEmpresa, RIGHT(CONVERT(VARCHAR(10), C.Data, 103), 7) AS Referencia,
           C.IdUsuario, C.Usuario, C.IdAprovador, AP.Nome AS Aprovador, CONVERT(VARCHAR(10), C.Data, 103) AS Data,
           C.Entrada, C.InicioIntervalo, C.TerminoIntervalo, C.Saida, CONCAT(CASE WHEN C.Trabalhados < 0 THEN '-' ELSE '' END, CASE WHEN ABS(C.Trabalhados) < 600 THEN '0' ELSE '' END, ABS(C.Trabalhados) / 60, ':', RIGHT(CONCAT('0', ABS(C.Trabalhados) % 60), 2)) AS HorasTrabalhadas,
           CONCAT(CASE WHEN C.TotalTrabalhados < 0 THEN '-' ELSE '' END, CASE WHEN ABS(C.TotalTrabalhados) < 600 THEN '0' ELSE '' END, ABS(C.TotalTrabalhados) / 60, ':', RIGHT(CONCAT('0', ABS(C.TotalTrabalhados) % 60), 2)) AS TotalHorasTrabalhadas, CONCAT(CASE WHEN C.TotalSaldo < 0 THEN '-' ELSE '' END, CASE WHEN ABS(C.TotalSaldo) < 600 THEN '0' ELSE '' END, ABS(C.TotalSaldo) / 60, ':', RIGHT(CONCAT('0', ABS(C.TotalSaldo) % 60), 2)) AS TotalSaldo,
           C.IdStatus, S.Nome AS Status, C.Justificativa, C.Faltas, CONCAT(CASE WHEN C.HorasFaltas < 0 THEN '-' ELSE '' END, CASE WHEN ABS(C.HorasFaltas) < 600 THEN '0' ELSE '' END, ABS(C.HorasFaltas) / 60, ':', RIGHT(CONCAT('0', ABS(C.HorasFaltas) % 60), 2)) AS HorasFaltas
    FROM (SELECT C.*, SUM(C.Trabalhados) OVER (PARTITION BY C.IdUsuario) AS TotalTrabalhados,
                       SUM(C.Trabalhados - C.Previstos) OVER (PARTITION BY C.IdUsuario) AS TotalSaldo,
                       CAST(SUM(C.Falta) OVER (PARTITION BY C.IdUsuario) AS INT) AS Faltas,
                       SUM(C.Falta * C.Previstos) OVER (PARTITION BY C.IdUsuario) AS HorasFaltas,
                       CASE WHEN C.IdStatus = 10202 THEN C.Previstos ELSE C.Trabalhados END AS TrabalhadosAbono,
                       SUM(CASE WHEN C.IdStatus = 10202 THEN C.Previstos ELSE C.Trabalhados END) OVER (PARTITION BY C.IdUsuario) AS TotalTrabalhadosAbono,
                       SUM(CASE WHEN C.IdStatus = 10202 THEN C.Previstos ELSE C.Trabalhados END - C.Previstos) OVER (PARTITION BY C.IdUsuario) AS TotalSaldoAbono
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
                        AND (ISNULL(@IdAprovador, '') = '' OR ',' + @IdAprovador + ',' LIKE '%,' + CAST(G.IdAprovador AS VARCHAR(10)) + ',%')) B) C) C
    LEFT JOIN [dbo].[Usuario] AP ON AP.Id = C.IdAprovador
    LEFT JOIN [dbo].[Valor] S ON S.Id = C.IdStatus
    ORDER BY C.Usuario, C.IdUsuario, C.Data
END
