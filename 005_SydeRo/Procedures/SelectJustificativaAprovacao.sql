CREATE PROCEDURE [dbo].[SelectJustificativaAprovacao]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdPromotor NVARCHAR(MAX) = NULL,
    @IdCliente NVARCHAR(MAX) = NULL,
    @IdRegional NVARCHAR(MAX) = NULL,
    @IdFilial NVARCHAR(MAX) = NULL,
    @IdStatusJustificativa NVARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The active justifications of missed client visits of the company's users whose agenda day
    -- falls between @DataInicio and @DataTermino (whole days), newest first, with user, client,
    -- kind, status and approver. Each id list (ids joined by commas, NULL or empty: all) filters
    -- the user, the client, the user's current region and branch and the status; @IdUsuario is
    -- the user asking.
    SELECT J.Id, J.IdAgenda, A.DataReferencia, J.IdUsuario, U.Nome AS Usuario, J.IdCliente, C.Nome AS Cliente, J.Endereco,
           J.Justificativa, J.IdJsonRetorno, J.TipoJustificativa, J.IdTipoAgendaJustificativa, T.Nome AS TipoAgendaJustificativa,
           J.IdUsuarioAprovador, AP.Nome AS UsuarioAprovador, J.IdStatus, S.Nome AS Status, J.IdUsuarioLogado,
           J.JustificativaAprovador, J.DataAprovador, J.Ativo, J.DataInclusao
    FROM [dbo].[AgendaJustificativa] J
    INNER JOIN [dbo].[Agenda] A ON A.Id = J.IdAgenda
    INNER JOIN [dbo].[Usuario] U ON U.Id = J.IdUsuario
    INNER JOIN [dbo].[Cliente] C ON C.Id = J.IdCliente
    LEFT JOIN [dbo].[TipoAgendaJustificativa] T ON T.Id = J.IdTipoAgendaJustificativa
    LEFT JOIN [dbo].[Usuario] AP ON AP.Id = J.IdUsuarioAprovador
    LEFT JOIN [dbo].[Valor] S ON S.Id = J.IdStatus
    WHERE U.IdEmpresa = @IdEmpresa
      AND J.Ativo = 1
      AND A.DataReferencia >= CAST(@DataInicio AS DATE)
      AND A.DataReferencia < DATEADD(DAY, 1, CAST(@DataTermino AS DATE))
      AND (ISNULL(@IdPromotor, '') = '' OR ',' + @IdPromotor + ',' LIKE '%,' + CAST(J.IdUsuario AS VARCHAR(10)) + ',%')
      AND (ISNULL(@IdCliente, '') = '' OR ',' + @IdCliente + ',' LIKE '%,' + CAST(J.IdCliente AS VARCHAR(10)) + ',%')
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = J.IdUsuario AND X.Ativo = 1 AND X.DataFim IS NULL
           AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
      AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = J.IdUsuario AND X.Ativo = 1 AND X.DataFim IS NULL
           AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))
      AND (ISNULL(@IdStatusJustificativa, '') = '' OR ',' + @IdStatusJustificativa + ',' LIKE '%,' + CAST(J.IdStatus AS VARCHAR(10)) + ',%')
    ORDER BY A.DataReferencia DESC, J.Id DESC
END
