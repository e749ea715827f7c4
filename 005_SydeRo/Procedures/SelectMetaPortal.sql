CREATE PROCEDURE [dbo].[SelectMetaPortal]
    @IdEmpresa INT,
    @IdDiretoria NVARCHAR(MAX) = NULL,
    @IdRegional NVARCHAR(MAX) = NULL,
    @IdFilial NVARCHAR(MAX) = NULL,
    @IdDiretor NVARCHAR(MAX) = NULL,
    @IdGerenteRegional NVARCHAR(MAX) = NULL,
    @IdGerenteFilial NVARCHAR(MAX) = NULL,
    @IdSupervisor NVARCHAR(MAX) = NULL,
    @IdPromotor NVARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The company's active goals whose reference date falls between @DataInicio and @DataTermino
    -- (whole days), by user name and date. Each id list (ids joined by commas, NULL or empty: all)
    -- filters the goal's user: @IdPromotor the user, @IdDiretoria/@IdRegional/@IdFilial the
    -- user's current structure, @IdDiretor/@IdGerenteRegional/@IdGerenteFilial/@IdSupervisor the
    -- user's current superior.
    SELECT M.Id, M.IdUsuario, U.Nome AS Usuario, U.Codigo, M.ValorMeta, M.ValorMetaDecimal, M.DataReferencia,
           M.IdTipoMeta, V.Nome AS TipoMeta, M.IdFormulario, M.IdSubCategoria, M.IdFilial, M.IdRegional, M.IdEmpresa
    FROM [dbo].[Meta] M
    INNER JOIN [dbo].[Usuario] U ON U.Id = M.IdUsuario
    LEFT JOIN [dbo].[Valor] V ON V.Id = M.IdTipoMeta
    WHERE M.IdEmpresa = @IdEmpresa
      AND M.Ativo = 1
      AND M.DataReferencia >= CAST(@DataInicio AS DATE)
      AND M.DataReferencia < DATEADD(DAY, 1, CAST(@DataTermino AS DATE))
      AND (ISNULL(@IdPromotor, '') = '' OR ',' + @IdPromotor + ',' LIKE '%,' + CAST(M.IdUsuario AS VARCHAR(10)) + ',%')
      AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] X WHERE X.IdUsuario = M.IdUsuario AND X.Ativo = 1 AND X.DataFim IS NULL
           AND ',' + @IdDiretoria + ',' LIKE '%,' + CAST(X.IdDiretoria AS VARCHAR(10)) + ',%'))
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = M.IdUsuario AND X.Ativo = 1 AND X.DataFim IS NULL
           AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
      AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = M.IdUsuario AND X.Ativo = 1 AND X.DataFim IS NULL
           AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))
      AND (ISNULL(@IdDiretor, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioHierarquia] H WHERE H.IdUsuario = M.IdUsuario AND H.Ativo = 1 AND H.DataFim IS NULL
           AND ',' + @IdDiretor + ',' LIKE '%,' + CAST(H.IdSuperior AS VARCHAR(10)) + ',%'))
      AND (ISNULL(@IdGerenteRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioHierarquia] H WHERE H.IdUsuario = M.IdUsuario AND H.Ativo = 1 AND H.DataFim IS NULL
           AND ',' + @IdGerenteRegional + ',' LIKE '%,' + CAST(H.IdSuperior AS VARCHAR(10)) + ',%'))
      AND (ISNULL(@IdGerenteFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioHierarquia] H WHERE H.IdUsuario = M.IdUsuario AND H.Ativo = 1 AND H.DataFim IS NULL
           AND ',' + @IdGerenteFilial + ',' LIKE '%,' + CAST(H.IdSuperior AS VARCHAR(10)) + ',%'))
      AND (ISNULL(@IdSupervisor, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioHierarquia] H WHERE H.IdUsuario = M.IdUsuario AND H.Ativo = 1 AND H.DataFim IS NULL
           AND ',' + @IdSupervisor + ',' LIKE '%,' + CAST(H.IdSuperior AS VARCHAR(10)) + ',%'))
    ORDER BY U.Nome, M.DataReferencia
END
