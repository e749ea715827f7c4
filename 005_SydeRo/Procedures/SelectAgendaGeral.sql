CREATE PROCEDURE [dbo].[SelectAgendaGeral]
    @IdCargo VARCHAR(MAX) = NULL,
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdDiretor VARCHAR(MAX) = NULL,
    @IdGerenteRegional VARCHAR(MAX) = NULL,
    @IdGerenteFilial VARCHAR(MAX) = NULL,
    @IdSupervisor VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @IdRede VARCHAR(MAX) = NULL,
    @IdBandeira VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The store visits scheduled on the agenda days of the company's users in the period; one is
    -- done when the user has an evaluation at that store that day (its first check-in), justified
    -- when a justification was sent for it. The lists (an empty list: all) narrow by the user's
    -- current role, directorate, regional and branch, the user's direct superior (director, managers,
    -- supervisor), the user (promoter), and the store, its banner and chain.
    -- One row per scheduled visit, by day, user and store.
    SELECT CONVERT(VARCHAR(10), X.DataReferencia, 103) AS Data, X.Usuario, FI.Nome AS Filial, X.CodigoCliente, X.Cliente,
           CASE WHEN X.CheckIn IS NOT NULL THEN 'Sim' ELSE N'Não' END AS Realizada, X.CheckIn, X.Justificativa
    FROM (SELECT AG.DataReferencia, U.Id AS IdUsuario, U.Nome AS Usuario, C.Id AS IdCliente, C.Codigo AS CodigoCliente, C.Nome AS Cliente,
                 (SELECT MIN(AC.CheckIn) FROM [dbo].[Avaliacao] A INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
                  WHERE A.IdExecutor = U.Id AND A.Ativo = 1 AND AC.IdCliente = C.Id AND CAST(A.DataRealizacao AS DATE) = CAST(AG.DataReferencia AS DATE)) AS CheckIn,
                 (SELECT MAX(J.Justificativa) FROM [dbo].[AgendaJustificativa] J WHERE J.IdAgenda = AG.Id AND J.IdCliente = C.Id AND J.Ativo = 1) AS Justificativa
          FROM [dbo].[Agenda] AG
          INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
          INNER JOIN [dbo].[UsuarioCliente] UCL ON UCL.Id = UCA.IdUsuarioCliente
          INNER JOIN [dbo].[Cliente] C ON C.Id = UCL.IdCliente
          LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
          INNER JOIN [dbo].[Usuario] U ON U.Id = AG.IdUsuario
          WHERE U.IdEmpresa = @IdEmpresa AND AG.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
                  AND (ISNULL(@IdCargo, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
                      AND CHARINDEX(',' + CAST(L.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0))
                  AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
                      AND CHARINDEX(',' + CAST(L.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0))
                  AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
                      AND CHARINDEX(',' + CAST(L.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
                  AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
                      AND CHARINDEX(',' + CAST(L.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0))
                  AND (ISNULL(@IdDiretor, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioHierarquia] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
                      AND CHARINDEX(',' + CAST(L.IdSuperior AS VARCHAR(10)) + ',', ',' + @IdDiretor + ',') > 0))
                  AND (ISNULL(@IdGerenteRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioHierarquia] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
                      AND CHARINDEX(',' + CAST(L.IdSuperior AS VARCHAR(10)) + ',', ',' + @IdGerenteRegional + ',') > 0))
                  AND (ISNULL(@IdGerenteFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioHierarquia] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
                      AND CHARINDEX(',' + CAST(L.IdSuperior AS VARCHAR(10)) + ',', ',' + @IdGerenteFilial + ',') > 0))
                  AND (ISNULL(@IdSupervisor, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioHierarquia] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
                      AND CHARINDEX(',' + CAST(L.IdSuperior AS VARCHAR(10)) + ',', ',' + @IdSupervisor + ',') > 0))
                  AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
                  AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(C.Id AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0)
                  AND (ISNULL(@IdBandeira, '') = '' OR CHARINDEX(',' + CAST(C.IdBandeira AS VARCHAR(10)) + ',', ',' + @IdBandeira + ',') > 0)
                  AND (ISNULL(@IdRede, '') = '' OR CHARINDEX(',' + CAST(B.IdRede AS VARCHAR(10)) + ',', ',' + @IdRede + ',') > 0)) X
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.Id = (SELECT MAX(L.Id) FROM [dbo].[UsuarioFilial] L WHERE L.IdUsuario = X.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL)
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
    ORDER BY X.DataReferencia, X.Usuario, X.Cliente
END
