CREATE PROCEDURE [dbo].[SelectAderenciaCoaching]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- Per month of this year in which the user did coachings (evaluations of type Coaching, 901,
    -- done by the user in the company), in %: the user's planned agenda visits of the month that
    -- were done (a check-in at that store that day), the coaching visits whose check-in and
    -- check-out were inside the store's radius (location status Aderente, 2000), and the coachings
    -- against the user's coaching goal of the month (Meta of type Coaching, 1900).
    SELECT C.NumMes, RIGHT('0' + CAST(C.NumMes AS VARCHAR(2)), 2) + '/' + CAST(YEAR(GETDATE()) AS VARCHAR(4)) AS Meses,
           CAST(ISNULL((SELECT 100.0 * SUM(P.Realizada) / COUNT(*)
                        FROM (SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[AvaliacaoCliente] AC2
                                                       INNER JOIN [dbo].[Avaliacao] A2 ON A2.Id = AC2.IdAvaliacao
                                                       WHERE A2.IdExecutor = AG.IdUsuario AND AC2.IdCliente = UC.IdCliente
                                                         AND AC2.Ativo = 1 AND A2.Ativo = 1
                                                         AND CAST(AC2.CheckIn AS DATE) = CAST(AG.DataReferencia AS DATE)) THEN 1 ELSE 0 END AS Realizada
                              FROM [dbo].[Agenda] AG
                              INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
                              INNER JOIN [dbo].[UsuarioCliente] UC ON UC.Id = UCA.IdUsuarioCliente
                              WHERE AG.IdUsuario = @IdUsuario AND AG.Ativo = 1
                                AND YEAR(AG.DataReferencia) = YEAR(GETDATE()) AND MONTH(AG.DataReferencia) = C.NumMes) P), 0) AS DECIMAL(18, 2)) AS AderenciaAgenda,
           CAST(100.0 * C.CheckIn / C.Visitas AS DECIMAL(18, 2)) AS AderenciaCheckIn,
           CAST(100.0 * C.CheckOut / C.Visitas AS DECIMAL(18, 2)) AS AderenciaCheckOut,
           CAST(ISNULL(100.0 * C.Coachings / NULLIF((SELECT SUM(M.ValorMeta) FROM [dbo].[Meta] M
                                                     WHERE M.IdUsuario = @IdUsuario AND M.IdEmpresa = @IdEmpresa AND M.Ativo = 1 AND M.IdTipoMeta = 1900
                                                       AND YEAR(M.DataReferencia) = YEAR(GETDATE()) AND MONTH(M.DataReferencia) = C.NumMes), 0), 0) AS DECIMAL(18, 2)) AS AderenciaCoaching
    FROM (SELECT MONTH(A.DataRealizacao) AS NumMes, COUNT(DISTINCT A.Id) AS Coachings, COUNT(AC.Id) AS Visitas,
                 SUM(CASE WHEN AC.IdTipoStatusLocalizacaoIn = 2000 THEN 1 ELSE 0 END) AS CheckIn,
                 SUM(CASE WHEN AC.IdTipoStatusLocalizacaoOut = 2000 THEN 1 ELSE 0 END) AS CheckOut
          FROM [dbo].[Avaliacao] A
          INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
          WHERE A.IdExecutor = @IdUsuario AND A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND A.IdTipoAvaliacao = 901
            AND YEAR(A.DataRealizacao) = YEAR(GETDATE())
          GROUP BY MONTH(A.DataRealizacao)) C
    ORDER BY C.NumMes
END
