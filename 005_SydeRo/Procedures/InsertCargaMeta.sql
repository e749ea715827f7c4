CREATE PROCEDURE [dbo].[InsertCargaMeta]
    @IdEmpresa INT
AS
BEGIN
    -- The goals sheet just loaded into MetaCarga for the company: one active Meta per row whose Codigo
    -- is the code of one of the company's active users.
    INSERT INTO [dbo].[Meta] (IdUsuario, ValorMeta, ValorMetaDecimal, DataReferencia, IdTipoMeta, IdFormulario, IdEmpresa, Ativo, DataInclusao)
    SELECT U.Id, CAST(MC.ValorMeta AS INT), MC.ValorMeta, MC.DataReferencia, MC.IdTipoMeta, MC.IdFormulario, MC.IdEmpresa, 1, GETDATE()
    FROM [dbo].[MetaCarga] MC
    INNER JOIN [dbo].[Usuario] U ON U.Codigo = MC.Codigo AND U.IdEmpresa = MC.IdEmpresa AND U.Ativo = 1
    WHERE MC.IdEmpresa = @IdEmpresa
END
