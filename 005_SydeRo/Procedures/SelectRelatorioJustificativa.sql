CREATE PROCEDURE [dbo].[SelectRelatorioJustificativa]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The justifications the company's users sent for store visits of their agenda days in the
    -- period, with the type, the approval status, approver and answer, narrowed by the user's
    -- current directorate, regional and branch and the promoter list (an empty list: all); by day
    -- and user.
    SELECT CONVERT(VARCHAR(10), AG.DataReferencia, 103) AS Data, U.Nome AS Usuario, C.Codigo AS CodigoCliente, C.Nome AS Cliente,
           T.Nome AS TipoJustificativa, J.Justificativa, ST.Nome AS Status, AP.Nome AS Aprovador, J.JustificativaAprovador
    FROM [dbo].[AgendaJustificativa] J
    INNER JOIN [dbo].[Agenda] AG ON AG.Id = J.IdAgenda
    INNER JOIN [dbo].[Usuario] U ON U.Id = J.IdUsuario
    INNER JOIN [dbo].[Cliente] C ON C.Id = J.IdCliente
    LEFT JOIN [dbo].[TipoAgendaJustificativa] T ON T.Id = J.IdTipoAgendaJustificativa
    LEFT JOIN [dbo].[Valor] ST ON ST.Id = J.IdStatus
    LEFT JOIN [dbo].[Usuario] AP ON AP.Id = J.IdUsuarioAprovador
    WHERE U.IdEmpresa = @IdEmpresa AND J.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(J.IdUsuario AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
      AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] L WHERE L.IdUsuario = J.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0))
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] L WHERE L.IdUsuario = J.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] L WHERE L.IdUsuario = J.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0))
    ORDER BY AG.DataReferencia, U.Nome, C.Nome
END
