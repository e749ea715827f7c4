CREATE PROCEDURE [dbo].[SelectRelatorioAgendaAdvisor]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The schools (stores) scheduled on the agenda days of the company's users in the period; one
    -- is done when the user has an evaluation at that school that day (its first check-in and last
    -- check-out), with the justification sent for it. The lists (an empty list: all) narrow by the
    -- user's current regional and branch. One row per scheduled visit, by day, user and school.
    SELECT X.DataReferencia AS [Data da Agenda], X.Usuario, X.Codigo AS [Código da Escola], X.Cliente AS [Nome da Escola],
           CASE WHEN X.CheckIn IS NOT NULL THEN 'Sim' ELSE N'Não' END AS Realizado, X.CheckIn, X.CheckOut, X.Justificativa
    FROM (SELECT AG.DataReferencia, U.Nome AS Usuario, C.Codigo, C.Nome AS Cliente,
                 (SELECT MIN(AC.CheckIn) FROM [dbo].[Avaliacao] A INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
                  WHERE A.IdExecutor = U.Id AND A.Ativo = 1 AND AC.IdCliente = C.Id AND CAST(A.DataRealizacao AS DATE) = CAST(AG.DataReferencia AS DATE)) AS CheckIn,
                 (SELECT MAX(AC.CheckOut) FROM [dbo].[Avaliacao] A INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
                  WHERE A.IdExecutor = U.Id AND A.Ativo = 1 AND AC.IdCliente = C.Id AND CAST(A.DataRealizacao AS DATE) = CAST(AG.DataReferencia AS DATE)) AS CheckOut,
                 (SELECT MAX(J.Justificativa) FROM [dbo].[AgendaJustificativa] J WHERE J.IdAgenda = AG.Id AND J.IdCliente = C.Id AND J.Ativo = 1) AS Justificativa
          FROM [dbo].[Agenda] AG
          INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
          INNER JOIN [dbo].[UsuarioCliente] UCL ON UCL.Id = UCA.IdUsuarioCliente
          INNER JOIN [dbo].[Cliente] C ON C.Id = UCL.IdCliente
          INNER JOIN [dbo].[Usuario] U ON U.Id = AG.IdUsuario
          WHERE U.IdEmpresa = @IdEmpresa AND AG.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
                AND CHARINDEX(',' + CAST(L.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
            AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
                AND CHARINDEX(',' + CAST(L.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0))) X
    ORDER BY X.DataReferencia, X.Usuario, X.Cliente
END
