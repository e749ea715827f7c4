CREATE PROCEDURE [dbo].[SelectCargoEmpresa]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active roles, by name, with the role type.
    SELECT C.Id, C.Nome, C.Descricao, C.IdTipoCargo, C.IdEmpresa, C.Ativo, C.DataInclusao
    FROM [dbo].[Cargo] C
    WHERE C.IdEmpresa = @IdEmpresa
      AND C.Ativo = 1
    ORDER BY C.Nome
END
