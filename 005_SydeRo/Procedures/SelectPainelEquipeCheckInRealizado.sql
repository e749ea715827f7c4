CREATE PROCEDURE [dbo].[SelectPainelEquipeCheckInRealizado]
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
    -- The users of the team who checked in at a store on the day of @Data, by name, with the time
    -- (hh:mi) of the first check-in and the number of check-ins.
    -- The team is the company's active users narrowed by the type of their current cargo
    -- (@IdTipoCargo, 0: all), by their current diretoria, regional, filial and cargo and by id
    -- (lists of ids joined by commas, NULL or empty: all); @IdUsuario is the user asking.
    DECLARE @Dia DATE
    SET @Dia = CAST(@Data AS DATE)

    SELECT U.Id AS IdUsuario, U.Nome AS Usuario, U.Codigo, U.Imagem, CG.Nome AS Cargo, FI.Nome AS Filial, U.Celular,
           CI.CheckIn, CI.VisitasRealizadas
    FROM [dbo].[Usuario] U
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.IdUsuario = U.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
    CROSS APPLY (SELECT LEFT(CONVERT(VARCHAR(8), MIN(AC.CheckIn), 108), 5) AS CheckIn, COUNT(*) AS VisitasRealizadas
                 FROM [dbo].[Avaliacao] A INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
                 WHERE A.IdExecutor = U.Id AND A.Ativo = 1 AND CAST(AC.CheckIn AS DATE) = @Dia) CI
    WHERE U.IdEmpresa = @IdEmpresa AND U.Ativo = 1
      AND (ISNULL(@IdTipoCargo, 0) = 0 OR CG.IdTipoCargo = @IdTipoCargo)
      AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0))
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(UF.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(UC.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdUsuarioRel, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuarioRel + ',') > 0)
      AND CI.VisitasRealizadas > 0
    ORDER BY U.Nome, U.Id
END
