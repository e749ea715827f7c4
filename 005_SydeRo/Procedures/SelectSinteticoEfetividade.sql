CREATE PROCEDURE [dbo].[SelectSinteticoEfetividade]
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
    -- Per promoter, the client visits scheduled in the period (agenda) and how many of them were made
    -- (an evaluation at that client on that day), with the effectiveness in percent, narrowed by the
    -- user's current directorate, regional, branch and the promoter lists (an empty list: all).
    SELECT X.Promotor, X.Filial, COUNT(*) AS Agendados, SUM(X.Realizado) AS Realizados,
           SUM(X.Realizado) * 100 / COUNT(*) AS Efetividade
    FROM (SELECT U.Nome AS Promotor, FI.Nome AS Filial,
                 CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Avaliacao] A
                                   INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id
                                   WHERE A.IdExecutor = U.Id AND A.Ativo = 1 AND AC.IdCliente = UCL.IdCliente
                                     AND CAST(A.DataRealizacao AS DATE) = CAST(AG.DataReferencia AS DATE)) THEN 1 ELSE 0 END AS Realizado
          FROM [dbo].[Agenda] AG
          INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
          INNER JOIN [dbo].[UsuarioCliente] UCL ON UCL.Id = UCA.IdUsuarioCliente
          INNER JOIN [dbo].[Usuario] U ON U.Id = AG.IdUsuario
          LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
          LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
          LEFT JOIN [dbo].[UsuarioDiretoria] UD ON UD.IdUsuario = U.Id AND UD.Ativo = 1 AND UD.DataFim IS NULL
          LEFT JOIN [dbo].[UsuarioRegional] UR ON UR.IdUsuario = U.Id AND UR.Ativo = 1 AND UR.DataFim IS NULL
          LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.IdUsuario = U.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
          LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
          WHERE U.IdEmpresa = @IdEmpresa AND AG.Ativo = 1
            AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND (ISNULL(@IdDiretoria, '') = '' OR CHARINDEX(',' + CAST(UD.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0)
            AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(UR.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
            AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(UF.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
            AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)) X
    GROUP BY X.Promotor, X.Filial
    ORDER BY X.Promotor
END
