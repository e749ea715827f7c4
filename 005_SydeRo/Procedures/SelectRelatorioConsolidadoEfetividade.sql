CREATE PROCEDURE [dbo].[SelectRelatorioConsolidadoEfetividade]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The survey effectiveness per promoter: the store visits scheduled in the period and how many
    -- of them got a survey (an evaluation of type Pesquisa, 902, at that store on that day), in
    -- percent, narrowed by the user's current directorate, regional and branch and the promoter list
    -- (an empty list: all).
    SELECT X.Promotor, FI.Nome AS Filial, COUNT(*) AS Agendados, SUM(X.Pesquisa) AS Pesquisas, SUM(X.Pesquisa) * 100 / COUNT(*) AS Efetividade
    FROM (SELECT U.Id AS IdUsuario, U.Nome AS Promotor,
                 CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Avaliacao] A INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
                                   WHERE A.IdExecutor = U.Id AND A.Ativo = 1 AND A.IdTipoAvaliacao = 902 AND AC.IdCliente = UCL.IdCliente
                                     AND CAST(A.DataRealizacao AS DATE) = CAST(AG.DataReferencia AS DATE)) THEN 1 ELSE 0 END AS Pesquisa
          FROM [dbo].[Agenda] AG
          INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
          INNER JOIN [dbo].[UsuarioCliente] UCL ON UCL.Id = UCA.IdUsuarioCliente
          INNER JOIN [dbo].[Usuario] U ON U.Id = AG.IdUsuario
          WHERE U.IdEmpresa = @IdEmpresa AND AG.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
                AND CHARINDEX(',' + CAST(L.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0))
            AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
                AND CHARINDEX(',' + CAST(L.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
            AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
                AND CHARINDEX(',' + CAST(L.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0))
            AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)) X
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.Id = (SELECT MAX(L.Id) FROM [dbo].[UsuarioFilial] L WHERE L.IdUsuario = X.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL)
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
    GROUP BY X.IdUsuario, X.Promotor, FI.Nome
    ORDER BY X.Promotor
END
