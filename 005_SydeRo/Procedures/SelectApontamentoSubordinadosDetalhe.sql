CREATE PROCEDURE [dbo].[SelectApontamentoSubordinadosDetalhe]
    @IdUsuario INT,
    @Mes NVARCHAR(2),
    @Ano NVARCHAR(4)
AS
BEGIN
    -- Each trip day of the month @Mes/@Ano of the user's current subordinates, by name and day:
    -- the clock notes (turn start and end, lunch start and end), the hours worked (turn less
    -- lunch), the weekday's expected hours and the balance as hh:mm, the share of the expected
    -- hours worked and the share worked beyond them (0 with no expected hours), and the approval.
    SELECT Z.IdUsuario, Z.Nome, Z.IdDeslocamento, Z.Data,
           Z.DataChegada, Z.HoraChegada, Z.DataSaidaAlmoco, Z.HoraSaidaAlmoco, Z.DataVoltaAlmoco, Z.HoraVoltaAlmoco, Z.DataSaida, Z.HoraSaida,
           CONCAT(CASE WHEN Z.Trabalhados < 0 THEN '-' ELSE '' END, RIGHT(CONCAT('0', ABS(Z.Trabalhados) / 60), 2), ':', RIGHT(CONCAT('0', ABS(Z.Trabalhados) % 60), 2)) AS HorasTrabalhadas,
           CONCAT(RIGHT(CONCAT('0', Z.Previstos / 60), 2), ':', RIGHT(CONCAT('0', Z.Previstos % 60), 2)) AS CargaHoraria,
           CONCAT(CASE WHEN Z.Trabalhados - Z.Previstos < 0 THEN '-' ELSE '' END, RIGHT(CONCAT('0', ABS(Z.Trabalhados - Z.Previstos) / 60), 2), ':', RIGHT(CONCAT('0', ABS(Z.Trabalhados - Z.Previstos) % 60), 2)) AS HorasSaldo,
           CAST(CAST(CASE WHEN Z.Previstos > 0 THEN Z.Trabalhados * 100.0 / Z.Previstos ELSE 0 END AS DECIMAL(18, 2)) AS VARCHAR(20)) AS PorcentagemHorasTrabalhadas,
           CAST(CAST(CASE WHEN Z.Previstos > 0 AND Z.Trabalhados > Z.Previstos THEN (Z.Trabalhados - Z.Previstos) * 100.0 / Z.Previstos ELSE 0 END AS DECIMAL(18, 2)) AS VARCHAR(20)) AS PorcentagemExcedenteHorasTrabalhadas,
           Z.IdTipoStatusAprovacao, Z.IdTipoDeslocamentoAprovacao, Z.ObservacaoAprovacao
    FROM (SELECT Y.*, CONVERT(VARCHAR(10), CONVERT(DATE, Y.DataReferencia, 112), 103) AS Data,
                 ISNULL((CAST(LEFT(Y.HoraSaida, 2) AS INT) * 60 + CAST(SUBSTRING(Y.HoraSaida, 4, 2) AS INT)) - (CAST(LEFT(Y.HoraChegada, 2) AS INT) * 60 + CAST(SUBSTRING(Y.HoraChegada, 4, 2) AS INT)), 0)
                 - ISNULL((CAST(LEFT(Y.HoraVoltaAlmoco, 2) AS INT) * 60 + CAST(SUBSTRING(Y.HoraVoltaAlmoco, 4, 2) AS INT)) - (CAST(LEFT(Y.HoraSaidaAlmoco, 2) AS INT) * 60 + CAST(SUBSTRING(Y.HoraSaidaAlmoco, 4, 2) AS INT)), 0) AS Trabalhados,
                 ISNULL((SELECT SUM((CAST(LEFT(CH.HoraTermino, 2) AS INT) * 60 + CAST(SUBSTRING(CH.HoraTermino, 4, 2) AS INT)) - (CAST(LEFT(CH.HoraInicio, 2) AS INT) * 60 + CAST(SUBSTRING(CH.HoraInicio, 4, 2) AS INT)))
                         FROM [dbo].[UsuarioCargaHoraria] CH
                         WHERE CH.IdUsuario = Y.IdUsuario AND CH.Ativo = 1 AND CH.DiaSemana = DATEPART(WEEKDAY, CONVERT(DATE, Y.DataReferencia, 112))), 0) AS Previstos
          FROM (SELECT U.Id AS IdUsuario, U.Nome, D.Id AS IdDeslocamento, D.DataReferencia,
                       D.IdTipoStatusAprovacao, D.IdTipoDeslocamentoAprovacao, D.ObservacaoAprovacao,
                       MIN(CASE WHEN L.IdTipoApontamento = 3400 AND L.IdTipoLocalIntermediario = 3500 THEN L.Data END) AS DataChegada,
                       MIN(CASE WHEN L.IdTipoApontamento = 3400 AND L.IdTipoLocalIntermediario = 3500 THEN L.Hora END) AS HoraChegada,
                       MIN(CASE WHEN L.IdTipoApontamento = 3401 AND L.IdTipoLocalIntermediario = 3500 THEN L.Data END) AS DataSaidaAlmoco,
                       MIN(CASE WHEN L.IdTipoApontamento = 3401 AND L.IdTipoLocalIntermediario = 3500 THEN L.Hora END) AS HoraSaidaAlmoco,
                       MAX(CASE WHEN L.IdTipoApontamento = 3401 AND L.IdTipoLocalIntermediario = 3501 THEN L.Data END) AS DataVoltaAlmoco,
                       MAX(CASE WHEN L.IdTipoApontamento = 3401 AND L.IdTipoLocalIntermediario = 3501 THEN L.Hora END) AS HoraVoltaAlmoco,
                       MAX(CASE WHEN L.IdTipoApontamento = 3400 AND L.IdTipoLocalIntermediario = 3501 THEN L.Data END) AS DataSaida,
                       MAX(CASE WHEN L.IdTipoApontamento = 3400 AND L.IdTipoLocalIntermediario = 3501 THEN L.Hora END) AS HoraSaida
                FROM [dbo].[UsuarioHierarquia] H
                INNER JOIN [dbo].[Usuario] U ON U.Id = H.IdUsuario
                INNER JOIN [dbo].[Deslocamento] D ON D.IdUsuario = U.Id AND D.Ativo = 1
                LEFT JOIN [dbo].[LocalIntermediario] L ON L.IdDeslocamento = D.Id AND L.Ativo = 1
                WHERE H.IdSuperior = @IdUsuario
                  AND H.Ativo = 1
                  AND H.DataFim IS NULL
                  AND U.Ativo = 1
                  AND D.DataReferencia LIKE @Ano + RIGHT('0' + @Mes, 2) + '%'
                GROUP BY U.Id, U.Nome, D.Id, D.DataReferencia, D.IdTipoStatusAprovacao, D.IdTipoDeslocamentoAprovacao, D.ObservacaoAprovacao) Y) Z
    ORDER BY Z.Nome, Z.IdUsuario, Z.DataReferencia, Z.IdDeslocamento
END
