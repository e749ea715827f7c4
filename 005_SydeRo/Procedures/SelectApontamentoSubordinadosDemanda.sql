CREATE PROCEDURE [dbo].[SelectApontamentoSubordinadosDemanda]
    @IdUsuario INT,
    @Mes NVARCHAR(2),
    @Ano NVARCHAR(4),
    @CaminhoImagem NVARCHAR(500),
    @RegistroInicio INT,
    @RegistroFim INT
AS
BEGIN
    -- The user's current subordinates, by name, rows @RegistroInicio to @RegistroFim (from 1):
    -- today's clock notes (turn start and end, lunch start and end, each flagged when present)
    -- and, over the trips of the month @Mes/@Ano, the expected hours of the days worked (their
    -- weekday's working hours), the hours worked (turn less lunch) and the balance, as hh:mm.
    DECLARE @Prefixo NVARCHAR(6) = @Ano + RIGHT('0' + @Mes, 2)
    DECLARE @Hoje NVARCHAR(8) = CONVERT(VARCHAR(8), GETDATE(), 112)
    SELECT P.IdUsuario, P.Nome, P.ImagemUsuario, P.IdFilial, P.Filial,
           P.HoraChegada, P.HoraSaidaAlmoco, P.HoraVoltaAlmoco, P.HoraSaida,
           CAST(CASE WHEN P.HoraChegada IS NULL THEN 0 ELSE 1 END AS BIT) AS FlagHoraChegada,
           CAST(CASE WHEN P.HoraSaidaAlmoco IS NULL THEN 0 ELSE 1 END AS BIT) AS FlagHoraSaidaAlmoco,
           CAST(CASE WHEN P.HoraVoltaAlmoco IS NULL THEN 0 ELSE 1 END AS BIT) AS FlagHoraVoltaAlmoco,
           CAST(CASE WHEN P.HoraSaida IS NULL THEN 0 ELSE 1 END AS BIT) AS FlagHoraSaida,
           CONCAT(CASE WHEN P.Previstos < 600 THEN '0' ELSE '' END, P.Previstos / 60, ':', RIGHT(CONCAT('0', P.Previstos % 60), 2)) AS CargaHorariaMes,
           CONCAT(CASE WHEN P.Trabalhados < 0 THEN '-' ELSE '' END, CASE WHEN ABS(P.Trabalhados) < 600 THEN '0' ELSE '' END, ABS(P.Trabalhados) / 60, ':', RIGHT(CONCAT('0', ABS(P.Trabalhados) % 60), 2)) AS HorasTrabalhadasMes,
           CONCAT(CASE WHEN P.Trabalhados - P.Previstos < 0 THEN '-' ELSE '' END, CASE WHEN ABS(P.Trabalhados - P.Previstos) < 600 THEN '0' ELSE '' END, ABS(P.Trabalhados - P.Previstos) / 60, ':', RIGHT(CONCAT('0', ABS(P.Trabalhados - P.Previstos) % 60), 2)) AS SaldoMes
    FROM (SELECT ROW_NUMBER() OVER (ORDER BY U.Nome, U.Id) AS Registro, U.Id AS IdUsuario, U.Nome, @CaminhoImagem + U.Imagem AS ImagemUsuario,
                 F.Id AS IdFilial, F.Nome AS Filial, T.HoraChegada, T.HoraSaidaAlmoco, T.HoraVoltaAlmoco, T.HoraSaida,
                 ISNULL(M.Trabalhados, 0) AS Trabalhados, ISNULL(M.Previstos, 0) AS Previstos
          FROM [dbo].[UsuarioHierarquia] H
          INNER JOIN [dbo].[Usuario] U ON U.Id = H.IdUsuario
          LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.IdUsuario = U.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
          LEFT JOIN [dbo].[Filial] F ON F.Id = UF.IdFilial
          LEFT JOIN (SELECT D.IdUsuario,
                            MIN(CASE WHEN L.IdTipoApontamento = 3400 AND L.IdTipoLocalIntermediario = 3500 THEN L.Hora END) AS HoraChegada,
                            MIN(CASE WHEN L.IdTipoApontamento = 3401 AND L.IdTipoLocalIntermediario = 3500 THEN L.Hora END) AS HoraSaidaAlmoco,
                            MAX(CASE WHEN L.IdTipoApontamento = 3401 AND L.IdTipoLocalIntermediario = 3501 THEN L.Hora END) AS HoraVoltaAlmoco,
                            MAX(CASE WHEN L.IdTipoApontamento = 3400 AND L.IdTipoLocalIntermediario = 3501 THEN L.Hora END) AS HoraSaida
                     FROM [dbo].[Deslocamento] D
                     INNER JOIN [dbo].[LocalIntermediario] L ON L.IdDeslocamento = D.Id AND L.Ativo = 1
                     WHERE D.Ativo = 1 AND D.DataReferencia = @Hoje
                     GROUP BY D.IdUsuario) T ON T.IdUsuario = U.Id
          LEFT JOIN (SELECT X.IdUsuario, SUM(X.Trabalhados) AS Trabalhados, SUM(X.Previstos) AS Previstos
                     FROM (SELECT Y.IdUsuario,
                                  ISNULL((CAST(LEFT(Y.TerminoTurno, 2) AS INT) * 60 + CAST(SUBSTRING(Y.TerminoTurno, 4, 2) AS INT)) - (CAST(LEFT(Y.InicioTurno, 2) AS INT) * 60 + CAST(SUBSTRING(Y.InicioTurno, 4, 2) AS INT)), 0)
                                  - ISNULL((CAST(LEFT(Y.TerminoAlmoco, 2) AS INT) * 60 + CAST(SUBSTRING(Y.TerminoAlmoco, 4, 2) AS INT)) - (CAST(LEFT(Y.InicioAlmoco, 2) AS INT) * 60 + CAST(SUBSTRING(Y.InicioAlmoco, 4, 2) AS INT)), 0) AS Trabalhados,
                                  ISNULL((SELECT SUM((CAST(LEFT(CH.HoraTermino, 2) AS INT) * 60 + CAST(SUBSTRING(CH.HoraTermino, 4, 2) AS INT)) - (CAST(LEFT(CH.HoraInicio, 2) AS INT) * 60 + CAST(SUBSTRING(CH.HoraInicio, 4, 2) AS INT)))
                                          FROM [dbo].[UsuarioCargaHoraria] CH
                                          WHERE CH.IdUsuario = Y.IdUsuario AND CH.Ativo = 1 AND CH.DiaSemana = DATEPART(WEEKDAY, CONVERT(DATE, Y.DataReferencia, 112))), 0) AS Previstos
                           FROM (SELECT D.Id, D.IdUsuario, D.DataReferencia,
                                        MIN(CASE WHEN L.IdTipoApontamento = 3400 AND L.IdTipoLocalIntermediario = 3500 THEN L.Hora END) AS InicioTurno,
                                        MAX(CASE WHEN L.IdTipoApontamento = 3400 AND L.IdTipoLocalIntermediario = 3501 THEN L.Hora END) AS TerminoTurno,
                                        MIN(CASE WHEN L.IdTipoApontamento = 3401 AND L.IdTipoLocalIntermediario = 3500 THEN L.Hora END) AS InicioAlmoco,
                                        MAX(CASE WHEN L.IdTipoApontamento = 3401 AND L.IdTipoLocalIntermediario = 3501 THEN L.Hora END) AS TerminoAlmoco
                                 FROM [dbo].[Deslocamento] D
                                 LEFT JOIN [dbo].[LocalIntermediario] L ON L.IdDeslocamento = D.Id AND L.Ativo = 1
                                 WHERE D.Ativo = 1 AND D.DataReferencia LIKE @Prefixo + '%'
                                 GROUP BY D.Id, D.IdUsuario, D.DataReferencia) Y) X
                     GROUP BY X.IdUsuario) M ON M.IdUsuario = U.Id
          WHERE H.IdSuperior = @IdUsuario
            AND H.Ativo = 1
            AND H.DataFim IS NULL
            AND U.Ativo = 1) P
    WHERE P.Registro BETWEEN @RegistroInicio AND @RegistroFim
    ORDER BY P.Registro
END
