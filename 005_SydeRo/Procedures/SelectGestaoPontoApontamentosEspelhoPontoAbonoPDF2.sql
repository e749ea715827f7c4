CREATE PROCEDURE [dbo].[SelectGestaoPontoApontamentosEspelhoPontoAbonoPDF2]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdAprovador VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The time-sheet mirror (espelho de ponto) of each user for every day of the period, over the
    -- same days and filters as SelectGestaoPonto: the company and user heading (role: the current
    -- one), the day's punches, morning and afternoon spans, hours worked and balance of the day and
    -- the period, absences, status, note and leave, the spans and hours in seconds (as the readers
    -- turn them into hh:mm:ss); the Abono columns count an excused day (Abonado 10202) as its
    -- hours due. By user and day. @IdUsuarioLogado is the user asking.
    CREATE TABLE #Dia (Data DATE)
    DECLARE @Dia DATE = CAST(@DataInicio AS DATE)
    WHILE @Dia <= CAST(@DataTermino AS DATE)
    BEGIN
        INSERT INTO #Dia (Data) VALUES (@Dia)
        SET @Dia = DATEADD(DAY, 1, @Dia)
    END

    SELECT E.Id AS IdEmpresa, C.IdUsuario, RIGHT(CONCAT('0', MONTH(C.Data)), 2) AS MesReferencia, CAST(YEAR(C.Data) AS VARCHAR(4)) AS AnoReferencia,
           E.Nome AS Empresa, E.CNPJ, C.Codigo, C.CPF, C.PIS, C.DataAdmissao,
           (SELECT TOP 1 CG.Nome FROM [dbo].[UsuarioCargo] UC INNER JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
            WHERE UC.IdUsuario = C.IdUsuario AND UC.Ativo = 1 ORDER BY UC.Id DESC) AS Cargo,
           C.Usuario, CONVERT(VARCHAR(10), C.Data, 103) AS Data, C.Entrada, C.InicioIntervalo, C.TerminoIntervalo, C.Saida,
           CASE WHEN C.Entrada IS NULL OR C.InicioIntervalo IS NULL THEN NULL ELSE ((CAST(LEFT(C.InicioIntervalo, 2) AS INT) * 60 + CAST(SUBSTRING(C.InicioIntervalo, 4, 2) AS INT)) - (CAST(LEFT(C.Entrada, 2) AS INT) * 60 + CAST(SUBSTRING(C.Entrada, 4, 2) AS INT))) * 60 END AS PeriodoManha,
           CASE WHEN C.TerminoIntervalo IS NULL OR C.Saida IS NULL THEN NULL ELSE ((CAST(LEFT(C.Saida, 2) AS INT) * 60 + CAST(SUBSTRING(C.Saida, 4, 2) AS INT)) - (CAST(LEFT(C.TerminoIntervalo, 2) AS INT) * 60 + CAST(SUBSTRING(C.TerminoIntervalo, 4, 2) AS INT))) * 60 END AS PeriodoTarde,
           C.Trabalhados * 60 AS HorasTrabalhadas, C.TotalTrabalhados * 60 AS HorasTrabalhadasMes,
           (C.Trabalhados - C.Previstos) * 60 AS Saldo, C.TotalSaldo * 60 AS SaldoMes, C.Faltas, C.HorasFaltas * 60 AS HorasFaltas,
           S.Nome AS Status, C.Justificativa,
           (SELECT TOP 1 ISNULL(T.Nome, V.Nome) FROM [dbo].[UsuarioAfastamento] A
            LEFT JOIN [dbo].[TipoUsuarioAfastamento] T ON T.Id = A.IdTipoUsuarioAfastamento
            LEFT JOIN [dbo].[Valor] V ON V.Id = A.IdTipoAfastamento
            WHERE A.IdUsuario = C.IdUsuario AND A.Ativo = 1 AND C.Data BETWEEN CAST(A.DataInicio AS DATE) AND CAST(A.DataFim AS DATE)
            ORDER BY A.Id DESC) AS TipoAfastamento,
           C.TrabalhadosAbono * 60 AS HorasTrabalhadasAbono, C.TotalTrabalhadosAbono * 60 AS HorasTrabalhadasMesAbono,
           (C.TrabalhadosAbono - C.Previstos) * 60 AS SaldoAbono, C.TotalSaldoAbono * 60 AS SaldoMesAbono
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
    INNER JOIN [dbo].[Empresa] E ON E.Id = @IdEmpresa
    LEFT JOIN [dbo].[Valor] S ON S.Id = C.IdStatus
    ORDER BY C.Usuario, C.IdUsuario, C.Data
END
