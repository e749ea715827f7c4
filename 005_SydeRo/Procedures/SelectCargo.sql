CREATE PROCEDURE [dbo].[SelectCargo]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active roles, by name.
    SELECT C.Id, C.Nome, C.Descricao, C.IdTipoCargo, C.IdEmpresa
    FROM [dbo].[Cargo] C
    WHERE C.IdEmpresa = @IdEmpresa
      AND C.Ativo = 1
    ORDER BY C.Nome
END
