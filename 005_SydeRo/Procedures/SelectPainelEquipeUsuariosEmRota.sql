CREATE PROCEDURE [dbo].[SelectPainelEquipeUsuariosEmRota]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdTipoCargo INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuarioRel VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @Data DATETIME
AS
BEGIN
    -- The users of the team on route on the day of @Data: not absent, with stores in the day's
    -- agenda (their count), by name.
    -- The team is the company's active users narrowed by the type of their current cargo
    -- (@IdTipoCargo, 0: all), by their current diretoria, regional, filial and cargo and by id
    -- (lists of ids joined by commas, NULL or empty: all); @IdUsuario is the user asking.
    DECLARE @Dia DATE
    SET @Dia = CAST(@Data AS DATE)

    SELECT U.Id AS IdUsuario, U.Nome AS Usuario, U.Codigo, U.Imagem, CG.Nome AS Cargo, FI.Nome AS Filial, U.Celular,
           (SELECT COUNT(*) FROM [dbo].[Agenda] AG INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
            WHERE AG.IdUsuario = U.Id AND AG.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) = @Dia) AS VisitasAgendadas
    FROM [dbo].[Usuario] U
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.IdUsuario = U.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
    WHERE U.IdEmpresa = @IdEmpresa AND U.Ativo = 1
      AND (ISNULL(@IdTipoCargo, 0) = 0 OR CG.IdTipoCargo = @IdTipoCargo)
      AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0))
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(UF.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(UC.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdUsuarioRel, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuarioRel + ',') > 0)
      AND EXISTS (SELECT 1 FROM [dbo].[Agenda] AG INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
                      WHERE AG.IdUsuario = U.Id AND AG.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) = @Dia)
      AND NOT EXISTS (SELECT 1 FROM [dbo].[UsuarioAfastamento] UA WHERE UA.IdUsuario = U.Id AND UA.Ativo = 1
                      AND @Dia BETWEEN CAST(UA.DataInicio AS DATE) AND CAST(UA.DataFim AS DATE))
    ORDER BY U.Nome, U.Id
END
