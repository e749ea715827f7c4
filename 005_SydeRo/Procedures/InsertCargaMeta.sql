CREATE PROCEDURE [dbo].[InsertCargaMeta]
    @IdEmpresa INT
AS
BEGIN
    -- Turns the company's loaded goal rows (MetaCarga, written by the caller's bulk copy) into
    -- goals of the active users whose code they name; returns how many goals were added.
    INSERT INTO [dbo].[Meta] (IdUsuario, ValorMeta, ValorMetaDecimal, DataReferencia, IdTipoMeta, IdFormulario, IdEmpresa, Ativo, DataInclusao)
    SELECT U.Id, C.ValorMeta, C.ValorMeta, C.DataReferencia, C.IdTipoMeta, C.IdFormulario, C.IdEmpresa, 1, GETDATE()
    FROM [dbo].[MetaCarga] C
    INNER JOIN [dbo].[Usuario] U ON U.Codigo = C.Codigo AND U.IdEmpresa = C.IdEmpresa AND U.Ativo = 1
    WHERE C.IdEmpresa = @IdEmpresa

    SELECT @@ROWCOUNT
END
