CREATE PROCEDURE [dbo].[SelectAgendasPorcentagemSemanal]
    @IdEmpresa INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Per week of the period (Semana 1 holds its first seven days), the share (%) of the planned
    -- store visits that were done (the agenda's user checked in at that store that day).
    SELECT 'Semana ' + CAST(P.Semana AS VARCHAR(10)) AS Semana, 'Realizado' AS Titulo,
           CAST(100.0 * SUM(P.Realizada) / COUNT(*) AS DECIMAL(18, 2)) AS Valor
    FROM (SELECT DATEDIFF(DAY, CAST(@DataInicio AS DATE), CAST(AG.DataReferencia AS DATE)) / 7 + 1 AS Semana,
                 CASE WHEN EXISTS (SELECT 1 FROM [dbo].[AvaliacaoCliente] AC INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
                                WHERE A.IdExecutor = AG.IdUsuario AND AC.IdCliente = UC.IdCliente AND AC.Ativo = 1 AND A.Ativo = 1
                                  AND CAST(AC.CheckIn AS DATE) = CAST(AG.DataReferencia AS DATE)) THEN 1 ELSE 0 END AS Realizada
          FROM [dbo].[Agenda] AG
    INNER JOIN [dbo].[Usuario] U ON U.Id = AG.IdUsuario
    INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
    INNER JOIN [dbo].[UsuarioCliente] UC ON UC.Id = UCA.IdUsuarioCliente
          WHERE U.IdEmpresa = @IdEmpresa
      AND AG.Ativo = 1
      AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdUsuario IS NULL OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(AG.IdUsuario AS VARCHAR(10)) + ',%')
      AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] UF WHERE UF.IdUsuario = AG.IdUsuario AND UF.Ativo = 1
                                        AND ',' + @IdFilial + ',' LIKE '%,' + CAST(UF.IdFilial AS VARCHAR(10)) + ',%'))) P
    GROUP BY P.Semana
    ORDER BY P.Semana
END
