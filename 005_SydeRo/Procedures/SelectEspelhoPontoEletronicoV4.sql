CREATE PROCEDURE [dbo].[SelectEspelhoPontoEletronicoV4]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The timesheet mirror's days: per user of the company (by CPF) and day of clock punches in the
    -- period, the arrival, break, return, leaving and extra time punches, narrowed by the user's
    -- current directorate, regional and branch, the promoter and user lists and the clients in the
    -- user's portfolio (an empty list: all); by user and day.
    -- Per day: the hours worked (shift and extra time less the break), the extra hours at 50% (beyond a
    -- working day's workload), at 100% (worked on a day without workload; none at 70%), the lateness
    -- (arrival after the workload's start), night hours (after 22:00) and whether an absence covers
    -- the day.
    SELECT U.CPF, CONVERT(VARCHAR(2), DAY(H.Dia)) AS Dia, CONVERT(VARCHAR(10), H.Dia, 103) AS Data, H.Entrada, H.SaidaAlmoco, H.VoltaAlmoco, H.Saida,
           H.HoraExtra, H.TerminoHoraExtra, (SELECT TOP 1 TA.Nome FROM [dbo].[UsuarioAfastamento] A INNER JOIN [dbo].[Valor] TA ON TA.Id = A.IdTipoAfastamento WHERE A.IdUsuario = H.IdUsuario AND A.Ativo = 1 AND H.Dia BETWEEN CAST(A.DataInicio AS DATE) AND CAST(ISNULL(A.DataFim, A.DataInicio) AS DATE)) AS TipoAfastamento,
           NULL AS Ocorrencias, DS.Nome AS DiaSemana, CONCAT(CASE WHEN H.Trabalhados < 0 THEN '-' ELSE '' END, CASE WHEN ABS(H.Trabalhados) < 600 THEN '0' ELSE '' END, ABS(H.Trabalhados) / 60, ':', RIGHT(CONCAT('0', ABS(H.Trabalhados) % 60), 2)) AS HorasTrabalhadas,
           CONCAT(CASE WHEN H.MinHE50 < 0 THEN '-' ELSE '' END, CASE WHEN ABS(H.MinHE50) < 600 THEN '0' ELSE '' END, ABS(H.MinHE50) / 60, ':', RIGHT(CONCAT('0', ABS(H.MinHE50) % 60), 2)) AS HE50, '00:00' AS HE70, CONCAT(CASE WHEN H.MinHE100 < 0 THEN '-' ELSE '' END, CASE WHEN ABS(H.MinHE100) < 600 THEN '0' ELSE '' END, ABS(H.MinHE100) / 60, ':', RIGHT(CONCAT('0', ABS(H.MinHE100) % 60), 2)) AS HE100,
           H.Atestado AS Atestados, 0 AS Faltas, CONCAT(CASE WHEN H.MinAtraso < 0 THEN '-' ELSE '' END, CASE WHEN ABS(H.MinAtraso) < 600 THEN '0' ELSE '' END, ABS(H.MinAtraso) / 60, ':', RIGHT(CONCAT('0', ABS(H.MinAtraso) % 60), 2)) AS Atrasos, CONCAT(CASE WHEN H.MinNoturno < 0 THEN '-' ELSE '' END, CASE WHEN ABS(H.MinNoturno) < 600 THEN '0' ELSE '' END, ABS(H.MinNoturno) / 60, ':', RIGHT(CONCAT('0', ABS(H.MinNoturno) % 60), 2)) AS AdicionalNoturno
    FROM (SELECT H0.*, CASE WHEN H0.Previstos > 0 THEN CASE WHEN H0.Trabalhados > H0.Previstos THEN H0.Trabalhados - H0.Previstos ELSE 0 END ELSE 0 END AS MinHE50, CASE WHEN H0.Previstos = 0 THEN H0.Trabalhados ELSE 0 END AS MinHE100,
                 ISNULL(CASE WHEN (CAST(LEFT(H0.Entrada, 2) AS INT) * 60 + CAST(SUBSTRING(H0.Entrada, 4, 2) AS INT)) > (CAST(LEFT(H0.InicioPrevisto, 2) AS INT) * 60 + CAST(SUBSTRING(H0.InicioPrevisto, 4, 2) AS INT)) THEN (CAST(LEFT(H0.Entrada, 2) AS INT) * 60 + CAST(SUBSTRING(H0.Entrada, 4, 2) AS INT)) - (CAST(LEFT(H0.InicioPrevisto, 2) AS INT) * 60 + CAST(SUBSTRING(H0.InicioPrevisto, 4, 2) AS INT)) END, 0) AS MinAtraso,
                 ISNULL(CASE WHEN (CAST(LEFT(ISNULL(H0.TerminoHoraExtra, H0.Saida), 2) AS INT) * 60 + CAST(SUBSTRING(ISNULL(H0.TerminoHoraExtra, H0.Saida), 4, 2) AS INT)) > 1320 THEN (CAST(LEFT(ISNULL(H0.TerminoHoraExtra, H0.Saida), 2) AS INT) * 60 + CAST(SUBSTRING(ISNULL(H0.TerminoHoraExtra, H0.Saida), 4, 2) AS INT)) - 1320 END, 0) AS MinNoturno,
                 CASE WHEN EXISTS (SELECT 1 FROM [dbo].[UsuarioAfastamento] A WHERE A.IdUsuario = H0.IdUsuario AND A.Ativo = 1 AND H0.Dia BETWEEN CAST(A.DataInicio AS DATE) AND CAST(ISNULL(A.DataFim, A.DataInicio) AS DATE)) THEN 1 ELSE 0 END AS Atestado
          FROM (SELECT P.*, ISNULL((CAST(LEFT(P.Saida, 2) AS INT) * 60 + CAST(SUBSTRING(P.Saida, 4, 2) AS INT)) - (CAST(LEFT(P.Entrada, 2) AS INT) * 60 + CAST(SUBSTRING(P.Entrada, 4, 2) AS INT)), 0) - ISNULL((CAST(LEFT(P.VoltaAlmoco, 2) AS INT) * 60 + CAST(SUBSTRING(P.VoltaAlmoco, 4, 2) AS INT)) - (CAST(LEFT(P.SaidaAlmoco, 2) AS INT) * 60 + CAST(SUBSTRING(P.SaidaAlmoco, 4, 2) AS INT)), 0) + ISNULL((CAST(LEFT(P.TerminoHoraExtra, 2) AS INT) * 60 + CAST(SUBSTRING(P.TerminoHoraExtra, 4, 2) AS INT)) - (CAST(LEFT(P.HoraExtra, 2) AS INT) * 60 + CAST(SUBSTRING(P.HoraExtra, 4, 2) AS INT)), 0) AS Trabalhados,
                 ISNULL((SELECT SUM((CAST(LEFT(CH.HoraTermino, 2) AS INT) * 60 + CAST(SUBSTRING(CH.HoraTermino, 4, 2) AS INT)) - (CAST(LEFT(CH.HoraInicio, 2) AS INT) * 60 + CAST(SUBSTRING(CH.HoraInicio, 4, 2) AS INT))) FROM [dbo].[UsuarioCargaHoraria] CH
                         WHERE CH.IdUsuario = P.IdUsuario AND CH.Ativo = 1 AND CH.DiaSemana = DATEPART(WEEKDAY, P.Dia)), 0) AS Previstos
          FROM (SELECT RP.IdUsuario, RP.Data, CONVERT(DATE, RP.Data, 112) AS Dia,
                       MIN(CASE WHEN RP.IdTipoBatidaPonto = 9300 THEN RP.Hora END) AS Entrada,
                       MIN(CASE WHEN RP.IdTipoBatidaPonto = 9302 THEN RP.Hora END) AS SaidaAlmoco,
                       MAX(CASE WHEN RP.IdTipoBatidaPonto = 9303 THEN RP.Hora END) AS VoltaAlmoco,
                       MAX(CASE WHEN RP.IdTipoBatidaPonto = 9301 THEN RP.Hora END) AS Saida,
                       MIN(CASE WHEN RP.IdTipoBatidaPonto = 9304 THEN RP.Hora END) AS HoraExtra,
                       MAX(CASE WHEN RP.IdTipoBatidaPonto = 9305 THEN RP.Hora END) AS TerminoHoraExtra,
                       (SELECT MIN(CH.HoraInicio) FROM [dbo].[UsuarioCargaHoraria] CH WHERE CH.IdUsuario = RP.IdUsuario AND CH.Ativo = 1
                         AND CH.DiaSemana = DATEPART(WEEKDAY, CONVERT(DATE, RP.Data, 112))) AS InicioPrevisto
                FROM [dbo].[RelogioPonto] RP
                INNER JOIN [dbo].[Usuario] U ON U.Id = RP.IdUsuario
                WHERE RP.Ativo = 1 AND RP.IdEmpresa = @IdEmpresa
                  AND RP.Data BETWEEN CONVERT(VARCHAR(8), @DataInicio, 112) AND CONVERT(VARCHAR(8), @DataTermino, 112)
                  AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] L WHERE L.IdUsuario = RP.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL
                      AND CHARINDEX(',' + CAST(L.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0))
                  AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] L WHERE L.IdUsuario = RP.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL
                      AND CHARINDEX(',' + CAST(L.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
                  AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] L WHERE L.IdUsuario = RP.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL
                      AND CHARINDEX(',' + CAST(L.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0))
                  AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(RP.IdUsuario AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
                  AND (ISNULL(@IdUsuarios, '') = '' OR CHARINDEX(',' + CAST(RP.IdUsuario AS VARCHAR(10)) + ',', ',' + @IdUsuarios + ',') > 0)
                  AND (ISNULL(@IdCliente, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCliente] L WHERE L.IdUsuario = RP.IdUsuario AND L.Ativo = 1
                      AND CHARINDEX(',' + CAST(L.IdCliente AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0))
                GROUP BY RP.IdUsuario, RP.Data) P) H0) H
    INNER JOIN [dbo].[Usuario] U ON U.Id = H.IdUsuario
    LEFT JOIN [dbo].[Valor] DS ON DS.IdDominio = 5900 AND DS.Id - 5899 = DATEPART(WEEKDAY, H.Dia)
    ORDER BY U.Nome, H.Data
END
