CREATE PROCEDURE [dbo].[SelectRelatorioEspelhoEdicaoPonto_V3]
    @IdEmpresa INT,
    @IdUsuario VARCHAR(MAX) = NULL,
    @DataInicioReferencia DATETIME
AS
BEGIN
    -- The month (of @DataInicioReferencia) of the clock punches of the company's users (the listed
    -- ones; an empty list: all), per user: the expected hours of the days punched (their weekday's
    -- workload), the hours worked (shift and extra time less the break), the extra hours (what a day
    -- worked beyond its workload) and the balance; by user name.
    SELECT H.IdUsuario, U.Nome, CONCAT(CASE WHEN SUM(H.Previstos) < 0 THEN '-' ELSE '' END, CASE WHEN ABS(SUM(H.Previstos)) < 600 THEN '0' ELSE '' END, ABS(SUM(H.Previstos)) / 60, ':', RIGHT(CONCAT('0', ABS(SUM(H.Previstos)) % 60), 2)) AS CargaHorariaMes,
           CONCAT(CASE WHEN SUM(H.Trabalhados) < 0 THEN '-' ELSE '' END, CASE WHEN ABS(SUM(H.Trabalhados)) < 600 THEN '0' ELSE '' END, ABS(SUM(H.Trabalhados)) / 60, ':', RIGHT(CONCAT('0', ABS(SUM(H.Trabalhados)) % 60), 2)) AS HorasTrabalhadasMes,
           CONCAT(CASE WHEN SUM(CASE WHEN H.Trabalhados > H.Previstos THEN H.Trabalhados - H.Previstos ELSE 0 END) < 0 THEN '-' ELSE '' END, CASE WHEN ABS(SUM(CASE WHEN H.Trabalhados > H.Previstos THEN H.Trabalhados - H.Previstos ELSE 0 END)) < 600 THEN '0' ELSE '' END, ABS(SUM(CASE WHEN H.Trabalhados > H.Previstos THEN H.Trabalhados - H.Previstos ELSE 0 END)) / 60, ':', RIGHT(CONCAT('0', ABS(SUM(CASE WHEN H.Trabalhados > H.Previstos THEN H.Trabalhados - H.Previstos ELSE 0 END)) % 60), 2)) AS HorasExtrasMes,
           CONCAT(CASE WHEN SUM(H.Trabalhados - H.Previstos) < 0 THEN '-' ELSE '' END, CASE WHEN ABS(SUM(H.Trabalhados - H.Previstos)) < 600 THEN '0' ELSE '' END, ABS(SUM(H.Trabalhados - H.Previstos)) / 60, ':', RIGHT(CONCAT('0', ABS(SUM(H.Trabalhados - H.Previstos)) % 60), 2)) AS SaldoMes
    FROM (SELECT P.*, ISNULL((CAST(LEFT(P.Saida, 2) AS INT) * 60 + CAST(SUBSTRING(P.Saida, 4, 2) AS INT)) - (CAST(LEFT(P.Entrada, 2) AS INT) * 60 + CAST(SUBSTRING(P.Entrada, 4, 2) AS INT)), 0) - ISNULL((CAST(LEFT(P.VoltaAlmoco, 2) AS INT) * 60 + CAST(SUBSTRING(P.VoltaAlmoco, 4, 2) AS INT)) - (CAST(LEFT(P.SaidaAlmoco, 2) AS INT) * 60 + CAST(SUBSTRING(P.SaidaAlmoco, 4, 2) AS INT)), 0) + ISNULL((CAST(LEFT(P.TerminoHoraExtra, 2) AS INT) * 60 + CAST(SUBSTRING(P.TerminoHoraExtra, 4, 2) AS INT)) - (CAST(LEFT(P.HoraExtra, 2) AS INT) * 60 + CAST(SUBSTRING(P.HoraExtra, 4, 2) AS INT)), 0) AS Trabalhados,
                 ISNULL((SELECT SUM((CAST(LEFT(CH.HoraTermino, 2) AS INT) * 60 + CAST(SUBSTRING(CH.HoraTermino, 4, 2) AS INT)) - (CAST(LEFT(CH.HoraInicio, 2) AS INT) * 60 + CAST(SUBSTRING(CH.HoraInicio, 4, 2) AS INT))) FROM [dbo].[UsuarioCargaHoraria] CH
                         WHERE CH.IdUsuario = P.IdUsuario AND CH.Ativo = 1 AND CH.DiaSemana = DATEPART(WEEKDAY, P.Dia)), 0) AS Previstos
          FROM (SELECT RP.IdUsuario, RP.Data, CONVERT(DATE, RP.Data, 112) AS Dia,
                       MIN(CASE WHEN RP.IdTipoBatidaPonto = 9300 THEN RP.Hora END) AS Entrada,
                       MIN(CASE WHEN RP.IdTipoBatidaPonto = 9302 THEN RP.Hora END) AS SaidaAlmoco,
                       MAX(CASE WHEN RP.IdTipoBatidaPonto = 9303 THEN RP.Hora END) AS VoltaAlmoco,
                       MAX(CASE WHEN RP.IdTipoBatidaPonto = 9301 THEN RP.Hora END) AS Saida,
                       MIN(CASE WHEN RP.IdTipoBatidaPonto = 9304 THEN RP.Hora END) AS HoraExtra,
                       MAX(CASE WHEN RP.IdTipoBatidaPonto = 9305 THEN RP.Hora END) AS TerminoHoraExtra
                FROM [dbo].[RelogioPonto] RP
                INNER JOIN [dbo].[Usuario] U ON U.Id = RP.IdUsuario
                WHERE RP.Ativo = 1 AND RP.IdEmpresa = @IdEmpresa
                  AND LEFT(RP.Data, 6) = LEFT(CONVERT(VARCHAR(8), @DataInicioReferencia, 112), 6)
                  AND (ISNULL(@IdUsuario, '') = '' OR CHARINDEX(',' + CAST(RP.IdUsuario AS VARCHAR(10)) + ',', ',' + @IdUsuario + ',') > 0)
                GROUP BY RP.IdUsuario, RP.Data) P) H
    INNER JOIN [dbo].[Usuario] U ON U.Id = H.IdUsuario
    GROUP BY H.IdUsuario, U.Nome
    ORDER BY U.Nome
END
