CREATE PROCEDURE [dbo].[SelectPontoEletronicoSintetico]
    @IdEmpresa INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Per user of the company, the timesheet totals of the period: expected and worked hours and
    -- their difference.
    SELECT H.IdUsuario, H.Usuario, CONCAT(CASE WHEN SUM(H.Previstos) < 0 THEN '-' ELSE '' END, RIGHT(CONCAT('0', ABS(SUM(H.Previstos)) / 60), 2), ':', RIGHT(CONCAT('0', ABS(SUM(H.Previstos)) % 60), 2)) AS HorasPrevistas, CONCAT(CASE WHEN SUM(H.Trabalhados) < 0 THEN '-' ELSE '' END, RIGHT(CONCAT('0', ABS(SUM(H.Trabalhados)) / 60), 2), ':', RIGHT(CONCAT('0', ABS(SUM(H.Trabalhados)) % 60), 2)) AS HorasTrabalhadas,
           CONCAT(CASE WHEN SUM(H.Trabalhados) - SUM(H.Previstos) < 0 THEN '-' ELSE '' END, RIGHT(CONCAT('0', ABS(SUM(H.Trabalhados) - SUM(H.Previstos)) / 60), 2), ':', RIGHT(CONCAT('0', ABS(SUM(H.Trabalhados) - SUM(H.Previstos)) % 60), 2)) AS Diferenca
    FROM (SELECT X.*, DS.Nome AS DiaSemanaTrabalhado,
                 ISNULL((CAST(LEFT(X.TerminoTurno, 2) AS INT) * 60 + CAST(SUBSTRING(X.TerminoTurno, 4, 2) AS INT)) - (CAST(LEFT(X.InicioTurno, 2) AS INT) * 60 + CAST(SUBSTRING(X.InicioTurno, 4, 2) AS INT)), 0) - ISNULL((CAST(LEFT(X.TerminoAlmoco, 2) AS INT) * 60 + CAST(SUBSTRING(X.TerminoAlmoco, 4, 2) AS INT)) - (CAST(LEFT(X.InicioAlmoco, 2) AS INT) * 60 + CAST(SUBSTRING(X.InicioAlmoco, 4, 2) AS INT)), 0) AS Trabalhados,
                 ISNULL((SELECT SUM((CAST(LEFT(CH.HoraTermino, 2) AS INT) * 60 + CAST(SUBSTRING(CH.HoraTermino, 4, 2) AS INT)) - (CAST(LEFT(CH.HoraInicio, 2) AS INT) * 60 + CAST(SUBSTRING(CH.HoraInicio, 4, 2) AS INT))) FROM [dbo].[UsuarioCargaHoraria] CH
                         WHERE CH.IdUsuario = X.IdUsuario AND CH.Ativo = 1 AND CH.DiaSemana = DATEPART(WEEKDAY, X.Data)), 0) AS Previstos
          FROM (SELECT D.Id AS IdDeslocamento, D.IdUsuario, U.Nome AS Usuario, U.PIS, D.DataReferencia,
                       CONVERT(DATE, D.DataReferencia, 112) AS Data, ST.Nome AS StatusDeslocamento,
                       MIN(CASE WHEN L.IdTipoApontamento = 3400 AND L.IdTipoLocalIntermediario = 3500 THEN L.Hora END) AS InicioTurno,
                       MAX(CASE WHEN L.IdTipoApontamento = 3400 AND L.IdTipoLocalIntermediario = 3501 THEN L.Hora END) AS TerminoTurno,
                       MIN(CASE WHEN L.IdTipoApontamento = 3401 AND L.IdTipoLocalIntermediario = 3500 THEN L.Hora END) AS InicioAlmoco,
                       MAX(CASE WHEN L.IdTipoApontamento = 3401 AND L.IdTipoLocalIntermediario = 3501 THEN L.Hora END) AS TerminoAlmoco
                FROM [dbo].[Deslocamento] D
                INNER JOIN [dbo].[Usuario] U ON U.Id = D.IdUsuario
                LEFT JOIN [dbo].[Valor] ST ON ST.Id = D.IdTipoStatusAprovacao
                LEFT JOIN [dbo].[LocalIntermediario] L ON L.IdDeslocamento = D.Id AND L.Ativo = 1
                WHERE D.Ativo = 1 AND U.IdEmpresa = @IdEmpresa AND D.DataReferencia BETWEEN CONVERT(VARCHAR(8), @DataInicio, 112) AND CONVERT(VARCHAR(8), @DataTermino, 112)
                GROUP BY D.Id, D.IdUsuario, U.Nome, U.PIS, D.DataReferencia, ST.Nome) X
          LEFT JOIN [dbo].[Valor] DS ON DS.IdDominio = 5900 AND DS.Id - 5899 = DATEPART(WEEKDAY, X.Data)) H
    GROUP BY H.IdUsuario, H.Usuario
    ORDER BY H.Usuario
END
