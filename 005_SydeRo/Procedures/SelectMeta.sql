CREATE PROCEDURE [dbo].[SelectMeta]
    @IdUsuario INT
AS
BEGIN
    -- The user's active targets, newest reference date first.
    SELECT M.Id, M.Ativo, M.IdUsuario, M.ValorMeta, M.DataReferencia, M.IdTipoMeta, M.IdFormulario, M.IdEmpresa,
           M.IdSubCategoria, M.IdFilial, M.IdRegional, M.ValorMetaDecimal
    FROM [dbo].[Meta] M
    WHERE M.IdUsuario = @IdUsuario
      AND M.Ativo = 1
    ORDER BY M.DataReferencia DESC, M.Id
END
