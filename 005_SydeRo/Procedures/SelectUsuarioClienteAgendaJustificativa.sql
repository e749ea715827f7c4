CREATE PROCEDURE [dbo].[SelectUsuarioClienteAgendaJustificativa]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdPromotor VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Per user of the company and justification type, how many store visits of the user's agenda
    -- days in the period were justified, narrowed by the promoter and store lists and the user's
    -- current regional and branch (an empty list: all); by user and type.
    SELECT U.Id, U.Nome AS Usuario, COUNT(*) AS QtdeAgenda, T.Nome AS TipoJustificativa
    FROM [dbo].[AgendaJustificativa] J
    INNER JOIN [dbo].[Agenda] AG ON AG.Id = J.IdAgenda
    INNER JOIN [dbo].[Usuario] U ON U.Id = J.IdUsuario
    LEFT JOIN [dbo].[TipoAgendaJustificativa] T ON T.Id = J.IdTipoAgendaJustificativa
    WHERE U.IdEmpresa = @IdEmpresa AND J.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(J.IdUsuario AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(J.IdCliente AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0)
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] L WHERE L.IdUsuario = J.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] L WHERE L.IdUsuario = J.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0))
    GROUP BY U.Id, U.Nome, T.Nome
    ORDER BY U.Nome, T.Nome
END
